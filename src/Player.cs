/*
 * A per-player Unity component for a dice-and-token board game that holds one player's tokens,
 * type, team and pause and idle state. Its token queries read GameManager's three dice values,
 * where -1 marks a die that can't be used, together with each token's free, finish and attack
 * flags and its totalEndPoint. movePlyerToken uses those queries to make an automatic move. On a
 * six it first releases a token that is still in base; otherwise it plays a token found by the
 * search, or signals the next turn if nothing can be played. Pause changes act only online, on the
 * instance whose myBase equals the local Photon player ID, and are sent through
 * NetworkGameManager.
 */
using UnityEngine;

public class Player : MonoBehaviour {
    public string name = string.Empty;
    public PlayerType _playerType = PlayerType.AI;
    public PlayerType _playerType_Initial = PlayerType.AI;
    public Base myBase;
    public Token[] myTokens;
    public Team _team;
    public bool playerskipedaturn;
    public int numberofturnsIdle;
    private int freeTokenIndex = -1;
    private int friendBase = 1;
    private int _diceNumber = 1;
    private bool isTheTokenWeWantToMoveIsFree;
    public bool CanJoinPlayer2;
    public int points;
    public bool _IsPaused;
    /// <summary>
    /// Update only ever adds to this, and this class never resets it.
    /// </summary>
    public float _tSkippedTurn;
    public bool markedbyspecialbox;
	public bool Kicked = false;
    public string facebookID;

    private Player _tempplayer;

    private void Awake() {
        // This is the literal text "NULL", not a null reference, so a check for an unset ID must
        // compare strings.
        facebookID = "NULL";
    }

	void Start () {
        CanJoinPlayer2 = false;
	}

    private void Update() {
        _tSkippedTurn += Time.deltaTime;
    }

    /// <summary>
    /// The field passed here is shadowed by the callee's parameter, so only the search inside
    /// movePlyerToken picks the token.
    /// </summary>
    public void AutomaticalluyMoveTokenByDice(Player player) {
        movePlyerToken(player, freeTokenIndex);
    }

    /// <summary>
    /// The freeTokenIndex parameter is overwritten before use, so the value passed in never matters.
    /// </summary>
    private void movePlyerToken(Player player, int freeTokenIndex) {
        isTheTokenWeWantToMoveIsFree = false;
        freeTokenIndex = -1;
        // The search runs before the six check because it may call SetDiceTurn, and the check
        // below reads diceTurn after that call.
        freeTokenIndex = player.DiceSearch_findFreeToken();
        // Only the die selected by diceTurn counts. For example, with diceTurn 2, DiceValue_2 = 6
        // and DiceValue_1 = 6, the test passes through the second clause.
        if (GameManager._gameManager.dice.DiceValue_1 == 6 && GameManager._gameManager.diceTurn == 1 || GameManager._gameManager.dice.DiceValue_2 == 6 && GameManager._gameManager.diceTurn == 2 || GameManager._gameManager.dice.DiceValue_3 == 6 && GameManager._gameManager.diceTurn == 3) {
            // On a six, the first token that is neither free nor finished (still in base) is
            // played before any token on the board is considered. The loop assumes myTokens has at
            // least four entries.
            for (int i = 1; i <= 4; i++) {
                if (!player.myTokens[i - 1].isFree && !player.myTokens[i - 1].isFinish) {
                    player.myTokens[i - 1].PlayToken(player);
                    isTheTokenWeWantToMoveIsFree = true;
                    return;
                }
            }
            if (!isTheTokenWeWantToMoveIsFree) {
                if (freeTokenIndex != -1) {
                    player.myTokens[freeTokenIndex].PlayToken(player);
                    return;
                }
                if (player.Check_FindPlayableToken() == -1)
                {
                    GameManager._gameManager.SignalNextTurn();
                    return;
                }
                return;
            }
        }
        if (freeTokenIndex >= 0) {
            player.myTokens[freeTokenIndex].PlayToken(player);
            return;
        }
        // If a playable token exists but no search result was found, the method returns without
        // moving anything and without ending the turn.
        if (player.Check_FindPlayableToken() == -1)
        {
            GameManager._gameManager.SignalNextTurn();
            return;
        }
    }

    private void OnApplicationFocus(bool hasFocus) {
        // The ID comparison means only the component for the local player's own base reports pause
        // state, so every other Player instance on this device ignores focus changes.
        if (Config.config.gameMode == GameMode.Online && PhotonNetwork.player.ID == (int)myBase) {
            _IsPaused = !hasFocus;
            __CustomePause(_IsPaused);
        }
    }

