/*
 * Rebuilds a list of friend entries each time the object is enabled. It destroys the old entries
 * and asks PlayerInfo to fetch the friend list. Two seconds later it creates one prefab under
 * ParentObj for each usable record in PlayerInfo.friendlist. Update spins the loading image for
 * three seconds after each rebuild while logged in, and clears it when logged out or once the time
 * is up.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using TMPro;
using ArabicSupport;

public class CheckFriendList_Database : MonoBehaviour
{
    public GameObject _Prefab,ParentObj;

    public List<GameObject> objs;

    public static CheckFriendList_Database instance;

    Vector3 rotationEuler;

    public Image loading;
    float timer;


    private void Awake()
    {
        // Only the first instance registers; a later one leaves instance pointing at the earlier
        // object.
        if (instance == null)
            instance = this;

        objs = new List<GameObject>();

    }


    void Update()
    {
        timer += Time.deltaTime;

        if (!_FaceBookMain.instance.isLoggedIn())
        {
            if (loading.color.a != 0)
            {
                loading.color = Color.clear;
            }
        }

        else
        {
            if (timer < 3)
            {

                rotationEuler += Vector3.forward * -90 * Time.deltaTime;
                loading.transform.rotation = Quaternion.Euler(rotationEuler);
            }

            else
            {
                if (loading.color.a != 0)
                {
                    loading.color = Color.clear;
                }
            }
        }
    }

    private void OnEnable()
    {
        for (int i = 0; i < objs.Count; i++)
        {
            Destroy(objs[i]);

        }
        objs.Clear();

        PlayerInfo._instance.Get_friendList();
        // Whatever friendlist holds when the delay ends is what gets shown.
        Invoke("_funcUpdateFriendListtion", 2f);
    }

    public void DestroyFriend(GameObject _obj)
    {
        for (int i = 0; i < objs.Count; i++)
        {
            if (objs[i] == _obj)
            {
                objs.Remove(objs[i]);
            }
        }
    }
    string friendRecord;

    public void _funcUpdateFriendListtion()
    {
        friendRecord = string.Empty;
        // Resetting timer restarts the three-second spin in Update, and the white colour makes the
        // image visible again.
        timer = 0;
        loading.color = Color.white;
        CancelInvoke("_funcUpdateFriendListtion");
        if (PlayerInfo._instance.friendlist.Length == 0)
        {
            return;
        }

        for (int a = 0; a < PlayerInfo._instance.friendlist.Length; a++)
        {
            friendRecord = PlayerInfo._instance.friendlist[a];

            // Skips empty records, the text NULL and one fixed literal string.
            if( friendRecord.Length == 0 || friendRecord == null || friendRecord == string.Empty || friendRecord=="NULL" || string.IsNullOrEmpty(friendRecord)|| friendRecord == "tlhgcbypsuwrujwlqbqeqdhwyexvhmvijdiydykoilgdeswrbvy")
            {
                continue;
            }
            GameObject go = Instantiate(_Prefab);
            objs.Add(go);
            go.gameObject.SetActive(true);

            go.transform.SetParent(ParentObj.transform, false);
            go.transform.localScale = new Vector3(1.010872f, 1.010872f, 1.010872f);
            // The label is the value after "usernamegame:" in the record.
            go.GetComponentInChildren<TextMeshProUGUI>().text = Arabic.Parse(_func_GetValue_FriendList(friendRecord, "usernamegame:"));

            // The invite button gets the whole record, not just the extracted name.
            go.GetComponentInChildren<inviteButton_Database>().friendname = friendRecord;

        }

    }


    string _func_GetValue_FriendList(string data, string index)
    {
        // Cuts from just after the first occurrence of index up to the next '|'. For example,
        // "id:7|usernamegame:Sam|x" with index "usernamegame:" gives "Sam". With no '|' after it,
        // the rest of the string is returned.
        string result = data.Substring(data.IndexOf(index) + index.Length);


        if (result.Contains("|"))
        {
            result = result.Remove(result.IndexOf('|'));
        }

        return result;
    }
}
