/*
 * Rebuilds a list of friends each time the object is enabled. It destroys the previous entries and
 * asks _FaceBookMain for the friends playing the game. Two seconds later it creates one prefab per
 * string in listfrienlist, labelled with that string. The loading image spins for three seconds
 * after each rebuild while logged in and is cleared otherwise.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using TMPro;

public class CheckFriendList_facebook : MonoBehaviour
{
    public GameObject _Prefab, ParentObj;

    public List<GameObject> objs = new List<GameObject>();

    public Image loading;
    float timer;

    Vector3 rotationEuler;

    // Use this for initialization
    void Start()
    {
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

                // Turns by -90 degrees a second about z, accumulated in rotationEuler so the angle
                // keeps growing between frames.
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

        _FaceBookMain.instance._GeyFriendsPlayingTheGame();
        Invoke("_funcUpdateFriendListtion", 2f);
    }

    public void _funcUpdateFriendListtion()
    {
        // Resetting timer restarts the three-second spin in Update.
        timer = 0;
        loading.color = Color.white;
        CancelInvoke("_funcUpdateFriendListtion");

        // Every string gets a row with no filtering, empty ones included.
        foreach (string listfriend in _FaceBookMain.instance.listfrienlist)
        {
            GameObject go = Instantiate(_Prefab);
            objs.Add(go);
            go.gameObject.SetActive(true);

            go.transform.SetParent(ParentObj.transform, false);
            go.transform.localScale = new Vector3(1.010872f, 1.010872f, 1.010872f);
            go.GetComponentInChildren<TextMeshProUGUI>().text = listfriend;
        }
    }
}
