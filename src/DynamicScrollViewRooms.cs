/*
 * Fills a grid of room rows from the Photon room list each time the object is enabled. Old rows
 * are removed, and one row is cloned from the item template per room, showing the name, player
 * count, state and a lock icon. The scroll content is then resized to fit, and each row's
 * ScrollItemRoom receives the values it needs to join. The static field is set in Start, so it
 * stays null until Start has run.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using ArabicSupport;

public class DynamicScrollViewRooms : MonoBehaviour
{
    public static DynamicScrollViewRooms _DynamicScrollViewRooms;
    public int noOfItems;
    public GameObject item;
    public GridLayoutGroup gridLayout;
    public RectTransform scrollContent;
    public ScrollRect scrollRect;

    void Start()
    {
        _DynamicScrollViewRooms = this;
    }
    private void OnEnable()
    {
        InitializeList();
    }
    void ClearOldElement()
    {
        // Each row leaves the grid now (Destroy only ends it after this frame), so the height counts the new rows alone.
        for (var i = gridLayout.transform.childCount - 1; i >= 0; i--)
        {
            Transform old = gridLayout.transform.GetChild(i);
            old.SetParent(null);
            Destroy(old.gameObject);
        }
    }

    public void SetContentHeight()
    {
        // Example: 3 rows with cellSize.y 100 and spacing.y 10 give 3·100 + 2·10 = 320; with no
        // rows the formula yields -spacing.y. The width is fixed at 900.
        var height = (gridLayout.transform.childCount * gridLayout.cellSize.y) + ((gridLayout.transform.childCount - 1) * gridLayout.spacing.y);
        scrollContent.sizeDelta = new Vector2(900, height);
    }

    public void InitializeList()
    {

        ClearOldElement();

        // Each room must carry Password and State custom properties; rows follow the order
        // GetRoomList returns.
        foreach (RoomInfo _room in PhotonNetwork.GetRoomList())
        {
            InitializeNewItem(_room.name.Normalize(), _room.playerCount + " / " + _room.maxPlayers, _room.customProperties[RoomKeys.Password.ToString()].ToString(), _room.customProperties[RoomKeys.State.ToString()].ToString(), _room.playerCount, _room.maxPlayers);
        }
        SetContentHeight();
    }

    private void InitializeNewItem(string name, string players,string password, string state,int playerCount,int playerMax)
    {
        GameObject newItem = Instantiate(item);
        // The row GameObject is named after the room.
        newItem.name = name;
        newItem.transform.SetParent(gridLayout.transform, false);
        newItem.transform.localScale = Vector3.one;
        newItem.transform.Find("RoomName").GetComponent<Text>().text = Arabic.Parse(name);
        newItem.transform.Find("RoomPlayers").GetComponent<Text>().text = players;
        newItem.transform.Find("RoomState").GetComponent<Text>().text = state;
        // The lock is only ever switched off, so rooms with a password rely on the template's lock
        // being active.
        if (password.Length <= 0)
        {
            newItem.transform.Find("RoomLock").gameObject.SetActive(false);
        }

        // The label gets Arabic.Parse output for display, while ScrollItemRoom keeps the
        // normalized raw name used to join.
        newItem.GetComponent<ScrollItemRoom>().indexText = name.Normalize();
        newItem.GetComponent<ScrollItemRoom>().password = password;
        newItem.GetComponent<ScrollItemRoom>().playerCount = playerCount;
        newItem.GetComponent<ScrollItemRoom>().maxPlayers = playerMax;
        newItem.GetComponent<ScrollItemRoom>().state = state;
        newItem.SetActive(true);
    }

    /// <summary>
    /// Eases the vertical scroll position from `from` to `target` over about `time` seconds, one
    /// step per frame. i can pass 1 on the last frame, and Mathf.Lerp clamps it to target.
    /// </summary>
    IEnumerator MoveTowardsTarget(float time, float from, float target)
    {
        var i = 0.0f;
        var rate = 1.0f / time;
        while (i < 1.0)
        {
            i += rate * Time.deltaTime;
            scrollRect.verticalNormalizedPosition = Mathf.Lerp(from, target, i);
            yield return 0;
        }
    }

    public void AddNewElement()
    {

    }
}
