/*
 * Every frame, shows the objects array and hides the loading image only when Photon is connected,
 * inside the lobby, and the player data has come from the database. In any other state the objects
 * are hidden and the loading image is shown and spun.
 */
using UnityEngine.UI;
using UnityEngine;

public class _Ui_PhotonObserver : MonoBehaviour
{
    public GameObject[] objects;

    public Image loading;

    Vector3 rotationEuler;


    void Start()
    {

    }

    void Update()
    {
      


        if (PhotonNetwork.connected)
        {
            if (PhotonNetwork.insideLobby)
            {
                if(_Php_DataHandler._instance.check_dataobtainfromdatabase_PlayerData())
                {
                    HandleConnected();
                }
                else
                {
                    HandleNOTConnected();
                }
            }
            else
            {
                HandleNOTConnected();
            }
        }
        else
        {
            HandleNOTConnected();
        }
    }

    public void HandleConnected()
    {
        for (int i = 0; i < objects.Length; i++)
        {
            objects[i].gameObject.SetActive(true);
        }

        if(loading.gameObject.activeSelf)
        {
            loading.gameObject.SetActive(false);
        }
    }

    public void HandleNOTConnected()
    {
        for (int i = 0; i < objects.Length; i++)
        {
            objects[i].gameObject.SetActive(false);
           
        }

        if(!loading.gameObject.activeSelf)
        {
            loading.gameObject.SetActive(true);
        }


        // The angle adds up in rotationEuler at -90 degrees per second about z, so the spinner
        // turns clockwise at a speed that does not depend on frame rate.
        rotationEuler += Vector3.forward * -90f * Time.deltaTime;
        loading.transform.rotation = Quaternion.Euler(rotationEuler);
    }
}
