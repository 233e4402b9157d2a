/*
 * Shows four team images while the toggle is off and hides them while it is on. The toggle is
 * checked every frame, and isOn stores the last state, so visibility changes and
 * SendTeamImagesStatue is sent only when the toggle switches, not on every frame.
 */
using UnityEngine;
using UnityEngine.UI;

public class _InRoomManager : MonoBehaviour
{
    public Image img1;
    public Image img2;
    public Image img3;
    public Image img4;
    public Toggle toggle;

    bool isOn;



    private void Start()
    {
        SetImagesColorVisible(false);
    }




    void Update()
    {
        if (!toggle.isOn)
        {
            if (!isOn)
            {
                SetImagesColorVisible(true);
                NetworkGameManager.networkManager.SendTeamImagesStatue(true);
            }
            isOn = true;
        }
        else
        {
            if (isOn)
            {
                SetImagesColorVisible(false);
                NetworkGameManager.networkManager.SendTeamImagesStatue(false);
            }

            isOn = false;
        }
    }




    public void SetImagesColorVisible(bool visible)
    {
        img1.gameObject.SetActive(visible);
        img2.gameObject.SetActive(visible);
        img3.gameObject.SetActive(visible);
        img4.gameObject.SetActive(visible);
    }





}
