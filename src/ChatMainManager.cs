/*
 * Once at start, enables every object in objs for online games and disables all of them in any
 * other mode.
 */
using UnityEngine;

public class ChatMainManager : MonoBehaviour
{
    public GameObject[] objs;

    // Use this for initialization
    void Start()
    {
        if (Config.config.gameMode == GameMode.Online)
        {
            for (int i = 0; i < objs.Length; i++)
            {
                objs[i].SetActive(true);
            }
        }

        else
        {
            for (int i = 0; i < objs.Length; i++)
            {
                objs[i].SetActive(false);
            }
        }
    }
    // Update is called once per frame
    void Update()
    {

    }
}
