/*
 * Holds another player's display stats, defaulting to level 1, Bronze and a generic name. The
 * first instance to wake becomes the static instance, and later ones leave it unchanged.
 */
using UnityEngine;



public class PlayerInfoTarget : MonoBehaviour
{
    public static PlayerInfoTarget instance;

    public int Level = 1;
    public int Gold;
    public int GamesWon;
    public int GamesLost;
    public int Score;
    public string username = "Other player";
    public string PlayerRank = "Bronze";
    public int Score_League;
    public int CountryCode;

    void Awake()
    {
        if (instance == null)
        {
            instance = this;
        }
    }

}
