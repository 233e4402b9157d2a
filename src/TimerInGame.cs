/*
 * Shows a countdown of the whole seconds left, refreshed once per second and never below zero.
 * Master chooses whether it reads GameManager's master auto play fields or its regular auto play
 * fields.
 */
using UnityEngine;
using UnityEngine.UI;

public class TimerInGame : MonoBehaviour
{
    public Text _text;
    int value;
    public bool Master = true;
    private float innerTimer = 0;
    
    void Start()
    {
        // The label stays blank until the first full second has passed.
        _text.text = string.Empty;
    }

    void Update()
    {
        innerTimer += Time.deltaTime;

        if (Master)
        {
            if (innerTimer >= 1)
            {
                innerTimer = 0;

                // Adding one before truncating rounds the remaining time up. For example, mark 10
                // and elapsed 3.4 leave 6.6 seconds, and the label shows 7.
                value = (int)(GameManager._gameManager.markMasterAutoPlayey - GameManager._gameManager.t_MasterAutoPlay + 1);
                if (value <= 0)
                {
                    value = 0;
                }

                _text.text = value.ToString();
            }
            

        }
        else
        {
            if (innerTimer >= 1)
            {
                innerTimer = 0;

                // This uses the same rounding as the master branch, applied to the regular auto
                // play fields.
                value = (int)(GameManager._gameManager.mark_AutoPlay - GameManager._gameManager.t_AutoPlay + 1);
                if (value <= 0)
                {
                    value = 0;
                }

                _text.text = value.ToString();
            }
            
        }
        
    }
}
