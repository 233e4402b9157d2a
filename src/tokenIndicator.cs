/*
 * Shows a token's indicator sprite only for the local player's tokens: white while the token is
 * free and unfinished, clear otherwise, re-checked every five seconds.
 */
using UnityEngine;

public class tokenIndicator : MonoBehaviour
{
    SpriteRenderer sr;
    Token _token;
    float timer;
    void Start()
    {
        sr = gameObject.GetComponent<SpriteRenderer>();
        sr.color = Color.clear;
        _token = GetComponentInParent<Token>();
    }

    // Update is called once per frame
    void Update()
    {
        // Online, a token is local when its name contains P plus the Photon player ID, so player 2
        // sees indicators only on names containing P2; offline, only P1 tokens qualify.
        if (Config.config.gameMode == GameMode.Online)
        {
            if (PhotonNetwork.player.ID == 1 && _token.name.Contains("P1") == false)
            {
                return;
            }
            if (PhotonNetwork.player.ID == 2 && _token.name.Contains("P2") == false)
            {
                return;
            }
            if (PhotonNetwork.player.ID == 3 && _token.name.Contains("P3") == false)
            {
                return;
            }
            if (PhotonNetwork.player.ID == 4 && _token.name.Contains("P4") == false)
            {
                return;
            }
        }
        else
        {
            if (_token.name.Contains("P1") == false)
            {
                return;
            }
        }


        // The timer runs only for local tokens, so the sprite stays clear from Start until five
        // seconds have passed.
        timer += Time.deltaTime;
        if (timer > 5f)
        {
            if (_token.isFree && !_token.isFinish)
            {
                sr.color = Color.white;
            }  
            else
            {
                sr.color = Color.clear;
            }
       
            timer = 0;
        }
   }
}
