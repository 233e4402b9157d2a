/*
 * Shows four stored counters in UI texts. Update calls UpdateText every other frame, which reads
 * the RandomBox_ItemA to D integers from PlayerPrefs and shows 0 for any key not yet saved.
 */
using UnityEngine;
using UnityEngine.UI;

public class _Bag_InfoUpdater : MonoBehaviour
{

    public Text _tRandomBox_ItemA;
    public Text _tRandomBox_ItemB;
    public Text _tRandomBox_ItemC;
    public Text _tRandomBox_ItemD;



    /// <summary>
    /// Counts frames, not seconds.
    /// </summary>
    private float timer;

    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        // timer goes to 1 and then 2; at 2 it exceeds 1, so UpdateText runs and timer resets,
        // giving one refresh per two frames.
        timer++;
        if (timer > 1)
        {
            UpdateText();
            timer = 0;
        }
    }

    public void UpdateText()
    {

        // The HasKey check lets a missing key show 0; each of the four blocks repeats this
        // pattern.
        if (PlayerPrefs.HasKey("RandomBox_ItemA"))
        {
            _tRandomBox_ItemA.text = PlayerPrefs.GetInt("RandomBox_ItemA").ToString();
        }
        else
        {
            _tRandomBox_ItemA.text = 0.ToString();
        }

        if (PlayerPrefs.HasKey("RandomBox_ItemB"))
        {
            _tRandomBox_ItemB.text = PlayerPrefs.GetInt("RandomBox_ItemB").ToString();
        }
        else
        {
            _tRandomBox_ItemB.text = 0.ToString();
        }
        if (PlayerPrefs.HasKey("RandomBox_ItemC"))
        {
            _tRandomBox_ItemC.text = PlayerPrefs.GetInt("RandomBox_ItemC").ToString();
        }
        else
        {
            _tRandomBox_ItemC.text = 0.ToString();
        }
        if (PlayerPrefs.HasKey("RandomBox_ItemD"))
        {
            _tRandomBox_ItemD.text = PlayerPrefs.GetInt("RandomBox_ItemD").ToString();
        }
        else
        {
            _tRandomBox_ItemD.text = 0.ToString();
        }
    }

}
