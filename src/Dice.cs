/*
 * Rolls a die for the current player's turn and shows it on four mirrored sets of dice images, one
 * set per player view. A throw starts a random-face animation that ticks every 0.1 s; after
 * GameManager's animation time it stops, a value is rolled and stored in one of three slots. A six
 * stores the value and calls RepeatNextTurn, three sixes end the turn, and a player whose tokens
 * are all finished may be granted help to a partner on a six. The slot values, counter_ and
 * AllowedToPlay carry state between rolls of one turn. Results go out through GameManager for
 * network sync, and rolls made on other clients come back through ThrowDiceNetworkDice.
 */
using System;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class Dice : MonoBehaviour
{
    /// <summary>
    /// Face sprites indexed by value minus one: entries 0–5 show rolls 1–6, and entry 6 is what the
    /// reset and clear paths put in place, so the array needs at least seven entries.
    /// </summary>
    public Sprite[] DiceNumber;
    public Button Dice1;
    public int random1;
    /// <summary>
    /// Three roll slots for a turn; -1 marks an empty slot and 1–6 a stored roll. DoubleSixLogic
    /// and SetSingleDiceValue fill them in the order 1, 2, 3, with counter_ choosing the slot.
    /// </summary>
    public int DiceValue_1 = -1;
    public int DiceValue_2 = -1;
    public int DiceValue_3 = -1;
    /// <summary>
    /// Slot values received from another client through ThrowDiceNetworkDice, kept apart from the
    /// local slots and using the same -1 convention.
    /// </summary>
    public int DiceValue_1_Net = -1;
    public int DiceValue_2_Net = -1;
    public int DiceValue_3_Net = -1;
    private Color cWhite;
    private Color cHalf_shade;
    // --------------------
    public Image imgDice1_P1;
    public Image imgDice1_P2;
    public Image imgDice1_P3;
    public Image imgDice1_P4;
    // -------------
    public Image bimgDice1_P1;
    public Image bimgDice1_P2;
    public Image bimgDice1_P3;
    public Image bimgDice1_P4;
    //--------------------
    public Image imgDice_Value_1_P1;
    public Image imgDice_Value_2_P1;
    public Image imgDice_Value_3_P1;



    public Image imgDice_Value_1_P2;
    public Image imgDice_Value_2_P2;
    public Image imgDice_Value_3_P2;



    public Image imgDice_Value_1_P3;
    public Image imgDice_Value_2_P3;
    public Image imgDice_Value_3_P3;



    public Image imgDice_Value_1_P4;
    public Image imgDice_Value_2_P4;
    public Image imgDice_Value_3_P4;

    public bool wastossed = false;
    /// <summary>
    /// Once true, later rolls in GetDiceNumber_Generated skip both slot-filling paths and go
    /// straight to the exit and play checks. SetSingleDiceValue and the third slot of
    /// DoubleSixLogic set it.
    /// </summary>
    public bool AllowedToPlay = false;
    /// <summary>
    /// Grant flags passed by ref to checkAllowedToJoinAnotherPlayer, so each grant is made and sent
    /// at most once while its flag stays true.
    /// </summary>
    public bool P0_CanHelp_P2 = false;
    public bool P2_CanHelp_P0 = false;
    public bool P1_CanHelp_P3 = false;
    public bool P3_CanHelp_P1 = false;
    private int diceNetwork1;

    /// <summary>
    /// When set, every roll becomes 6 before the marked-player override is applied.
    /// </summary>
    public bool _Test_ForceSix = false;
    /// <summary>
    /// Seconds since the last local toss: TossNow zeroes it and Update adds each frame's deltaTime.
    /// </summary>
    public float DiceThrownTimer = 0;
    /// <summary>
    /// Counts the slots shown through ShowRollInSlot; within this class it is only raised there,
    /// and it picks which slot the next roll fills.
    /// </summary>
    public int counter_ = 0;


    /// <summary>
    /// Value of the latest local roll, written by genvMainDiceValue and copied into the slots and
    /// GameManager.dice1Number.
    /// </summary>
    int DiceMainRandomValue = 1;

    void Start()
    {
        cWhite = new Color(1f, 1f, 1f, 1f);
        cHalf_shade = new Color(0.5f, 0.5f, 0.5f, 0.7f);
        // Hides all three slot images on every view with Color.clear and puts entry 6 on the large
        // die, so nothing shows before the first roll.
        changedicespritesandcolor(Color.clear, 0, 6);
        changedicespritesandcolor(Color.clear, 1, 6);
        changedicespritesandcolor(Color.clear, 2, 6);
        changedicespritesandcolor(Color.clear, 3, 6);
    }

    //------------------------------------------------------------------
    public void _resetDiceValues_Main()
    {
        // Stops a running face animation first, so AnimateDice cannot overwrite the reset large
        // die on its next tick.
        CancelInvoke("AnimateDice");

        RestDiceSprites();
        ResetDiceSpritesValues();
    }

    //------------------------------------------------------------------
    void Update()
    {
        DiceThrownTimer = DiceThrownTimer + Time.deltaTime;

        if (Input.GetKeyDown(KeyCode.Q))
        {
        }
    }

    // -------------------------------------------------------------
    public void ThrowDice()
    {
        // Online, the master client may always throw, and any other client only when its Photon
        // player ID equals GameManager.playerTurn; offline every call throws. The same gate is
        // applied again before PlayLogic once the roll is made.
        if (Config.config.gameMode == GameMode.Online)
        {
            if (PhotonNetwork.player.isMasterClient)
            {
                TossNow();
            }
            else
            {
                if (PhotonNetwork.player.ID == GameManager._gameManager.playerTurn)
                {
                    TossNow();
                }
            }
        }
        else
        {
            TossNow();
        }
    }

    // -------------------------------------------------------------
    void TossNow()
    {
        try
        {
            DiceThrownTimer = 0;

            wastossed = true;

            // AnimateDice shows random faces every 0.1 s until cancelanimation runs after
            // GeneralMovmentSpeedForAnimation seconds and produces the real roll.
            InvokeRepeating("AnimateDice", 0.1f, 0.1f);

            Invoke("cancelanimation", GameManager._gameManager.GeneralMovmentSpeedForAnimation);
        }
        catch (Exception)
        {
        }
    }
    // -------------------------------------------------------------
    void cancelanimation()
    {
        // CancelInvoke drops every pending call with that name, so if several throws were queued
        // only the first timer to fire goes on to roll, giving one result.
        CancelInvoke("AnimateDice");

        CancelInvoke("cancelanimation");

        GetDiceNumber_Generated();
    }
    // -------------------------------------------------------------
    void GetDiceNumber_Generated()
    {
        try
        {
            // Order matters: the roll is made, then stored in a slot unless AllowedToPlay is set,
            // then CheckExitLogic may end or redirect the turn, and only then is PlayLogic run.
            genvMainDiceValue();


            if (!AllowedToPlay)
            {

                if (GameManager._gameManager.doubleSex)
                {
                    // True means the six was stored and a re-roll is pending, so nothing is played
                    // yet; on the third slot it returns false and the flow goes on to the exit
                    // check.
                    if (DoubleSixLogic())
                    {
                        return;

                    }
                }
                else
                {
                    SetSingleDiceValue();
                }

            }

            // A triple six or a newly granted help stops here, before any token move.
            if (CheckExitLogic())
            {
                return;
            }

            if (Config.config.gameMode == GameMode.Online)
            {
                if (PhotonNetwork.player.isMasterClient)
                {

                    PlayLogic();

                }
                else
                {
                    if (PhotonNetwork.player.ID == GameManager._gameManager.playerTurn)
                    {

                        PlayLogic();

                    }
                }
            }
            else
            {

                PlayLogic();

            }


        }
        catch (Exception)
        {
        }
    }
    // -------------------------------------------------------------
    public void PlayLogic()
    {
        // Play is possible when some token is free or a six sits in any slot. Example: no free
        // token and slots 6,-1,-1 enter this branch.
        if (GameManager._gameManager.Check__playerHasFreeTokensThatCanBePlayed()
            || GameManager._gameManager.dice.DiceValue_1 == 6
            || GameManager._gameManager.dice.DiceValue_2 == 6
            || GameManager._gameManager.dice.DiceValue_3 == 6
            )
        {




            // Even with a six, a player with no free token, no prisoned token and a GameManager
            // verdict that no move exists passes the turn.
            if (!GameManager._gameManager.Check__playerHasFreeTokensThatCanBePlayed() && !GameManager._gameManager.CheckPlayerHasPrisonedToken() && GameManager._gameManager.CheckImpossibleToPlay())
            {
                if (SkipThisTurn())
                {
                    return;
                }

            }
            else
            {

                // playerTurn is one-based, so index playerTurn - 1 is the player rolling. AI
                // players choose their move through SetMoveToken_AI; human players get an
                // automatic move only in the case DetermindPlayerDiceTurn handles.
                if (GameManager._gameManager.players[GameManager._gameManager.playerTurn - 1]._playerType == PlayerType.AI)
                {

                    GameManager._gameManager.SetMoveToken_AI();

                }
                else
                {

                    DetermindPlayerDiceTurn();

                }
            }
        }
        else
        {
            // With no free token and no six in any slot, the turn passes to the next player at
            // once.
            if (SkipThisTurn())
            {
                return;
            }

            if (DetermindPlayerDiceTurn())
            {
                return;
            }
        }
    }

    // -------------------------------------------------------------
    public bool DetermindPlayerDiceTurn()
    {
        // With exactly one free token and no six, a single filled slot leaves one possible move,
        // so its dice turn is set and played through SetMoveToken_AI even for a human. Example:
        // slots 4,-1,-1 match the third test and select dice turn 1. Returns false in every other
        // case.
        if (GameManager._gameManager.CheckPlayerNumberOfFreeTokens() == 1 && GameManager._gameManager.dice.DiceValue_1 != 6 && GameManager._gameManager.dice.DiceValue_2 != 6 && GameManager._gameManager.dice.DiceValue_3 != 6)
        {

            if (GameManager._gameManager.dice.DiceValue_1 == -1 && GameManager._gameManager.dice.DiceValue_2 == -1)
            {
                GameManager._gameManager.SetDiceTurn(3);
                GameManager._gameManager.SetMoveToken_AI();
                return true;

            }
            else if (GameManager._gameManager.dice.DiceValue_1 == -1 && GameManager._gameManager.dice.DiceValue_3 == -1)
            {
                GameManager._gameManager.SetDiceTurn(2);
                GameManager._gameManager.SetMoveToken_AI();
                return true;

            }
            else if (GameManager._gameManager.dice.DiceValue_2 == -1 && GameManager._gameManager.dice.DiceValue_3 == -1)
            {
                GameManager._gameManager.SetDiceTurn(1);
                GameManager._gameManager.SetMoveToken_AI();
                return true;

            }
        }

        return false;
    }

    // -------------------------------------------------------------
    private bool SkipThisTurn()
    {
        // SignalNextTurn hands the turn on; the true result lets callers return straight away.
        GameManager._gameManager.SignalNextTurn();
        return true;

    }

    private void CheckHepers()
    {
        if (checkAllowedToJoinAnotherPlayer(ref P0_CanHelp_P2, 2))
        {
            return;
        }

        if (checkAllowedToJoinAnotherPlayer(ref P2_CanHelp_P0, 0))
        {
            return;
        }

        if (checkAllowedToJoinAnotherPlayer(ref P3_CanHelp_P1, 1))
        {
            return;
        }

        if (checkAllowedToJoinAnotherPlayer(ref P1_CanHelp_P3, 3))
        {
            return;
        }
    }
    // -------------------------------------------------------------
    private bool checkAllowedToJoinAnotherPlayer(ref bool alreadyGranted, int numberOfPlayer)
    {
        // Acts only for the player now rolling: numberOfPlayer is zero-based, so it is compared
        // with playerTurn - 1. Example: playerTurn 3 matches numberOfPlayer 2.
        if (GameManager._gameManager.playerTurn - 1 == numberOfPlayer)
        {
            if (GameManager._gameManager.players[numberOfPlayer].CheckIfAllTokensFinished())
            {
                if (GameManager._gameManager.dice.DiceValue_1 == 6 || GameManager._gameManager.dice.DiceValue_2 == 6 || GameManager._gameManager.dice.DiceValue_3 == 6)
                {
                    // The ref flag keeps a grant from repeating; once set, the same player rolling
                    // another six gets false here and the roll goes on to play.
                    if (!(alreadyGranted))
                    {
                        alreadyGranted = true;

                        // Marks the player as able to join a partner and sends that to the other
                        // clients; the true result makes CheckExitLogic end processing of this
                        // roll.
                        GameManager._gameManager.players[numberOfPlayer].CanJoinPlayer2 = true;

                        NetworkGameManager.networkManager.Send_PlayerCanJoinPlayer(numberOfPlayer);
                        return true;
                    }


                }
            }

        }
        return false;
    }

    //-------------------------------------------------------------
    void ShowRollInSlot(int slot)
    {
        // Raising counter_ here advances the slot that DoubleSixLogic and SetSingleDiceValue fill
        // next. The value is shown both in its slot and on the large die, mapped from 1–6 to
        // sprite 0–5.
        counter_++;
        GameManager._gameManager.dice1Number = DiceMainRandomValue;

        if (slot == 1)
        {
            changedicespritesandcolor(Color.white, 1, DiceValue_1 - 1);
            changedicespritesandcolor(Color.white, 0, DiceValue_1 - 1);
        }
        else if (slot == 2)
        {
            changedicespritesandcolor(Color.white, 2, DiceValue_2 - 1);
            changedicespritesandcolor(Color.white, 0, DiceValue_2 - 1);
        }
        else if (slot == 3)
        {
            changedicespritesandcolor(Color.white, 3, DiceValue_3 - 1);
            changedicespritesandcolor(Color.white, 0, DiceValue_3 - 1);
        }

        GameManager._gameManager.SendDiceInfoNetwork();
    }

    //-------------------------------------------------------------------------------------
    bool DoubleSixLogic()
    {
        // Fills slot 1, 2 or 3 only when that slot is empty and counter_ matches it. The first two
        // sixes keep AllowedToPlay false, clear wastossed and hasPlayedThisTurn and call
        // RepeatNextTurn, and an AI player throws again at once. Example: rolls 6, 6, 6 fill all
        // three slots, and the third returns false so CheckExitLogic sees the triple six.
        if (DiceValue_1 == -1 && counter_ == 0)
        {
            AllowedToPlay = false;

            DiceValue_1 = DiceMainRandomValue;

            wastossed = false;

            GameManager._gameManager.hasPlayedThisTurn = false;

            ShowRollInSlot(1);

            GameManager._gameManager.RepeatNextTurn();

            if (GameManager._gameManager.players[GameManager._gameManager.playerTurn - 1]._playerType == PlayerType.AI)
            {
                ThrowDice();
            }

            return true;
        }
        else
        {
            if (DiceValue_2 == -1 && counter_ == 1)
            {
                AllowedToPlay = false;

                DiceValue_2 = DiceMainRandomValue;

                wastossed = false;

                GameManager._gameManager.hasPlayedThisTurn = false;

                ShowRollInSlot(2);

                GameManager._gameManager.RepeatNextTurn();

                if (GameManager._gameManager.players[GameManager._gameManager.playerTurn - 1]._playerType == PlayerType.AI)
                {
                    ThrowDice();

                }
                return true;

            }
            else if (DiceValue_3 == -1 && counter_ == 2)
            {
                // The third slot ends the rolling: no RepeatNextTurn is called, AllowedToPlay
                // becomes true and false sends the roll on to the exit check.
                AllowedToPlay = true;

                DiceValue_3 = DiceMainRandomValue;

                ShowRollInSlot(3);

                return false;
            }
            else
            {
                return false;
            }
        }


    }

    //-------------------------------------------------------------------------------------
    void SetSingleDiceValue()
    {
        // A roll that is not a six fills the slot counter_ points at, without raising counter_,
        // and ends the rolling by setting AllowedToPlay. Example: after one six counter_ is 1, so
        // a 4 goes to slot 2 and the slots read 6,4,-1.
        GameManager._gameManager.dice1Number = DiceMainRandomValue;
        changedicespritesandcolor(Color.white, 0, DiceMainRandomValue - 1);


        if (counter_ == 0)
        {
            DiceValue_1 = DiceMainRandomValue;
            changedicespritesandcolor(Color.white, 1, DiceValue_1 - 1);
        }
        if (counter_ == 1)
        {
            DiceValue_2 = DiceMainRandomValue;
            changedicespritesandcolor(Color.white, 2, DiceValue_2 - 1);
        }
        if (counter_ == 2)
        {
            DiceValue_3 = DiceMainRandomValue;
            changedicespritesandcolor(Color.white, 3, DiceValue_3 - 1);
        }

        GameManager._gameManager.SendDiceInfoNetwork();
        AllowedToPlay = true;
    }

    // -------------------------------------------------------------
    void changedicespritesandcolor(Color _color, int diceminiTurn, int value)
    {


        // Slot 0 is the large die on each of the four views and only its sprite changes; slots 1–3
        // get both a color and a sprite on all four views, so Color.clear hides a slot and
        // Color.white shows it. value indexes DiceNumber directly, so callers pass the roll minus
        // one.
        if (diceminiTurn == 0)
        {
            imgDice1_P1.sprite = DiceNumber[value];
            imgDice1_P2.sprite = DiceNumber[value];
            imgDice1_P3.sprite = DiceNumber[value];
            imgDice1_P4.sprite = DiceNumber[value];
        }
        if (diceminiTurn == 1)
        {

            imgDice_Value_1_P1.color = _color;
            imgDice_Value_1_P2.color = _color;
            imgDice_Value_1_P3.color = _color;
            imgDice_Value_1_P4.color = _color;

            imgDice_Value_1_P1.sprite = DiceNumber[value];
            imgDice_Value_1_P2.sprite = DiceNumber[value];
            imgDice_Value_1_P3.sprite = DiceNumber[value];
            imgDice_Value_1_P4.sprite = DiceNumber[value];

        }

        if (diceminiTurn == 2)
        {
            imgDice_Value_2_P1.color = _color;
            imgDice_Value_2_P2.color = _color;
            imgDice_Value_2_P3.color = _color;
            imgDice_Value_2_P4.color = _color;

            imgDice_Value_2_P1.sprite = DiceNumber[value];
            imgDice_Value_2_P2.sprite = DiceNumber[value];
            imgDice_Value_2_P3.sprite = DiceNumber[value];
            imgDice_Value_2_P4.sprite = DiceNumber[value];
        }

        if (diceminiTurn == 3)
        {
            imgDice_Value_3_P1.color = _color;
            imgDice_Value_3_P2.color = _color;
            imgDice_Value_3_P3.color = _color;
            imgDice_Value_3_P4.color = _color;

            imgDice_Value_3_P1.sprite = DiceNumber[value];
            imgDice_Value_3_P2.sprite = DiceNumber[value];
            imgDice_Value_3_P3.sprite = DiceNumber[value];
            imgDice_Value_3_P4.sprite = DiceNumber[value];
        }
    }


    // -------------------------------------------------------------

    bool CheckExitLogic()
    {
        // Three sixes clear every slot, set TripleSix, sync the cleared state and pass the turn;
        // the true result stops GetDiceNumber_Generated before PlayLogic.
        if (GameManager._gameManager.dice.DiceValue_1 == 6 && GameManager._gameManager.dice.DiceValue_2 == 6 && GameManager._gameManager.dice.DiceValue_3 == 6)
        {
            DiceValue_1 = -1;
            DiceValue_2 = -1;
            DiceValue_3 = -1;

            GameManager._gameManager.TripleSix = true;
            GameManager._gameManager.SendDiceInfoNetwork();
            GameManager._gameManager.SignalNextTurn();
            return true;

        }

        else
        {
            // Otherwise each partner pairing is checked in turn and the first grant ends the roll.
            // Each check only matches the player now rolling, and the four numbers differ, so at
            // most one can succeed.
            if (checkAllowedToJoinAnotherPlayer(ref P0_CanHelp_P2, 2))
            {
                return true;

            }

            if (checkAllowedToJoinAnotherPlayer(ref P2_CanHelp_P0, 0))
            {
                return true;

            }

            if (checkAllowedToJoinAnotherPlayer(ref P3_CanHelp_P1, 1))
            {
                return true;

            }

            if (checkAllowedToJoinAnotherPlayer(ref P1_CanHelp_P3, 3))
            {
                return true;

            }
        }

        return false;
    }

    // -------------------------------------------------------------
    void genvMainDiceValue()
    {
        // -------------------
        GameManager._gameManager.doubleSex = false;
        // doubleSex is cleared before each roll so it reflects only this roll.
        DiceMainRandomValue = 1;

        if (GameManager._gameManager.isAllTokenFinished())
        {
            // Unity's integer Random.Range excludes the upper bound, so this branch gives 1–5 and
            // the other 1–6; while isAllTokenFinished() is true no six comes from the random roll.
            DiceMainRandomValue = UnityEngine.Random.Range(1, 6);
        }
        else
        {
            DiceMainRandomValue = UnityEngine.Random.Range(1, 7);
        }


        // Applied before the marked-player check, so a marked player still rolls 1 even with
        // _Test_ForceSix set.
        if (_Test_ForceSix)
        {
            DiceMainRandomValue = 6;
        }

        // A player the random box marked rolls ones for this turn.
        if (GameManager._gameManager.players[GameManager._gameManager.playerTurn - 1].markedbyspecialbox)
        {
            DiceMainRandomValue = 1;
        }


        // doubleSex marks this roll as a six, which sends GetDiceNumber_Generated to
        // DoubleSixLogic instead of SetSingleDiceValue.
        if (DiceMainRandomValue == 6 || DiceMainRandomValue == 12)
        {
            GameManager._gameManager.doubleSex = true;
        }
    }


    // -------------------------------------------------------------
    public void RestDiceSprites()
    {
        // Puts entry 6 on the large die of each view and makes both its image and the matching
        // bimg image opaque white.
        imgDice1_P1.sprite = DiceNumber[6];
        imgDice1_P1.color = cWhite;
        bimgDice1_P1.color = cWhite;

        imgDice1_P2.sprite = DiceNumber[6];
        imgDice1_P2.color = cWhite;
        bimgDice1_P2.color = cWhite;

        imgDice1_P3.sprite = DiceNumber[6];
        imgDice1_P3.color = cWhite;
        bimgDice1_P3.color = cWhite;

        imgDice1_P4.sprite = DiceNumber[6];
        imgDice1_P4.color = cWhite;
        bimgDice1_P4.color = cWhite;


    }

    // -------------------------------------------------------------
    public void ResetDiceSpritesValues()
    {
        // Clears the large die, while a slot holding a 6 keeps its face and other slots are
        // hidden. The slot values themselves are not changed here.
        changedicespritesandcolor(Color.clear, 0, 6);
        if (DiceValue_1 != 6)
        {
            changedicespritesandcolor(Color.clear, 1, 6);
        }

        if (DiceValue_2 != 6)
        {
            changedicespritesandcolor(Color.clear, 2, 6);
        }

        if (DiceValue_3 != 6)
        {
            changedicespritesandcolor(Color.clear, 3, 6);
        }
    }

    // -------------------------------------------------------------
    public void ThrowDiceNetworkDice(int mainDiceValue, int diceValue_1, int diceValue_2, int diceValue_3)
    {
        try
        {
            // Replays the animation for a roll made on another client. The values are applied at
            // once, and the timer stops the random faces and shows the roll on the large die again.
            InvokeRepeating("AnimateDice", 0.1f, 0.1f);
            Invoke("justcancelanimation", GameManager._gameManager.GeneralMovmentSpeedForAnimation);
            // The received values are kept apart from the local slots, so a remote roll only
            // changes what is drawn.
            diceNetwork1 = mainDiceValue;
            DiceValue_1_Net = diceValue_1;
            DiceValue_2_Net = diceValue_2;
            DiceValue_3_Net = diceValue_3;
            SetDiceNumber_Net();
        }
        catch (Exception)
        {
        }

    }

    // -------------------------------------------------------------
    public void justcancelanimation()
    {
        CancelInvoke("AnimateDice");
        // The random faces end on the large die: it shows the roll again.
        changedicespritesandcolor(Color.white, 0, diceNetwork1 - 1);
    }

    // -------------------------------------------------------------
    void SetDiceNumber_Net()
    {
        changedicespritesandcolor(Color.white, 0, diceNetwork1 - 1);
        // An unset slot (-1) has no face; it is cleared below.
        if (DiceValue_1_Net != -1)
        {
            changedicespritesandcolor(Color.white, 1, DiceValue_1_Net - 1);
        }
        if (DiceValue_2_Net != -1)
        {
            changedicespritesandcolor(Color.white, 2, DiceValue_2_Net - 1);
        }
        if (DiceValue_3_Net != -1)
        {
            changedicespritesandcolor(Color.white, 3, DiceValue_3_Net - 1);
        }

        if (DiceValue_1_Net == -1)
        {
            // Cleared slots get entry 6 and Color.clear, the same hidden state Start sets.
            changedicespritesandcolor(Color.clear, 1, 6);
        }
        if (DiceValue_2_Net == -1)
        {
            changedicespritesandcolor(Color.clear, 2, 6);

        }
        if (DiceValue_3_Net == -1)
        {
            changedicespritesandcolor(Color.clear, 3, 6);
        }

        // The large die ends on the latest filled slot, checked from 3 down to 1. Example: 6, 3,
        // -1 shows 3 in slot 2, clears slot 3 and puts 3 on the large die; AnimateDice replaces it
        // on its next tick, and justcancelanimation then shows mainDiceValue.
        if (DiceValue_3_Net != -1)
        {
            changedicespritesandcolor(Color.white, 0, DiceValue_3_Net - 1);
        }
        else if (DiceValue_2_Net != -1)
        {
            changedicespritesandcolor(Color.white, 0, DiceValue_2_Net - 1);


        }
        else if (DiceValue_1_Net != -1)
        {
            changedicespritesandcolor(Color.white, 0, DiceValue_1_Net - 1);
        }
    }

    // -------------------------------------------------------------
    public void AnimateDice()
    {
        try
        {
            // Each view gets its own random face from 0–5, since the integer Range excludes 6, so
            // entry 6 never shows while rolling and the four views need not match.
            imgDice1_P1.sprite = DiceNumber[UnityEngine.Random.Range(0, 6)];
            imgDice1_P2.sprite = DiceNumber[UnityEngine.Random.Range(0, 6)];
            imgDice1_P3.sprite = DiceNumber[UnityEngine.Random.Range(0, 6)];
            imgDice1_P4.sprite = DiceNumber[UnityEngine.Random.Range(0, 6)];
        }
        catch (Exception)
        {
        }
    }
}
