/*
 * Backs one friend entry: friendname keys the code-invite message, the info window and the removal
 * request.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
public class inviteButton_Database : MonoBehaviour
{
    public string friendname;
    public Image img_Onlinestatue;
    public Sprite sprite_offline,spriteOnline;

   
    public void _________ShareFacebookCode()
    {
          NetworkGameManager.networkManager.SendMailToFriend(friendname, PlayerInfo._instance.getUserName_Game() + " : Join me Via Code : " + KeysHolder.instance.GetGeneralKey());
    }
    string _func_GetValue_FriendList(string data, string index)
    {
        // Returns the text after the first match of index up to the next '|'; for data "a=1|b=2",
        // index "a=" gives "1" and index "b=" gives "2".
        string val = data.Substring(data.IndexOf(index) + index.Length);
        if (val.Contains("|"))
        {
            val = val.Remove(val.IndexOf('|'));
        }
        return val;

    }
    public void DisplayInfo()
    {
        FriendcustomInfo.instance.musername = friendname;
        FriendcustomInfo.instance._OpenWindow();
    }
    public void RemoveFriend()
    {
        _Php_DataHandler._instance.RemoveFriend(friendname);
        // The list drops this entry before the object itself is destroyed.
        CheckFriendList_Database.instance.DestroyFriend(gameObject);
        Destroy(gameObject);
    }

}
