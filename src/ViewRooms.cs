/*
 * Pages through the Photon room list eight rooms at a time, filling a fixed set of scroll items
 * with each room's name, player count, state, lock, board-size sprite and name color. Each frame
 * Update rereads the list, refills the visible page, recomputes the last page index and handles
 * the arrow keys, while UI buttons can call IncreasePageNumber and DecreasePageNumber.
 * numberofPages holds the zero-based current page and maxNumberOfPages the zero-based last page;
 * both are shown one-based in pgNumber.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using System;

public class ViewRooms : MonoBehaviour
{
    public static ViewRooms _viewrooms;
    public ScrollItemRoom[] _ScrollItems;
    public int numberofPages;
    public Text pgNumber;
    string currentLang;
    Vector3 originalsize, reducedsize;
    public Sprite _spBig, _spSmall;
    Color _specialblue = new Color(0f / 255, 102f / 255, 255f / 255, 255f / 255);
    Color _specialred = new Color(255f / 255, 102f / 255, 255f / 255, 255f / 255);
    public float _sortTimer;
    /// <summary>
    /// Set in Sort: it ends false when a slot on the current page points past the end of the room
    /// list.
    /// </summary>
    bool canScrollMore = true;
    System.Collections.ArrayList roomsfinalList = new System.Collections.ArrayList();
    public int maxNumberOfPages = 1;

    // Start is called before the first frame update
    void Start()
    {
        // The language is read only here, so the page label keeps this layout for the component's
        // lifetime.
        _viewrooms = this;
        currentLang = LanguageManager.currentLang;
        originalsize = new Vector3(1f, 1f, 1f);
        reducedsize = new Vector3(0.2f, 0.2f, 0.2f);
        pgNumber.text = getPageNumberValue();
    }
    public string getPageNumberValue()
    {
        // English puts the label before the numbers, other languages after them; page 0 of last
        // page 2 reads "1 / 3".
        if (currentLang == "EN")
        {
            return LanguageManager.Translate("pgNumber") + "  " + (numberofPages + 1).ToString() + " / " + (maxNumberOfPages + 1).ToString();
        }
        else
        {
            return (numberofPages + 1).ToString() + " / " + (maxNumberOfPages + 1).ToString() + "  " + LanguageManager.Translate("pgNumber");
        }
    }
    /// <summary>
    /// Each time the view is enabled, every item is hidden and paging returns to the first page;
    /// Update then fills it again.
    /// </summary>
    private void OnEnable()
    {
        for (int i = 0; i < _ScrollItems.Length; i++)
        {
            _ScrollItems[i].gameObject.SetActive(false);
        }
        numberofPages = 0;
    }

    // Update is called once per frame
    void Update()
    {
        _sortTimer += Time.deltaTime;

        if (PhotonNetwork.GetRoomList().Length > 0)
        {
            Sort();
            // 17 rooms give ceil(17 / 8) - 1 = 2, so pages 0 to 2. With no rooms this line is
            // skipped and the previous value stays.
            maxNumberOfPages = Mathf.CeilToInt((PhotonNetwork.GetRoomList().Length) / 8f) - 1;
        }

        // With no rooms, Sort is not called, so the items are hidden here instead.
        if (PhotonNetwork.GetRoomList().Length == 0)
        {
            for (int i = 0; i < _ScrollItems.Length; i++)
            {
                _ScrollItems[i].gameObject.SetActive(false);
            }
        }

        if (Input.GetKeyDown(KeyCode.RightArrow) && canScrollMore)
        {
            IncreasePageNumber();
        }
        if (Input.GetKeyDown(KeyCode.LeftArrow) && numberofPages > 0)
        {
            DecreasePageNumber();
        }

        // Steps back when the current page is past the last one, for example after rooms close or
        // after a forward step onto an empty page.
        if (numberofPages > maxNumberOfPages)
        {
            DecreasePageNumber();
        }
    }
    public void Sort()
    {
        for (int i = 0; i < _ScrollItems.Length; i++)
        {
            if (i < PhotonNetwork.GetRoomList().Length)
            {
                // Page 2, slot 3 reads room 2 * 8 + 3 = 19.
                int index = i + (numberofPages * 8);
                if (index < PhotonNetwork.GetRoomList().Length)
                {
                    var roomInfo = PhotonNetwork.GetRoomList()[index];

                    InitializeNewItem(i, roomInfo.name.Normalize(),
                    roomInfo.playerCount + " / " + roomInfo.maxPlayers,
                    roomInfo.customProperties[RoomKeys.Password.ToString()].ToString(),
                    roomInfo.customProperties[RoomKeys.State.ToString()].ToString(),
                    roomInfo.playerCount,
                    roomInfo.maxPlayers);
                    // A "True" value picks the big board sprite, any other value the small one,
                    // and a missing property the big one. Comparing sprite names first skips
                    // reassigning a sprite that is already set.
                    if (roomInfo.customProperties["BoardSize"] != null)
                    {
                        _ScrollItems[i]._boardSizeName = roomInfo.customProperties["BoardSize"].ToString();
                        if (_ScrollItems[i]._boardSizeName == true.ToString())
                        {
                            if (_ScrollItems[i].BoardSize.sprite.name != _spBig.name)

                            {
                                _ScrollItems[i].BoardSize.sprite = _spBig;
                            }
                        }
                        else
                        {
                            if (_ScrollItems[i].BoardSize.sprite.name != _spSmall.name)
                            {
                                _ScrollItems[i].BoardSize.sprite = _spSmall;
                            }
                        }
                    }
                    else
                    {
                        if (_ScrollItems[i].BoardSize.sprite.name != _spBig.name)

                        {
                            _ScrollItems[i].BoardSize.sprite = _spBig;
                        }
                    }
                    // "True" gives white, any other value blue, a missing property white.
                    if (roomInfo.customProperties["SpecialGameType"] != null)
                    {
                        if (roomInfo.customProperties["SpecialGameType"].ToString() == true.ToString())
                        {
                            if (_ScrollItems[i].RoomName.color != Color.white)
                            {
                                _ScrollItems[i].RoomName.color = Color.white;
                            }

                        }
                        else
                        {
                            if (_ScrollItems[i].RoomName.color != _specialblue)
                            {

                                _ScrollItems[i].RoomName.color = _specialblue;
                            }
                        }

                    }
                    else
                    {
                        if (_ScrollItems[i].RoomName.color != Color.white)
                        {
                            _ScrollItems[i].RoomName.color = Color.white;
                        }
                    }

                    // Checked after the game-type color, so a room whose name contains "ChatRoom"
                    // always ends up with _specialred.
                    if (roomInfo.name.Contains("ChatRoom"))
                    {

                        if (_ScrollItems[i].RoomName.color != _specialred)
                        {
                            _ScrollItems[i].RoomName.color = _specialred;
                        }
                    }

                    // password was just set from the room's Password property, so any non-empty
                    // value shows the lock.
                    if (_ScrollItems[i].password == string.Empty)
                    {
                        _ScrollItems[i].RoomLock.gameObject.SetActive(false);
                    }
                    else
                    {
                        _ScrollItems[i].RoomLock.gameObject.SetActive(true);
                    }
                    canScrollMore = true;
                }
                else
                {
                    _ScrollItems[i].gameObject.SetActive(false);
                    canScrollMore = false;
                }
            }
            else
            {
                _ScrollItems[i].gameObject.SetActive(false);
            }

        }
    }

    /// <summary>
    /// Setting name on the component renames its GameObject. The visible name goes through the
    /// Arabic text parser, while indexText keeps the normalized raw name.
    /// </summary>
    void InitializeNewItem(int roomnumber, string name, string players, string password, string state, int playerCount, int playerMax)
    {

        _ScrollItems[roomnumber].name = name;
        _ScrollItems[roomnumber].RoomName.text = ArabicSupport.Arabic.Parse(name);
        _ScrollItems[roomnumber].RoomPlayers.text = players;
        _ScrollItems[roomnumber].RoomState.text = state;
        _ScrollItems[roomnumber].indexText = name.Normalize();
        _ScrollItems[roomnumber].password = password;
        _ScrollItems[roomnumber].playerCount = playerCount;
        _ScrollItems[roomnumber].maxPlayers = playerMax;
        _ScrollItems[roomnumber].state = state;

        _ScrollItems[roomnumber].gameObject.SetActive(true);
    }

    public void IncreasePageNumber()
    {
        // Also checked here because UI buttons call this directly; the label is refreshed even
        // when the page does not change.
        if (canScrollMore)
        {
            numberofPages++;
        }




        pgNumber.text = getPageNumberValue();
    }

    public void DecreasePageNumber()
    {

        // Never goes below page 0.
        if (numberofPages > 0)
        {
            numberofPages--;
        }


        pgNumber.text = getPageNumberValue();
    }
}
