/*
 * Controls one board-game piece: it reacts to presses, spends one of three dice values, walks
 * along a 52-square track and then a home column, captures pieces of other bases, and updates
 * scores and finishing order in the shared GameManager. A press on a piece in its base picks a die
 * and calls PlayToken, which goes through AllowedToMoveTokens and MovmentLogic to
 * MoveTokenUsingDice. That method releases the piece or hands the move to TokensMovmentOrgnizer
 * offline or NetworkGameManager online. A dice slot holding -1 is spent, and a move spends the
 * slot named by GameManager.diceTurn. After each move, chechkNextTurnIsDue and
 * CheckIfThereIsATokenToMoveAfterPositionHasBeenReached decide whether the same player moves again
 * or the turn passes.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class Token : MonoBehaviour
{
    public Team _team; 
    public Base myBase; 
    /// <summary>
    /// Main track squares. currentPoint indexes this array while the piece is on the track, and
    /// MoveToken wraps it from 51 back to 0.
    /// </summary>
    public Transform[] points; 
    /// <summary>
    /// Home-column squares. Once totalEndPoint drops below 6, currentPoint indexes this array
    /// instead, so the same field names a different square depending on totalEndPoint.
    /// </summary>
    public Transform[] pointsEnd; 
    /// <summary>
    /// Number of track steps a piece takes before it turns into its home column; MoveToken compares
    /// CurrentPosition against it. Awake and RestToken set it back to 50.
    /// </summary>
    public int totalMovement_70 = 50; 
    public int currentPoint; 

    /// <summary>
    /// CurrentPosition counts steps taken since release, home-column steps included. totalEndPoint
    /// counts the home-column squares still to go: 6 means the piece has not entered the column, 0
    /// means it is finished.
    /// </summary>
    public int CurrentPosition = 1; public int totalEndPoint = 6; 
    /// <summary>
    /// Safe squares are stored one-based: a value of 9 protects currentPoint 8 from capture.
    /// </summary>
    public int[] safePoints; 
    /// <summary>
    /// Set when a six releases the piece from its base; isFinish is set once it reaches the last
    /// home-column square.
    /// </summary>
    public bool isFree; 
    public bool isFinish; 
    /// <summary>
    /// Update glides the piece toward its target square only while this is set; the movement
    /// coroutines raise it for the wait of each step.
    /// </summary>
    public bool CanMove; 
    public Vector3 startPosition; 
    /// <summary>
    /// Every object tagged Token found in Awake, this piece included; the capture check scans it.
    /// </summary>
    private GameObject[] allToken; 
    /// <summary>
    /// Set when this piece has just captured another. PlayToken will not move the piece while it is
    /// set; the next capture check, a release or a reset clears it.
    /// </summary>
    public bool isAttack; 
    /// <summary>
    /// Result of the last chechkNextTurnIsDue.
    /// CheckIfThereIsATokenToMoveAfterPositionHasBeenReached does nothing while it is true.
    /// </summary>
    public bool isNextTurn; 

    public int tokenSpeed = 5; 
    /// <summary>
    /// Base number of the current player's partner, filled in by checkFriendBaseNumber on each
    /// press.
    /// </summary>
    public int friendBase = 1; 
    public float
        __speed_TokenMovmentspeed = 0.01f; 

    private float Timer_canPlay;

    public  ParticleSystem PS_Ripple; 
    public bool ScaledDown; 
    public Vector3 InititalScale; 
    public GameObject
        popupToken_Dice; 
    public GameObject[]
        popupTokenInside, popupTokenInside_Dice; 


    /// <summary>
    /// Cleared after each step of both movement coroutines and again when MoveTokenToEnd ends.
    /// </summary>
    [HideInInspector] public bool beingmoved; 


    private int otherBase; 
    private int ownBase; 

    private bool wasMoved; 
    private Touch touch;
    /// <summary>
    /// Cleared at the end of OnMouseDown and set again in OnMouseUp, so one press acts at most
    /// once.
    /// </summary>
    private bool allowedTheTouch=true; 

    /// <summary>
    /// Caches the piece list and the base position the piece returns to when captured, then points
    /// currentPoint at the base's starting square. FindGameObjectsWithTag returns only active
    /// objects, so pieces inactive at this moment are left out of the capture scan.
    /// </summary>
    private void Awake()
    {
        allToken = GameObject.FindGameObjectsWithTag("Token");
        startPosition = transform.position;
        currentPoint = 0;
        CurrentPosition = 0;
        totalMovement_70 = 50;
        totalEndPoint = 6;

        setCureentPositionAtStartingPointOfBases();

        InititalScale =
            gameObject.transform.localScale;
    }

    /// <summary>
    /// Each frame moves the piece Time.deltaTime * tokenSpeed of the remaining distance toward its
    /// target, so it slows as it nears the square. The coroutines then snap it onto the exact
    /// square.
    /// </summary>
    void Update()
    {
       

        try
        {
            if (CanMove)
            {
                // A totalEndPoint of 6 means the piece is still on the main track, so points is
                // the target; lower values select the home column.
                if (totalEndPoint >= 6)
                {
                    transform.position = Vector3.Lerp(transform.position, points[currentPoint].position,
                        Time.deltaTime * tokenSpeed);
                }
               
                else 
                {
                    // currentPoint reaches 6 on the final home step, one past the last index of a
                    // six-square column, so the bounds check skips the glide then.
                    if (currentPoint < pointsEnd.Length)
                        transform.position = Vector3.Lerp(transform.position, pointsEnd[currentPoint].position,
                            Time.deltaTime * tokenSpeed);
                }
            }
        }
        catch (Exception)
        {
        }


        // The ripple effect is updated every frame, whether or not the piece is moving.
        Update_ParicleSystem();
    }


    /// <summary>
    /// Handles a press on a piece still in its base. Pieces that are free or finished return early
    /// and are played through the dice popup that OnMouseUp shows. A press records the piece name,
    /// picks a die and plays the piece only when some die shows six.
    /// </summary>
    public void OnMouseDown()
    {
        print("Clicked");

        if (!allowedTheTouch)
            return;

        if (!GameManager._gameManager.dice.AllowedToPlay)
            return;

        GameManager._gameManager.lastTokenPressedname = transform.name;

        if (GameManager._gameManager.players[GameManager._gameManager.playerTurn - 1]._playerType == PlayerType.AI)
            return;

        if (isFree||isFinish )
            return;

        // Picks the die to spend. The first slot showing six wins, because only a six releases a
        // piece; without one, the first unspent slot is used. E.g. dice 3, 6, -1 select slot 2.
        if (GameManager._gameManager.dice.DiceValue_1 == 6)
            GameManager._gameManager.SetDiceTurn(1);
        else if (GameManager._gameManager.dice.DiceValue_2 == 6)
            GameManager._gameManager.SetDiceTurn(2);
        else if (GameManager._gameManager.dice.DiceValue_3 == 6)
            GameManager._gameManager.SetDiceTurn(3);


        else if (GameManager._gameManager.dice.DiceValue_1 != -1)
            GameManager._gameManager.SetDiceTurn(1);
        else if (GameManager._gameManager.dice.DiceValue_2 != -1)
            GameManager._gameManager.SetDiceTurn(2);
        else if (GameManager._gameManager.dice.DiceValue_3 != -1)
            GameManager._gameManager.SetDiceTurn(3);


        // Must run before the team check below, which reads friendBase.
        checkFriendBaseNumber();

       


        // Base numbers equal player turn numbers, so this tests whether the piece belongs to the
        // player whose turn it is. players is zero-based, hence playerTurn - 1.
        if (myBase == (Base) GameManager._gameManager.playerTurn)
        {
            if (GameManager._gameManager.players[GameManager._gameManager.playerTurn - 1]._playerType ==
                PlayerType.AI)
            {
                PlayToken(GameManager._gameManager.players[GameManager._gameManager.playerTurn - 1]);
            }
            else if (GameManager._gameManager.dice.DiceValue_1 == 6)
            {
                PlayToken(GameManager._gameManager.players[GameManager._gameManager.playerTurn - 1]);
            }
            else if (GameManager._gameManager.dice.DiceValue_2 == 6)
            {
                PlayToken(GameManager._gameManager.players[GameManager._gameManager.playerTurn - 1]);
            }
            else if (GameManager._gameManager.dice.DiceValue_3 == 6)
            {
                PlayToken(GameManager._gameManager.players[GameManager._gameManager.playerTurn - 1]);
            }
        }


        // In team mode a human player may also move a partner's pieces, but only when one of the
        // dice shows a six.
        if (Config.config.gameType == GameType.Team && myBase == (Base) friendBase)
        {
            if (GameManager._gameManager.players[friendBase - 1]._playerType ==
                PlayerType.AI)
                PlayToken(GameManager._gameManager.players[friendBase - 1]);
            else if (GameManager._gameManager.dice.DiceValue_1 == 6)
            {
                PlayToken(GameManager._gameManager.players[friendBase - 1]);
            }
            else if (GameManager._gameManager.dice.DiceValue_2 == 6)
            {
                PlayToken(GameManager._gameManager.players[friendBase - 1]);
            }
            else if (GameManager._gameManager.dice.DiceValue_3 == 6)
            {
                PlayToken(GameManager._gameManager.players[friendBase - 1]);
            }
        }

        allowedTheTouch = false;
    }


    
    /// <summary>
    /// Spends the die selected by GameManager.diceTurn on this piece, sends the resulting piece
    /// state to the other players in an online game, then decides whether the turn passes. A piece
    /// that has just captured, or is finished, is not moved; only the turn check runs.
    /// </summary>
    public void PlayToken(Player player)
     {
         
        if (!GameManager._gameManager.dice.AllowedToPlay)
            return;

        GameManager._gameManager.lastTokenPressedname = transform.name;

        if (isAttack || isFinish)
        {
            chechkNextTurnIsDue();


            return;
        }

        if (!isFinish)
        {
            AllowedToMoveTokens();

            if (Config.config.gameMode == GameMode.Online)
                NetworkGameManager.networkManager.SendTokenDetails(transform.name, transform.position, isFree,
                    isFinish, isAttack, (short) totalEndPoint, (short) currentPoint, (short) CurrentPosition);
            chechkNextTurnIsDue();
        }
    }

    /// <summary>
    /// Offers each of the three dice slots to MovmentLogic; only the slot equal to diceTurn is
    /// acted on. The slots are passed by ref, so spending a die writes -1 straight into the shared
    /// dice field.
    /// </summary>
    private void AllowedToMoveTokens()
    {
        
        MovmentLogic(1, ref GameManager._gameManager.dice.DiceValue_1);
        MovmentLogic(2, ref GameManager._gameManager.dice.DiceValue_2);
        MovmentLogic(3, ref GameManager._gameManager.dice.DiceValue_3);
    }


    /// <summary>
    /// For the selected slot, tries the move. On success it reports the spent slot over the network
    /// and resets the auto-play timer. It also overwrites the last pressed name with a random " nu"
    /// value so it no longer names this piece, and hides the dice popup.
    /// </summary>
    private void MovmentLogic(int _dicrturn, ref int _dicevalue)
    {
        if (GameManager._gameManager.diceTurn == _dicrturn)
        {
            if(_dicevalue!=-1)
            {

                if (MoveTokenUsingDice(ref _dicevalue))
                {
                    NetworkGameManager.networkManager.SendDiceWasPlayeD(_dicrturn);

                    GameManager._gameManager.t_AutoPlay = 0;
                    GameManager._gameManager.lastTokenPressedname = " nu" + UnityEngine.Random.Range(1, 9999999);
                    HidePopToken_Dice();
                }
                else if (_dicevalue > totalEndPoint)
                {
                    if (totalMovement_70 > 50)
                        chechkNextTurnIsDue();
                }

            }
            
            
        }
    }

    /// <summary>
    /// Decides whether the turn passes: it does when all three slots are -1, or when the player has
    /// no free piece that can move and no piece in base. Otherwise it looks for another move for
    /// the same player. The result is also kept in isNextTurn.
    /// </summary>
    bool chechkNextTurnIsDue()
    {
        isNextTurn = false;

        if (GameManager._gameManager.dice.DiceValue_1 == -1 && GameManager._gameManager.dice.DiceValue_2 == -1 &&
            GameManager._gameManager.dice.DiceValue_3 == -1)
            isNextTurn = true;

        else if (!GameManager._gameManager.Check__playerHasFreeTokensThatCanBePlayed() &&
                 !GameManager._gameManager.CheckPlayerHasPrisonedToken())
            isNextTurn = true;


        if (!isNextTurn)
            CheckIfThereIsATokenToMoveAfterPositionHasBeenReached();
        else if (isNextTurn)
        {
            GameManager._gameManager.SignalNextTurn();
        }

        return isNextTurn;
    }


    
    /// <summary>
    /// Capture check, run after the last step of a track move. Any piece of another base on the
    /// same currentPoint is sent back to its base unless CheckPosition_ExitLogic protects it.
    /// Several pieces can be captured in one check; each capture sets isAttack and is reported
    /// online.
    /// </summary>
    private void CheckIfTokenInMyPostion()
    {
        TokensOrgnizer._manager.MasterOrgnizer();
        // Reset first, so isAttack reflects only this check.
        isAttack = false;

        for (var i = 0; i < allToken.Length; i++)
            if (allToken[i].GetComponent<Token>().name != transform.name)
                if (currentPoint == allToken[i].GetComponent<Token>().currentPoint)
                    if (myBase != allToken[i].GetComponent<Token>().myBase)
                    {
                        if (CheckPosition_ExitLogic(i)) continue;

                        // Home-column pieces also use currentPoint, but as an index into
                        // pointsEnd, so a matching number there is not the same square. Only
                        // pieces still on the main track, with totalEndPoint 6, are captured.
                        if (allToken[i].GetComponent<Token>().totalEndPoint >= 6) // Can't Kill When Token in home
                        {
                            CameraShake._CameraShake.DoShake();
                            // The captured piece is reset before its state is read and sent, so
                            // the message carries its base position and reset counters.
                            allToken[i].GetComponent<Token>().RestToken();
                            NetworkGameManager.networkManager.netResetTokPos(allToken[i].GetComponent<Token>().name);

                            var capturedToken = allToken[i].GetComponent<Token>();
                            isAttack = true;

                            if (Config.config.gameMode == GameMode.Online)
                                NetworkGameManager.networkManager.SendTokenDetails(capturedToken.transform.name,
                                    capturedToken.transform.position, capturedToken.isFree, capturedToken.isFinish,
                                    capturedToken.isAttack, (short) capturedToken.totalEndPoint,
                                    (short) capturedToken.currentPoint,
                                    (short) capturedToken.CurrentPosition);
                            Camera.main.GetComponent<AudioSource>().Play();
                            // After a capture, checks again whether the current player has a move
                            // to make or the turn passes.
                            CheckIfThereIsATokenToMoveAfterPositionHasBeenReached();

                            TokensOrgnizer._manager.MasterOrgnizer();
                        }
                    }
    }

    /// <summary>
    /// Returns true when the piece at index i must not be captured. That holds when this square is
    /// a safe square, when the owners are partners in team mode, or when the other piece's owner
    /// passes Check_MoreThanTheSameTokenInTheSamePosition for this square.
    /// </summary>
    bool CheckPosition_ExitLogic(int i)
    {
        for (var j = 0; j < safePoints.Length; j++)
            if (safePoints[j] - 1 == currentPoint)
                return true;

        // Base numbers 1 to 4 map to players indexes 0 to 3.
        otherBase = (int) allToken[i].GetComponent<Token>().myBase;
        ownBase = (int) myBase;

        if (Config.config.gameType == GameType.Team) //team mode
        {
            if (GameManager._gameManager.players[otherBase - 1]._team ==
                GameManager._gameManager.players[ownBase - 1]._team)
                return true;
        }


        // Each call tests one base; only the call matching the other piece's base can return true.
        if (CheckIfTwoTokensExisitsSamePlace(i, 1, 0))
            return true;
        if (CheckIfTwoTokensExisitsSamePlace(i, 2, 1))
            return true;
        if (CheckIfTwoTokensExisitsSamePlace(i, 3, 2))
            return true;
        if (CheckIfTwoTokensExisitsSamePlace(i, 4, 3))
            return true;
        
        return false;
    }


    /// <summary>
    /// baseNumber and playerIndex differ by one in every call above.
    /// </summary>
    bool CheckIfTwoTokensExisitsSamePlace(int tokenIndex,int baseNumber,int playerIndex)
    {
        if ((int)allToken[tokenIndex].GetComponent<Token>().myBase == baseNumber &&
            GameManager._gameManager.players[playerIndex].Check_MoreThanTheSameTokenInTheSamePosition(currentPoint))
            return true;

        return false;


    }

    /// <summary>
    /// Applies one die to this piece and reports whether it was used. A free piece on the track
    /// moves by the die. A free piece in the home column moves only if the die fits in the squares
    /// left: with 3 left, a 3 moves it and a 4 does not. A piece in base leaves only on a six. Each
    /// success writes -1 through DiceNumber and again through ValueWasUsed.
    /// </summary>
    private bool MoveTokenUsingDice(ref int DiceNumber)
    {


        wasMoved = false;
        if(DiceNumber!=-1)
        {
            if (isFree)
            {
                if (totalEndPoint >= 6)
                {
                    // Online, the move goes through NetworkGameManager; offline it goes straight
                    // to TokensMovmentOrgnizer.
                    if (Config.config.gameMode == GameMode.Online)
                    {
                        NetworkGameManager.networkManager.SendTokenMovmentStepbyStep(name, DiceNumber);
                    }
                    else
                        TokensMovmentOrgnizer.instance.MoveTheToken(this, true, DiceNumber);

                    // The die is spent before the move completes, so the turn logic that follows
                    // sees it as used.
                    DiceNumber = -1;
                    ValueWasUsed();
                    wasMoved = true;
                }

                else if (DiceNumber <= totalEndPoint)
                {
                    if (Config.config.gameMode == GameMode.Online)
                    {
                        NetworkGameManager.networkManager.SendTokenMovmentStepbyStep_ToEnd(name, DiceNumber);
                    }

                    else
                        TokensMovmentOrgnizer.instance.MoveTheToken(this, false, DiceNumber);

                    DiceNumber = -1;
                    ValueWasUsed();
                    wasMoved = true;
                }
            }
            else if (DiceNumber == 6)
            {
                DiceNumber = -1;
                if (Config.config.gameMode == GameMode.Online)
                {
                    NetworkGameManager.networkManager.ResetTokenPlace(name, GameManager._gameManager.diceTurn);
                }
                else
                    FreeTheTokenAndPutItOnStartToken();

                ValueWasUsed();
                wasMoved = true;
            }

        }
        
        
        if (wasMoved)
            return true;


        return false;

    }


    /// <summary>
    /// Marks the slot chosen by diceTurn as spent. A diceTurn outside 1 to 3 leaves all slots
    /// untouched.
    /// </summary>
    void ValueWasUsed()
    {
        if (GameManager._gameManager.diceTurn == 1)
        {
            GameManager._gameManager.dice.DiceValue_1 = -1;
        }


        if (GameManager._gameManager.diceTurn == 2)
        {
            GameManager._gameManager.dice.DiceValue_2 = -1;
        }


        if (GameManager._gameManager.diceTurn == 3)
        {
            GameManager._gameManager.dice.DiceValue_3 = -1;
        }
    }

    //Move TOken to Points
    public IEnumerator MoveToken(int Steps)
    {
        // Coroutine that walks the piece one track square per step, waiting
        // GeneralMovmentSpeedForTokens between steps while Update glides it. Steps past
        // totalMovement_70 are counted instead of walked and handed to the home column at the end.
        // E.g. with CurrentPosition 48 and a roll of 5, the steps to 49 and 50 move on the track;
        // the steps to 51, 52 and 53 count 3, and MoveTheToken is then asked for 3 home squares.
        int countEndPoints = 0; //Move to End
        if (CurrentPosition <= totalMovement_70)
            for (var i = 1; i <= Steps; i++)
            {
                CurrentPosition++;


                if (CurrentPosition > totalMovement_70)
                {
                    CanMove = false;
                    countEndPoints++;
                    yield return null;
                }
                else
                {
                    CanMove = true;
                    currentPoint++;


                    // The track has 52 squares, so index 52 wraps to 0.
                    if (currentPoint >= 52) currentPoint = 0;

                    yield return new WaitForSeconds(GameManager._gameManager.GeneralMovmentSpeedForTokens);

                    CanMove = false;
                    beingmoved = false;

                    // Snaps the piece onto the exact square at y = 1, ending the glide.
                    transform.position = points[currentPoint].position;
                    transform.position = new Vector3(transform.position.x, 1, transform.position.z);

                    // Capture is checked only where the piece stops, not on the squares it passes.
                    if (i == Steps)
                        CheckIfTokenInMyPostion();
                }
            }

        if (CurrentPosition > totalMovement_70)
        {
            // From here on, currentPoint indexes the home column.
            currentPoint = 0;
            beingmoved = false;
           
            TokensMovmentOrgnizer.instance.MoveTheToken(this, false, countEndPoints);
        }

        TokensOrgnizer._manager.MasterOrgnizer();
    }


    /// <summary>
    /// Coroutine that walks the piece up its home column one square per step. A count larger than
    /// the squares left, or a finished piece, moves nothing. Reaching totalEndPoint 0 finishes the
    /// piece, updates the owner's remaining count and score, and places the piece on the last home
    /// square.
    /// </summary>
    public IEnumerator MoveTokenToEnd(int numberOfPoints)
    {
        if (numberOfPoints <= totalEndPoint)
            if (!isFinish)
                for (var i = 0; i < numberOfPoints; i++) //Move 6 Points to End
                {
                    // totalEndPoint drops before CanMove is raised, so even on the first home step
                    // Update aims at pointsEnd rather than points.
                    totalEndPoint--;
                    if (totalEndPoint <= 0) totalEndPoint = 0;

                    CurrentPosition++;


                    // Update glides toward the square being entered, not the one being left.
                    currentPoint = 5 - totalEndPoint;
                    CanMove = true;
                    yield return new WaitForSeconds(GameManager._gameManager.GeneralMovmentSpeedForTokens);

                    CanMove = false;
                    beingmoved = false;

                    // After the step the target becomes 6 - totalEndPoint. While squares remain,
                    // the chain below moves it back to 5 - totalEndPoint, so 4 left gives index 1;
                    // on the final step it stays 6.
                    currentPoint = 6 - totalEndPoint;


                    if (totalEndPoint > 0)
                    {
                        if (totalEndPoint == 5)
                        {
                            currentPoint = 0;
                        }


                        if (totalEndPoint == 4)
                        {
                            currentPoint = 1;
                        }


                        if (totalEndPoint == 3)
                        {
                            currentPoint = 2;
                        }


                        if (totalEndPoint == 2)
                        {
                            currentPoint = 3;
                        }


                        if (totalEndPoint == 1)
                        {
                            currentPoint = 4;
                        }


                        if (totalEndPoint == 0)
                        {
                            currentPoint = 5;
                        }


                        transform.position = pointsEnd[currentPoint].position;
                        transform.position = new Vector3(transform.position.x, 1, transform.position.z);
                    }


                    //Then Check If the token Reach the end point itself
                    if (totalEndPoint <= 0 && !isFinish)
                    {
                        // Set before the counters are updated, since chechkIfAtokenIsFinished
                        // counts isFinish flags.
                        isFinish = true;

                        //First Check for all the other 4 tokens if they reach the end point
                        chechkIfAtokenIsFinished(1, ref GameManager._gameManager.P1Token);
                        chechkIfAtokenIsFinished(2, ref GameManager._gameManager.P2Token);
                        chechkIfAtokenIsFinished(3, ref GameManager._gameManager.P3Token);
                        chechkIfAtokenIsFinished(4, ref GameManager._gameManager.P4Token);


                        transform.position = new Vector3(pointsEnd[pointsEnd.Length - 1].transform.position.x, 1,
                            pointsEnd[pointsEnd.Length - 1].transform.position.z);
                    }

                    TokensOrgnizer._manager.MasterOrgnizer();
                }

        // A count larger than the squares left moves nothing; the token must not stay marked as
        // moving, or every later move waits for it.
        beingmoved = false;
        yield return null;
    }

    /// <summary>
    /// Acts only for a piece of the player whose turn it is, and only while isNextTurn is false. If
    /// that player has a free piece that can still move, the AI is told to move or a human is asked
    /// to choose a die. If not, the turn passes, unless a piece is in base and some die shows six,
    /// which leaves the player to release it.
    /// </summary>
    public void CheckIfThereIsATokenToMoveAfterPositionHasBeenReached()
    {
        if (GameManager._gameManager.Check__playerHasFreeTokensThatCanBePlayed() &&
            myBase == (Base) GameManager._gameManager.playerTurn && !isNextTurn)
        {
            if (GameManager._gameManager.players[GameManager._gameManager.playerTurn - 1]._playerType ==
                PlayerType.AI)
            {
                
               GameManager._gameManager.SetMoveToken_AI();//AI turn;
            }
            else
                GameManager._gameManager.dice.DetermindPlayerDiceTurn(); //else player
        }
        else if (!GameManager._gameManager.Check__playerHasFreeTokensThatCanBePlayed() &&
                 myBase == (Base) GameManager._gameManager.playerTurn && !isNextTurn)
        {
            if (GameManager._gameManager.CheckPlayerHasPrisonedToken())
                if (GameManager._gameManager.dice.DiceValue_1 == 6 ||
                    GameManager._gameManager.dice.DiceValue_2 == 6 || GameManager._gameManager.dice.DiceValue_3 == 6)
                    return; //Do Nothing

            GameManager._gameManager.SignalNextTurn();
        }
    }


    /// <summary>
    /// For an AI turn, picks the first unspent die that fits in the home squares left. E.g. with 2
    /// squares left and dice 5, 2, -1, slot 1 is skipped because 5 &gt; 2 and slot 2 is chosen. On
    /// the main track totalEndPoint is 6, so any unspent die fits.
    /// </summary>
    private void DetermindAIDiceTurn()
    {
        if (GameManager._gameManager.players[GameManager._gameManager.playerTurn - 1]._playerType == PlayerType.AI)
        {
            if (GameManager._gameManager.dice.DiceValue_1 != -1 &&
                totalEndPoint >= GameManager._gameManager.dice.DiceValue_1)
                GameManager._gameManager.SetDiceTurn(1);
            else if (GameManager._gameManager.dice.DiceValue_2 != -1 &&
                     totalEndPoint >= GameManager._gameManager.dice.DiceValue_2)
                GameManager._gameManager.SetDiceTurn(2);
            else if (GameManager._gameManager.dice.DiceValue_3 != -1 &&
                     totalEndPoint >= GameManager._gameManager.dice.DiceValue_3)
                GameManager._gameManager.SetDiceTurn(3);


            else if (GameManager._gameManager.dice.DiceValue_2 == -1 &&
                     GameManager._gameManager.dice.DiceValue_3 == -1 &&
                     totalEndPoint >= GameManager._gameManager.dice.DiceValue_1)
                GameManager._gameManager.SetDiceTurn(1);


            else if (GameManager._gameManager.dice.DiceValue_1 == -1 &&
                     GameManager._gameManager.dice.DiceValue_3 == -1 &&
                     totalEndPoint >= GameManager._gameManager.dice.DiceValue_2)
                GameManager._gameManager.SetDiceTurn(2);


            else if (GameManager._gameManager.dice.DiceValue_1 == -1 &&
                     GameManager._gameManager.dice.DiceValue_2 == -1 &&
                     totalEndPoint >= GameManager._gameManager.dice.DiceValue_3)
                GameManager._gameManager.SetDiceTurn(3);
        }
    }


    /// <summary>
    /// Only the call whose base number matches this piece acts. A recount then overwrites the
    /// decrement: remaining pieces are 4 minus the owner's finished pieces, so 3 finished leaves 1.
    /// Each finished piece adds scoreIncrementalvalue to the owner's points, and a remaining count
    /// of 0 records the owner's finishing place.
    /// </summary>
    private void chechkIfAtokenIsFinished(int _baseNumber, ref int PlayerTokens)
    {
        if (myBase == (Base) _baseNumber)
        {
            PlayerTokens--;
            int Finished = 0;
            for (int i = 0; i < GameManager._gameManager.players[(int) myBase - 1].myTokens.Length; i++)
            {
                if (GameManager._gameManager.players[(int) myBase - 1].myTokens[i].isFinish == true)
                {
                    Finished++;
                }
            }

            PlayerTokens = (4) - Finished;

            // Refreshes scoreIncrementalvalue before it is added to the owner's points.
            GameManager._gameManager.CheckScoreIncrementalvalue();
            GameManager._gameManager.players[(int) myBase - 1].points += GameManager._gameManager.scoreIncrementalvalue; //add the points

            if ( PlayerTokens == 0)
            {
                UpdateRanking();
            }
        }
    }


    /// <summary>
    /// Sets the first of the four placing flags that is still false. The first player to finish
    /// takes first place, the next takes second, and so on; once all four are set, a further call
    /// changes nothing.
    /// </summary>
    public void UpdateRanking()
    {
        if (GameManager._gameManager.FirsthasbeenReached == false)
        {
            GameManager._gameManager.FirsthasbeenReached = true; 
        }
        else if (GameManager._gameManager.SecondhasbeenReached == false)
        {
            GameManager._gameManager.SecondhasbeenReached = true; 
        }
        else if (GameManager._gameManager.ThirdHasbeenReached == false)
        {
            GameManager._gameManager.ThirdHasbeenReached = true; 
        }
        else if (GameManager._gameManager.FourththasbeenReached == false)
        {
            GameManager._gameManager.FourththasbeenReached = true; 
        }
    }


    /// <summary>
    /// Moves the piece from its base onto the base's starting square at y = 1, then checks for a
    /// follow-up move. CurrentPosition and totalEndPoint are not touched, so they keep the values
    /// set by Awake or RestToken.
    /// </summary>
    public void FreeTheTokenAndPutItOnStartToken()
    {
        isFree = true; 
        isAttack = false; 
        isFinish = false; 
        setCureentPositionAtStartingPointOfBases();

        transform.position = points[currentPoint].position;
        transform.position = new Vector3(transform.position.x, 1, transform.position.z);
        
         CheckIfThereIsATokenToMoveAfterPositionHasBeenReached();
        

        TokensOrgnizer._manager.MasterOrgnizer();
    }

    private void checkFriendBaseNumber()
    {
        // Partners sit opposite each other: base 1 with 3, and base 2 with 4. The friend is the
        // partner of the player whose turn it is.
        if ((Base) GameManager._gameManager.playerTurn == Base.base1) friendBase = 3;
        if ((Base) GameManager._gameManager.playerTurn == Base.base2) friendBase = 4;
        if ((Base) GameManager._gameManager.playerTurn == Base.base3) friendBase = 1;
        if ((Base) GameManager._gameManager.playerTurn == Base.base4) friendBase = 2;
    }

    public void setdicecoloroff()
    {
    }

    /// <summary>
    /// Starting squares are 13 apart on the 52-square track: 0, 13, 26 and 39 for bases 1 to 4. Any
    /// other base leaves currentPoint unchanged.
    /// </summary>
    public void setCureentPositionAtStartingPointOfBases()
    {
        if (myBase == Base.base1)
        {
            currentPoint = 0;
        }


        if (myBase == Base.base2)
        {
            currentPoint = 13;
        }


        if (myBase == Base.base3)
        {
            currentPoint = 26;
        }


        if (myBase == Base.base4)
        {
            currentPoint = 39;
        }
    }


    /// <summary>
    /// Returns a captured piece to the base position saved in Awake and restores the starting
    /// counters. currentPoint becomes 0 here; the base's own starting square is set on release.
    /// </summary>
    public void RestToken()
    {
        transform.position = startPosition;
        isFree = false;
        isAttack = false;
        isFinish = false;
        totalMovement_70 = 50;
        CurrentPosition = 0;
        currentPoint = 0;
        totalEndPoint = 6;
        isNextTurn = false;

        CanMove = false;
    }

    /// <summary>
    /// Shows the dice popup next to this piece, with one sprite per unspent die. Online, only the
    /// client whose player ID equals the turn number shows it. The popup sits 3 units further in z
    /// at height 5; pieces at x below 0.5 or above 13 also get it shifted 3 units inward in x.
    /// </summary>
    public void ShowPopToken_Dice()
    {
        if (Config.config.gameMode == GameMode.Online && PhotonNetwork.player.ID != GameManager._gameManager.playerTurn)
        {
            return;
        }

        if (transform.position.x < 0.5)
        {
            popupToken_Dice.transform.position = transform.position;
            popupToken_Dice.transform.position = new Vector3(transform.position.x + 3.0f, 5.0f, transform.position.z + 3.0f);
        }

        else if (transform.position.x > 13.0f)
        {
            popupToken_Dice.transform.position = transform.position;
            popupToken_Dice.transform.position = new Vector3(transform.position.x - 3.0f, 5.0f, transform.position.z + 3.0f);
        }

        else
        {
            popupToken_Dice.transform.position = transform.position;
            popupToken_Dice.transform.position = new Vector3(transform.position.x, 5.0f, transform.position.z + 3.0f);
        }

        // Every slot starts blank, with the sprite at index 6 and a clear color; the loop below
        // fills only the slots whose die is unspent. A die value v uses sprite v - 1, so values 1
        // to 6 map to indexes 0 to 5.
        for (var j = 0; j < popupTokenInside_Dice.Length; j++)
        {
            popupTokenInside_Dice[j].GetComponent<SpriteRenderer>().sprite =
                GameManager._gameManager.dice.DiceNumber[6];
            popupTokenInside_Dice[j].GetComponent<SpriteRenderer>().color = Color.clear;
        }

        for (var j = 0; j < popupTokenInside_Dice.Length; j++)
        {
            if (j == 0)
                if (GameManager._gameManager.dice.DiceValue_1 != -1)
                {
                    popupTokenInside_Dice[j].GetComponent<SpriteRenderer>().sprite =
                        GameManager._gameManager.dice.DiceNumber[GameManager._gameManager.dice.DiceValue_1 - 1];
                    popupTokenInside_Dice[j].GetComponent<SpriteRenderer>().color = Color.white;
                }

            if (j == 1)
                if (GameManager._gameManager.dice.DiceValue_2 != -1)
                {
                    popupTokenInside_Dice[j].GetComponent<SpriteRenderer>().sprite =
                        GameManager._gameManager.dice.DiceNumber[GameManager._gameManager.dice.DiceValue_2 - 1];
                    popupTokenInside_Dice[j].GetComponent<SpriteRenderer>().color = Color.white;
                }

            if (j == 2)
                if (GameManager._gameManager.dice.DiceValue_3 != -1)
                {
                    popupTokenInside_Dice[j].GetComponent<SpriteRenderer>().sprite =
                        GameManager._gameManager.dice.DiceNumber[GameManager._gameManager.dice.DiceValue_3 - 1];
                    popupTokenInside_Dice[j].GetComponent<SpriteRenderer>().color = Color.white;
                }
        }
    }


    /// <summary>
    /// Re-enables presses. While play is allowed, it shows the dice popup for a free piece that is
    /// neither finished nor marked as capturing.
    /// </summary>
    private void OnMouseUp()
    {
        allowedTheTouch = true;


        if (gameObject.transform != null) 

            if (transform.name != null)
            GameManager._gameManager.lastTokenPressedname = transform.name;

        if (isFree) 
            if (GameManager._gameManager.dice.AllowedToPlay) 
                if (name == GameManager._gameManager.lastTokenPressedname) 
                    if (isFree) 
                        if (!isFinish) 
                            if (!isAttack) 
                                ShowPopToken_Dice();
    }


    /// <summary>
    /// Blanks every popup slot the same way ShowPopToken_Dice does, then parks the popup at (25, 5,
    /// 25).
    /// </summary>
    public void HidePopToken_Dice()
    {
        for (var j = 0; j < popupTokenInside_Dice.Length; j++)
        {
            popupTokenInside_Dice[j].GetComponent<SpriteRenderer>().sprite =
                GameManager._gameManager.dice.DiceNumber[6];

            popupTokenInside_Dice[j].GetComponent<SpriteRenderer>().color = Color.clear;
        }

        popupToken_Dice.transform.position = new Vector3(25.0f, 5.0f, 25.0f);
    }


    /// <summary>
    /// During an AI turn the ripple is stopped. During a human turn, UpdateRipple lights it on that
    /// player's pieces, which are found by the name tags P1 to P4. Online, only the client whose
    /// Photon player ID equals the turn number updates it, and a turn number outside 1 to 4 stops
    /// it.
    /// </summary>
    private void Update_ParicleSystem()
    {
        if (Config.config.gameMode == GameMode.Online)
        {
            if (GameManager._gameManager.players[GameManager._gameManager.playerTurn - 1]._playerType == PlayerType.AI)
            {
                if (PS_Ripple.gameObject.activeSelf)
                {
                    PS_Ripple.Stop();
                    PS_Ripple.gameObject.SetActive(false);
                }
            }

            else if (GameManager._gameManager.playerTurn == 1)
            {
                if (PhotonNetwork.player.ID == 1)
                    UpdateRipple("P1");
            }

            else if (GameManager._gameManager.playerTurn == 2)
            {
                if (PhotonNetwork.player.ID == 2)
                    UpdateRipple("P2");
            }

            else if (GameManager._gameManager.playerTurn == 3)
            {
                if (PhotonNetwork.player.ID == 3)
                    UpdateRipple("P3");
            }

            else if (GameManager._gameManager.playerTurn == 4)
            {
                if (PhotonNetwork.player.ID == 4)
                    UpdateRipple("P4");
            }

            else
            {
                if (PS_Ripple.gameObject.activeSelf)
                {
                    PS_Ripple.Stop();
                    PS_Ripple.gameObject.SetActive(false);
                }
            }
        }

        else
        {
            if (GameManager._gameManager.players[GameManager._gameManager.playerTurn - 1]._playerType == PlayerType.AI)
            {
                if (PS_Ripple.gameObject.activeSelf)
                {
                    PS_Ripple.Stop();
                    PS_Ripple.gameObject.SetActive(false);
                }
            }

            else if (GameManager._gameManager.playerTurn == 1)
                UpdateRipple("P1");

            else if (GameManager._gameManager.playerTurn == 2)
                UpdateRipple("P2");

            else if (GameManager._gameManager.playerTurn == 3)
                UpdateRipple("P3");

            else if (GameManager._gameManager.playerTurn == 4)
                UpdateRipple("P4");

            else
            {
                if (PS_Ripple.gameObject.activeSelf)
                {
                    PS_Ripple.Stop();
                    PS_Ripple.gameObject.SetActive(false);
                }
            }
        }
    }

    /// <summary>
    /// Pieces are matched to a player by whether their name contains the tag. The ripple plays on
    /// matching, unfinished pieces while play is allowed and stops otherwise. The activeSelf checks
    /// make Play and Stop run only when the state changes, not every frame.
    /// </summary>
    void UpdateRipple(string playerTag)
    {

        if (name.Contains(playerTag) && GameManager._gameManager.dice.AllowedToPlay)
        {
            if (!isFinish)
            {
                if (!PS_Ripple.gameObject.activeSelf)
                {
                    PS_Ripple.gameObject.SetActive(true);
                    PS_Ripple.Play();
                }
            }
            else //finished
            {
                if (PS_Ripple.gameObject.activeSelf)
                {
                    PS_Ripple.Stop();
                    PS_Ripple.gameObject.SetActive(false);
                }
            }
        }

        else
        {
            if (PS_Ripple.gameObject.activeSelf)
            {
                PS_Ripple.Stop();
                PS_Ripple.gameObject.SetActive(false);
            }
        }
    }
}
