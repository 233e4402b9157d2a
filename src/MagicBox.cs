/*
 * Places a special box on a random board point at the start of non-Classic games and carries out
 * its effects on the current or next player. Effects go through GameManager's turn number (1 to 4)
 * and players array, and the forced-dice effect is also sent over the network. The fire effect
 * replays one particle system at random points over several seconds.
 */
using UnityEngine;


public class MagicBox : MonoBehaviour
{
    public Transform[] points;
    public Transform[] points_SmallBoard;

    public int currentPos;
    public ParticleSystem[] points_part_Fire;
    GameObject[] allToken;
    // Start is called before the first frame update
    void Start()
    {
        allToken = GameObject.FindGameObjectsWithTag("Token");

        if (Config.config._SpecialGameType == SpecialGameType.Classic)
        {
            return;
        }
        GeneratePosition();
      }
    // Update is called once per frame
    void Update()
    {
    
   }

    public void GeneratePosition()
    {
        int i = 0;
        // Random.Range with ints excludes the upper bound, so i is always a valid index into
        // points; currentPos keeps the chosen index.
        i = Random.Range(0, points.Length);

         gameObject.transform.position = points[i].position;
        currentPos = i;

    }
    public void Excute_Fire()
    {
        int i = 0;
        i = Random.Range(0, points.Length);


        points_part_Fire[0].transform.position = points[i].position;
        points_part_Fire[0].Stop();

        points_part_Fire[0].Play();

        // Invoke calls Fire2 by name six more times, one second apart, moving the same particle
        // system each time.
        Invoke("Fire2", 1f);
        Invoke("Fire2", 2f);
        Invoke("Fire2", 3f);
        Invoke("Fire2", 4f);
        Invoke("Fire2", 5f);
        Invoke("Fire2", 6f);
    }
    void Fire2()
    {
        int i = 0;
        i = Random.Range(0, points.Length);

        points_part_Fire[0].transform.position = points[i].position;
        points_part_Fire[0].Stop();
        points_part_Fire[0].Play();
    }
    public void Excute_Force_1_1() {

        // Turns wrap from 4 to 1: with playerTurn 4, nextPlayer becomes 5 and then 1, which marks
        // players[0].
        int nextPlayer = GameManager._gameManager.playerTurn +1;
        if (nextPlayer > 4 )
        {
            nextPlayer = 1;


        }
      
        Debug.Log("Force Called");

        GameManager._gameManager.players[nextPlayer-1].markedbyspecialbox = true;

        NetworkGameManager.networkManager._SendSpecialBoxForcedDice(nextPlayer);

    }
    public void Excute_DoubleSpeed() {
        // The current player's tokens walk twice as fast until his turn ends.
        GameManager._gameManager.GeneralMovmentSpeedForTokens = GameManager._gameManager.GeneralMovmentSpeedForTokens / 2;
    }
    public void Excute_Escape() {
        // Resets only the first token of the current player that is neither free nor finished,
        // then stops.
        for (int i = 1; i <= 4 ; i ++)
        {
            if (GameManager._gameManager.players[GameManager._gameManager.playerTurn-1].myTokens[i - 1].isFree == false && GameManager._gameManager.players[GameManager._gameManager.playerTurn-1].myTokens[i - 1].isFinish == false)

            {
                GameManager._gameManager.players[GameManager._gameManager.playerTurn - 1].myTokens[i - 1].FreeTheTokenAndPutItOnStartToken();
                return;
            }
        }
    }

    /// <summary>
    /// Uses the same test as Excute_Escape, so it reports whether that call would reset a token.
    /// </summary>
    public bool _CheckIfCanEscape() {
        for (int i = 1; i <= 4; i++)
        {
            if (GameManager._gameManager.players[GameManager._gameManager.playerTurn - 1].myTokens[i - 1].isFree == false && GameManager._gameManager.players[GameManager._gameManager.playerTurn - 1].myTokens[i - 1].isFinish == false)

            {
                return true;
            }
        }
        return false;

    }

}
