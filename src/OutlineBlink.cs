/*
 * Blinks a sprite outline between white and cFaded every 0.2 seconds while isEnable is set, and
 * shows white otherwise; clearing allowedToBlink freezes the last color.
 */
using UnityEngine;

public class OutlineBlink : MonoBehaviour
{
    public bool isEnable;

    private SpriteRenderer outLine;

    public Color cFaded;//the new color to Blink
    private bool colorInvers = false;

    public bool allowedToBlink = true;
    private float time = 0.2f;

    private void Awake()
    {
        outLine = GetComponent<SpriteRenderer>();
        // Overrides any Inspector value with transparent white.
        cFaded = new Color(1, 1, 1, 0);
    }

    void Update()
    {
        if (allowedToBlink)
        {
            if (isEnable)
            {
                if (colorInvers)
                {
                    outLine.color = cFaded;
                }
                else
                {
                    outLine.color = Color.white;
                }
                if(time <= 0)
                {
                    time = 0.2f;
                    // Each phase lasts about 0.2 seconds, so a full blink cycle takes about 0.4.
                    colorInvers = !colorInvers;
                }
            }
            else
            {
                outLine.color = Color.white;
            }
            // Counts down even when not enabled, so the first toggle after enabling may come at
            // once.
            time -= Time.deltaTime;
        }
    }

    public void AllowedtoBlink(bool allowed)
    {
        allowedToBlink = allowed;
    }

    private void OnMouseUp()
    {
    }
}