    private void OnApplicationPause(bool pauseStatus) {
        if (Config.config.gameMode == GameMode.Online && PhotonNetwork.player.ID == (int)myBase)
        {
            _IsPaused = pauseStatus;
            __CustomePause(_IsPaused);
        }
    }

    public void __CustomePause(bool pauseStatus) {
        if (Config.config.gameMode == GameMode.Online && PhotonNetwork.player.ID == (int)myBase) {
            _IsPaused = pauseStatus;
            UpdatePauseUI();
        }
    }

    public void exSwitchClient() {
        if (PhotonNetwork.player.isMasterClient && PhotonNetwork.playerList.Length >= 2) {
            for (int i = 0; i < PhotonNetwork.playerList.Length; i++) {
                if (!(PhotonNetwork.playerList[i].NickName == PhotonNetwork.player.NickName) && !GameManager._gameManager.players[i]._IsPaused) {
                    break;
                }
            }
            return;
        }
    }
    

    public void UpdatePauseUI() {
        // The local Photon player ID is sent, not myBase, and the guard in the callers makes those
        // two values equal.
        NetworkGameManager.networkManager.SendPlayerStatues_Paused(PhotonNetwork.player.ID, _IsPaused);
    }

    /// <summary>
    /// Counts free, unfinished, non-attacked tokens against only the first die that isn't -1. For
    /// example, with DiceValue_1 = -1, DiceValue_2 = 4 and DiceValue_3 = 2, a token with
    /// totalEndPoint 3 is not counted, because die 3 is never tried.
    /// </summary>
    public int NumberOfFreeTorkens() {
        int count = 0;
        for (int i = 1; i <= 4; i++) {
            if (myTokens[i - 1].isFree && !myTokens[i - 1].isFinish && !myTokens[i - 1].isAttack) {
                if (GameManager._gameManager.dice.DiceValue_1 != -1) {
                    if (myTokens[i - 1].totalEndPoint >= GameManager._gameManager.dice.DiceValue_1) {
                        count++;
                    }
                    continue;
                }
                if (GameManager._gameManager.dice.DiceValue_2 != -1) {
                    if (myTokens[i - 1].totalEndPoint >= GameManager._gameManager.dice.DiceValue_2) {
                        count++;
                    }
                    continue;
                }
                if (GameManager._gameManager.dice.DiceValue_3 != -1 && myTokens[i - 1].totalEndPoint >= GameManager._gameManager.dice.DiceValue_3) {
                    count++;
                }
            }
        }
        return count;
    }

    /// <summary>
    /// Returns false as soon as any free, unfinished, non-attacked token can fit any of the three
    /// available dice. Unlike NumberOfFreeTorkens, it tries all three dice, and it ignores tokens
    /// still in base even on a six.
    /// </summary>
    public bool ImpossibleToPlay() {
        for (int i = 1; i <= 4; i++) {
            if (myTokens[i - 1].isFree && !myTokens[i - 1].isFinish && !myTokens[i - 1].isAttack) {
                if (GameManager._gameManager.dice.DiceValue_1 != -1 && myTokens[i - 1].totalEndPoint >= GameManager._gameManager.dice.DiceValue_1) {
                    return false;
                }
                if (GameManager._gameManager.dice.DiceValue_2 != -1 && myTokens[i - 1].totalEndPoint >= GameManager._gameManager.dice.DiceValue_2) {
                    return false;
                }
                if (GameManager._gameManager.dice.DiceValue_3 != -1 && myTokens[i - 1].totalEndPoint >= GameManager._gameManager.dice.DiceValue_3) {
                    return false;
                }
            }
        }
        return true;
    }

