/*
 * Checks the Photon room once per second and shows obj with a translated label followed by the
 * player count, such as the label then 3, only when in a room with at least two players.
 */
using UnityEngine;
using TMPro;
public class JoinedRoom : MonoBehaviour
{
    public TextMeshProUGUI text;
    public GameObject obj;
    // Start is called before the first frame update
    void Start()
    {
        
    }
    float timer;
    // Update is called once per frame
    void Update()
    {
        timer += Time.deltaTime;
        if (timer >= 1)
        {
            if (PhotonNetwork.inRoom)
            {
                if (PhotonNetwork.room.PlayerCount >= 2)
                {
                    obj.SetActive(true);
                    LanguageManager.FixTextDirection(ref text);
                    text.text = LanguageManager.Translate("searchplayers_count")+PhotonNetwork.room.PlayerCount.ToString();
                }
                else obj.SetActive(false);
            }
            else obj.SetActive(false);
            // Reset inside the check so the check repeats about once a second.
            timer = 0;
        }
    }
}
