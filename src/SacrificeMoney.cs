/*
 * Lets the player step a stake level from 1 to 10, maps the level to a gold amount, shows that
 * amount greyed out when the player cannot afford it, and starts matches that cost it. Increment
 * and Decrement clamp the counter and call CheckDecrementValue. CheckDecrementValue stores the
 * amount in DecrementValue and in PlayerInfo.MainGold_GameFinalReward, the value RewardPanel
 * multiplies. __Button__Play checks the lobby, the gold and the loaded player data, then starts
 * the chosen mode. Some online modes check the Photon room two seconds later through Invoke. If
 * the player count fits, they set or deduct money, send it through NetworkGameManager and load the
 * Game scene.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class SacrificeMoney : MonoBehaviour {

    /// <summary>
    /// Stake level, kept between 1 and 10 by Increment and Decrement.
    /// </summary>
    public int counter = 1;

    public TextMeshProUGUI _text;
    public int DecrementValue;

    Color grey;
    // Use this for initialization
    void Start () {

        // White at 30% alpha, used for stakes above the player's gold.
        grey = new Color(1f, 1f, 1f, 0.3f);

        reset();
	}

    /// <summary>
    /// Re-enabling the component drops the stake back to level 1.
    /// </summary>
    private void OnEnable()
    {
        reset();
    }

    public void Increment()
    {
        if (counter < 10)
        {
            counter++;
        }

        // After stepping, counter is at most 10 unless it was set higher through the public field;
        // this clamp brings that case back to 10.
        if (counter >= 10)
        {
            counter = 10;
        }

        CheckDecrementValue();
    }
    public void Decrement()
    {
        if (counter > 1)
        {
            counter--;
        }

        if (counter <= 1)
        {
            counter = 1;
        }

        CheckDecrementValue();

        // CheckDecrementValue has already written the stake to MainGold_GameFinalReward.
        PlayerInfo.MainGold_GameFinalReward = DecrementValue;
    }

    public void CheckDecrementValue()
    {
        // Levels 9 and 10 hit the default case, so DecrementValue keeps its previous amount, for
        // example 500000 when stepped up from 8.
        switch (counter)
        {
            case 1:
                DecrementValue = 500;
                break;
            case 2:
                DecrementValue = 1000;
                break;
            case 3:
                DecrementValue = 5000;
                break;
            case 4:
                DecrementValue = 10000;
                break;
            case 5:
                DecrementValue = 25000;
                break;
            case 6:
                DecrementValue = 100000;
                break;
            case 7:
                DecrementValue = 250000;
                break;
            case 8:
                DecrementValue = 500000;
                break;
            default:
                break;
        }
        PlayerInfo.MainGold_GameFinalReward = DecrementValue;

        if (_text != null)
        {
            _text.text = DecrementValue.ToString();
        }

        ChechkTextColor();
    }

    public void reset()
    {
        counter = 1;
        CheckDecrementValue();
    }

    public void ChechkTextColor()
    {
        if (_text != null)
        {
            // Equal gold counts as affordable, so 500 gold with a 500 stake shows white.
            if (PlayerInfo._instance.Gold >= DecrementValue)
            {
                _text.color = Color.white;
            }
            else
            {
                _text.color = grey;
            }
        }
    }

    public void Play()
    {
        if (PlayerInfo._instance.Gold >= DecrementValue)
        {
            // Unlike the invoke paths, this only deducts the stake and starts nothing.
            PlayerInfo._instance.ReduceMoneyByAmount(DecrementValue);
        }
    }

    public bool CheckIfConritionApplyToNumberOfPlayers(int numberofplayers)
    {
        // Both checks read the live room, so being outside a room always yields false.
        if (PhotonNetwork.inRoom && PhotonNetwork.room.PlayerCount == numberofplayers)
        {
            return true;
        }
        return false;
    }

    public bool CheckIfConritionApplyToNumberOfPlayers_bigorlessthan(int numberofplayers)
    {
        // Accepts counts from numberofplayers up to 4; with 2 this means 2, 3 or 4 players.
        if (PhotonNetwork.inRoom && PhotonNetwork.room.PlayerCount >= numberofplayers && PhotonNetwork.room.PlayerCount <= 4)
        {
            return true;
        }
        return false;
    }

    public void SendReduceMoney()
    {
        NetworkGameManager.networkManager.SendReduceMoney();
    }

    public void SendSetRewardMoneyMoney(int rewardmoney)
    {
        NetworkGameManager.networkManager.SendSetRewardMoneyMoney(rewardmoney);
    }

    /// <summary>
    /// Sends the mode first, then removes the ads, then tells clients to load the Game scene.
    /// </summary>
    public void StartTheGame()
    {
        NetworkGameManager.networkManager.SendGameModeFreeOrTeame();
        ADSManager._ADSManager.DestroyADS();
        NetworkGameManager.networkManager.SendLoadLevel("Game");
    }

    public void invokeCheckPlayerCount_2()
    {
        if (CheckIfConritionApplyToNumberOfPlayers(2))
        {
            // The local player pays the stake here, and the reduction is also sent through
            // NetworkGameManager.
            PlayerInfo._instance.ReduceMoneyByAmount(DecrementValue);
            SendReduceMoney();

            StartTheGame();
        }
    }

    public void invokeCheckPlayerCount_2_TeamUp()
    {
        if (CheckIfConritionApplyToNumberOfPlayers(2))
        {
            // Team and private games use a fixed 10000 reward instead of the stake, and send it
            // through NetworkGameManager.
            PlayerInfo.MainGold_GameFinalReward = 10000;
            SendSetRewardMoneyMoney(10000);

            StartTheGame();
        }
    }

    public void invokeCheckPlayerCount_4_PrivateTable()
    {
        if (CheckIfConritionApplyToNumberOfPlayers_bigorlessthan(2))
        {
            PlayerInfo.MainGold_GameFinalReward = 10000;
            SendSetRewardMoneyMoney(10000);

            StartTheGame();
        }
    }

    public void __Button__Play(int mode)
    {
        // Nothing happens outside the Photon lobby or when gold is below the stake. Each mode then
        // returns early if player data has not been obtained.
        if (PhotonNetwork.insideLobby && PlayerInfo._instance.Gold >= DecrementValue)
        {
            switch (mode)
            {
                case 0: //Offline
                    if (!_Php_DataHandler._instance.check_dataobtainfromdatabase_PlayerData())
                    {
                        return;
                    }

                    Config.config.isLeague = false;
                    KeysHolder.instance.StartButtonGame_OfflineMode();
                    break;
                case 1: //1 Vs 1
                    if (!_Php_DataHandler._instance.check_dataobtainfromdatabase_PlayerData())
                    {
                        return;
                    }

                    Config.config.isLeague = false;
                    if (KeysHolder.instance.StartButtonTheGame_OneVsOne())
                    {
                        // The room is checked once, two seconds later; if exactly two players are
                        // not present by then, the game does not start.
                        Invoke("invokeCheckPlayerCount_2", 2);
                    }
                    break;
                case 2: //1 Vs 1 Teams
                    if (!_Php_DataHandler._instance.check_dataobtainfromdatabase_PlayerData())
                    {
                        return;
                    }

                    Config.config.isLeague = false;
                    Invoke("invokeCheckPlayerCount_2_TeamUp", 2);
                    break;
                case 3: //1 Vs 1 Vs 1 Vs 1
                    if (!_Php_DataHandler._instance.check_dataobtainfromdatabase_PlayerData())
                    {
                        return;
                    }

                    Config.config.isLeague = false;
                    KeysHolder.instance.StartOnlineGameThird_LookForFourPlayers();
                    break;
                case 4: //1 Vs 1 Vs 1 Vs 1 : Private
                    if (!_Php_DataHandler._instance.check_dataobtainfromdatabase_PlayerData())
                    {
                        return;
                    }

                    Config.config.isLeague = false;
                    Invoke("invokeCheckPlayerCount_4_PrivateTable", 2);
                    break;
                case 5: //League
                    if (!_Php_DataHandler._instance.check_dataobtainfromdatabase_PlayerData())
                    {
                        return;
                    }

                    Config.config.isLeague = true;
                    KeysHolder.instance.StartGame_Online_5();
                    break;
                // Any other mode value starts offline play without changing isLeague.
                default:
                    if (!_Php_DataHandler._instance.check_dataobtainfromdatabase_PlayerData())
                    {
                        return;
                    }

                    KeysHolder.instance.StartButtonGame_OfflineMode();
                    break;
            }
        }
    }
}