    /// <summary>
    /// True when at least one of the first four tokens is neither free nor finished.
    /// </summary>
    public bool Check_existance_PrisonedToken() {
        for (int i = 1; i <= 4; i++) {
            if (!myTokens[i - 1].isFree && !myTokens[i - 1].isFinish) {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Returns the index of a token that fits an available die, or -1. As a side effect it may
    /// choose the active die through SetDiceTurn.
    /// </summary>
    public int DiceSearch_findFreeToken() {
        int result = -1;
        for (int i = 1; i <= 4; i++) {
            if (myTokens[i - 1].isFree && !myTokens[i - 1].isFinish && !myTokens[i - 1].isAttack) {
                if (myTokens[i - 1].totalEndPoint > 0) {
                    // A die 1 match calls SetDiceTurn(1) for any player type, while the die 2 and
                    // die 3 matches call it only when the current-turn player, indexed by
                    // playerTurn - 1, is AI.
                    if (myTokens[i - 1].totalEndPoint >= GameManager._gameManager.dice.DiceValue_1 && GameManager._gameManager.dice.DiceValue_1 != -1) {
                        GameManager._gameManager.SetDiceTurn(1);
                        result = i - 1;
                        break;
                    }
                    if (myTokens[i - 1].totalEndPoint >= GameManager._gameManager.dice.DiceValue_2 && GameManager._gameManager.dice.DiceValue_2 != -1) {
                        if (GameManager._gameManager.players[GameManager._gameManager.playerTurn - 1]._playerType == PlayerType.AI) {
                            GameManager._gameManager.SetDiceTurn(2);
                        }
                        result = i - 1;
                        break;
                    }
                    if (myTokens[i - 1].totalEndPoint >= GameManager._gameManager.dice.DiceValue_3 && GameManager._gameManager.dice.DiceValue_3 != -1) {
                        if (GameManager._gameManager.players[GameManager._gameManager.playerTurn - 1]._playerType == PlayerType.AI) {
                            GameManager._gameManager.SetDiceTurn(3);
                        }
                        result = i - 1;
                        break;
                    }
                    continue;
                }
                // When totalEndPoint isn't positive there is no break, so each matching die
                // overwrites the chosen die and the result, and later tokens can overwrite them
                // again. The last match wins.
                if (myTokens[i - 1].totalEndPoint >= GameManager._gameManager.dice.DiceValue_1 && GameManager._gameManager.dice.DiceValue_1 != -1) {
                    if (GameManager._gameManager.players[GameManager._gameManager.playerTurn - 1]._playerType == PlayerType.AI) {
                        GameManager._gameManager.SetDiceTurn(1);
                    }
                    result = i - 1;
                }
                if (myTokens[i - 1].totalEndPoint >= GameManager._gameManager.dice.DiceValue_2 && GameManager._gameManager.dice.DiceValue_2 != -1) {
                    if (GameManager._gameManager.players[GameManager._gameManager.playerTurn - 1]._playerType == PlayerType.AI) {
                        GameManager._gameManager.SetDiceTurn(2);
                    }
                    result = i - 1;
                }
                if (myTokens[i - 1].totalEndPoint >= GameManager._gameManager.dice.DiceValue_3 && GameManager._gameManager.dice.DiceValue_3 != -1) {
                    if (GameManager._gameManager.players[GameManager._gameManager.playerTurn - 1]._playerType == PlayerType.AI) {
                        GameManager._gameManager.SetDiceTurn(3);
                    }
                    result = i - 1;
                }
            }
        }
        return result;
    }

    /// <summary>
    /// Picks a token without changing dice state. A token with positive totalEndPoint that fits an
    /// available die ends the search at once. A free token whose totalEndPoint isn't positive is
    /// recorded, but a later token can still replace it.
    /// </summary>
    public int Check_FindPlayableToken() {
        int result = -1;
        for (int i = 1; i <= 4; i++) {
            if (myTokens[i - 1].isFree && !myTokens[i - 1].isFinish && !myTokens[i - 1].isAttack) {
                if (myTokens[i - 1].totalEndPoint > 0) {
                    if (GameManager._gameManager.dice.DiceValue_1 != -1 && myTokens[i - 1].totalEndPoint >= GameManager._gameManager.dice.DiceValue_1) {
                        result = i - 1;
                        break;
                    }
                    if (GameManager._gameManager.dice.DiceValue_2 != -1 && myTokens[i - 1].totalEndPoint >= GameManager._gameManager.dice.DiceValue_2) {
                        result = i - 1;
                        break;
                    }
                    if (GameManager._gameManager.dice.DiceValue_3 != -1 && myTokens[i - 1].totalEndPoint >= GameManager._gameManager.dice.DiceValue_3) {
                        result = i - 1;
                        break;
                    }
                    continue;
                }
                result = i - 1;
            }
        }
        return result;
    }

    /// <summary>
    /// It loops over myTokens.Length rather than four, so an empty array returns true.
    /// </summary>
    public bool CheckIfAllTokensFinished() {
        for (int i = 0; i < myTokens.Length; i++) {
            if (myTokens[i].isFinish != true) {
                return false;
            }
        }
        return true;
    }

    private int counter_NumberOfTokensInTheSamePoint;
    public bool Check_MoreThanTheSameTokenInTheSamePosition(int point) {
        // The counter starts at -1, so it ends one below the number of matching tokens. Two tokens
        // on point 12 give 1, which is true; a single token gives 0, which is false. The field
        // keeps the last count after the call.
        counter_NumberOfTokensInTheSamePoint = -1;
        for (int i = 0; i < myTokens.Length; i++) {
            if (myTokens[i].currentPoint == point) {
                counter_NumberOfTokensInTheSamePoint++;
            }
        }
        if (counter_NumberOfTokensInTheSamePoint > 0) {
            return true;
        }
        return false;
    }
}
