/*
 * Lays out game tokens that share a square so they sit side by side instead of on top of one
 * another, and raises the sprite draw order for the player whose turn it is. MasterOrgnizer is the
 * entry point: it snaps each free, unfinished token back to its square, collects squares where two
 * tokens of one player meet, shifts every token on those squares along x in 0.5 steps, applies
 * token scales and then refreshes sorting orders. Start must run before it, since it captures the
 * shrunken size and the original sorting orders that later calls restore.
 */
using System.Collections.Generic;
using UnityEngine;

public class TokensOrgnizer : MonoBehaviour
{
    /// <summary>
    /// Set in Awake; if several instances exist, the one that wakes last is kept.
    /// </summary>
    public static TokensOrgnizer _manager;
    public Vector3 InititalScale;
    public Vector3 ScaledDownScale;
    public SpriteRenderer[] tokensimages;
    public int[] OriginalLayers;
    float tempcount;
    float tempcount_end;
    List<int> sharedSquares = new List<int>();

    public int similarToken_P1_1 = -1;
    public int similarToken_P1_2 = -1;
    public int similarToken_P1_3 = -1;
    /// <summary>
    /// Step added to the x offset for each further token placed on the same square.
    /// </summary>
    float incrementvalue = 0.5f;
    public float scalevalue = 0.65f;
    bool skip_j_Second, skip_j_Third, skip_j_Fourth;

    public string s_value_array_1, s_value_array_2, s_value_array_3, s_value_array_4;
    string combinedstring = string.Empty;
    float counter_1, counter_2, counter_3, counter_4;
    void Awake()
    {
        _manager = this;
    }
    void Start()
    {
        // The shrunken size comes from player 0's first token only; an initial scale of (1, 1, 1)
        // with scalevalue 0.65 gives (0.65, 0.65, 0.65) for every token. GameManager must already
        // hold its players here.
        ScaledDownScale = new Vector3(GameManager._gameManager.players[0].myTokens[0].InititalScale.x * scalevalue,
        GameManager._gameManager.players[0].myTokens[0].InititalScale.y * scalevalue,
        GameManager._gameManager.players[0].myTokens[0].InititalScale.z * scalevalue);
        // Saves each sprite's starting sortingOrder so sortimages can put it back when that
        // player's turn ends.
        OriginalLayers = new int[tokensimages.Length];
        for (int i = 0; i < tokensimages.Length; i++)
        {
            OriginalLayers[i] = tokensimages[i].sortingOrder;
        }
    }

    // Update is called once per frame
    void Update()
    {

    }

    /// <summary>
    /// tokensimages is laid out four per player: indices 0 to 3 for turn 1, 4 to 7 for turn 2, and
    /// so on, so it needs at least 16 entries.
    /// </summary>
    public void UI_UpdateSortingLayerPositions()
    {
        sortimages(1, 0, 1, 2, 3);
        sortimages(2, 4, 5, 6, 7);
        sortimages(3, 8, 9, 10, 11);
        sortimages(4, 12, 13, 14, 15);
    }
    /// <summary>
    /// The player whose turn it is gets orders 24 to 27, drawing its tokens above the rest; every
    /// other player's four sprites go back to their saved orders.
    /// </summary>
    void sortimages(int playerturn, int id_1, int id_2, int id_3, int id_4)
    {

        if (GameManager._gameManager.playerTurn == playerturn)
        {
            tokensimages[id_1].sortingOrder = 24;
            tokensimages[id_2].sortingOrder = 25;
            tokensimages[id_3].sortingOrder = 26;
            tokensimages[id_4].sortingOrder = 27;
        }
        else
        {
            tokensimages[id_1].sortingOrder = OriginalLayers[id_1];
            tokensimages[id_2].sortingOrder = OriginalLayers[id_2];
            tokensimages[id_3].sortingOrder = OriginalLayers[id_3];
            tokensimages[id_4].sortingOrder = OriginalLayers[id_4];
        }
    }

    public void MasterOrgnizer()
    {
        sharedSquares.Clear();
        for (int i = 0; i < GameManager._gameManager.players.Length; i++)
        {
            for (int j = 0; j < GameManager._gameManager.players[i].myTokens.Length; j++)
            {
                // Puts the token back on its unshifted square first, so offsets from an earlier
                // call never pile up.
                ResetPos(GameManager._gameManager.players[i].myTokens[j]);
                // Only pairs of tokens of the same player are compared. Three tokens on one square
                // give three pairs, so that square is added three times; the second pass then lays
                // it out again the same way, because the counters reset after each entry.
                for (int k = j + 1; k < GameManager._gameManager.players[i].myTokens.Length; k++)
                {
                    if (GameManager._gameManager.players[i].myTokens[j].currentPoint ==
                        GameManager._gameManager.players[i].myTokens[k].currentPoint
                        && GameManager._gameManager.players[i].myTokens[j].isFree
                        && !GameManager._gameManager.players[i].myTokens[j].isFinish)
                    {
                        sharedSquares.Add(SquareOf(i, GameManager._gameManager.players[i].myTokens[j]));
                    }
                }
            }
        }
        // Sorting groups equal squares next to each other and makes the layout order fixed between
        // calls.
        sharedSquares.Sort();
        tempcount = 0;
        tempcount_end = 0;
        for (int j = 0; j < sharedSquares.Count; j++)
        {
            for (int i = 0; i < GameManager._gameManager.players.Length; i++)
            {
                for (int k = 0; k < GameManager._gameManager.players[i].myTokens.Length; k++)
                {
                    if (SquareOf(i, GameManager._gameManager.players[i].myTokens[k]) == sharedSquares[j]
                        && GameManager._gameManager.players[i].myTokens[k].isFree
                        && !GameManager._gameManager.players[i].myTokens[k].isFinish)
                    {
                        // Main track and home stretch keep separate counters, so each kind of
                        // square starts its row at offset 0. For example, three track tokens on
                        // one square land at x + 0, x + 0.5 and x + 1.0.
                        if (GameManager._gameManager.players[i].myTokens[k].totalEndPoint >= 6)
                        {
                            PlaceOnTrack(GameManager._gameManager.players[i].myTokens[k], tempcount);
                            tempcount += incrementvalue;
                        }
                        else
                        {
                            PlaceOnHomeStretch(GameManager._gameManager.players[i].myTokens[k], tempcount_end);
                            tempcount_end += incrementvalue;
                        }
                        GameManager._gameManager.players[i].myTokens[k].ScaledDown = true;
                    }
                    else
                    {
                        GameManager._gameManager.players[i].myTokens[k].ScaledDown = false;
                    }

                }
                // This player's first four tokens then get their scale from the digit rule in
                // ResetInitalScaleToNonOriginalValue.
                ResetInitalScaleToNonOriginalValue(GameManager._gameManager.players[i]);
            }
            tempcount = 0;
            tempcount_end = 0;
        }
        UI_UpdateSortingLayerPositions();
    }




    /// <summary>
    /// Token n is marked shrunk when the digit n appears anywhere in the four joined strings; for
    /// example "13" with the rest empty shrinks tokens 1 and 3 and restores 0 and 2. The player
    /// needs at least four tokens.
    /// </summary>
    public void ResetInitalScaleToNonOriginalValue(Player p)
    {
        combinedstring = s_value_array_1 + s_value_array_2 + s_value_array_3 + s_value_array_4;

        if (combinedstring.Contains("0"))
        {
            p.myTokens[0].ScaledDown = true;
        }
        else
        {
            p.myTokens[0].ScaledDown = false;
        }

        if (combinedstring.Contains("1"))
        {
            p.myTokens[1].ScaledDown = true;
        }
        else
        {
            p.myTokens[1].ScaledDown = false;
        }
        if (combinedstring.Contains("2"))
        {
            p.myTokens[2].ScaledDown = true;
        }
        else
        {
            p.myTokens[2].ScaledDown = false;
        }

        if (combinedstring.Contains("3"))
        {
            p.myTokens[3].ScaledDown = true;
        }
        else
        {
            p.myTokens[3].ScaledDown = false;
        }
        Scaler(p, 0);
        Scaler(p, 1);
        Scaler(p, 2);
        Scaler(p, 3);
    }

    /// <summary>
    /// A shrunk token takes the shared ScaledDownScale; otherwise it returns to its own initial
    /// scale.
    /// </summary>
    public void Scaler(Player p, int id)
    {
        if (p.myTokens[id].ScaledDown)
        {
            p.myTokens[id].transform.localScale = ScaledDownScale;
        }
        else
        {
            p.myTokens[id].transform.localScale = p.myTokens[id].InititalScale;
        }
    }


    /// <summary>
    /// Only a free, unfinished token gets the x offset; any other token is set on the plain square
    /// position. points is indexed by currentPoint, so that index must fall inside the array.
    /// </summary>
    void PlaceOnTrack(Token tok, float offsetX)
    {
        if (tok.isFree && !tok.isFinish)
        {
            tok.transform.position =
                new Vector3(tok.points[tok.currentPoint].position.x + offsetX,
                tok.points[tok.currentPoint].position.y,
                tok.points[tok.currentPoint].position.z);
        }
        else
        {
            tok.transform.position =
                new Vector3(tok.points[tok.currentPoint].position.x,
                tok.points[tok.currentPoint].position.y,
                tok.points[tok.currentPoint].position.z);
        }
    }
    /// <summary>
    /// Same as PlaceOnTrack but reads the home stretch points, pointsEnd, at currentPoint.
    /// </summary>
    void PlaceOnHomeStretch(Token tok, float offsetX)
    {
        if (tok.isFree && !tok.isFinish)
        {
            tok.transform.position =
                new Vector3(tok.pointsEnd[tok.currentPoint].position.x + offsetX,
                tok.pointsEnd[tok.currentPoint].position.y,
                tok.pointsEnd[tok.currentPoint].position.z);
        }
        else
        {
            tok.transform.position =
                new Vector3(tok.pointsEnd[tok.currentPoint].position.x,
                tok.pointsEnd[tok.currentPoint].position.y,
                tok.pointsEnd[tok.currentPoint].position.z);
        }
    }


    /// <summary>
    /// The square a token stands on: its index on the main track, which all players share, or, in
    /// a home stretch, a number past the track for that place of this player's own stretch.
    /// </summary>
    int SquareOf(int player, Token tok)
    {
        if (tok.totalEndPoint >= 6)
        {
            return tok.currentPoint;
        }
        // With 52 track points, 6 home-stretch points, player 2 and currentPoint 3, this gives 52
        // + 12 + 3 = 67, a number no track index or other player's stretch can reach.
        return tok.points.Length + player * tok.pointsEnd.Length + tok.currentPoint;
    }

    /// <summary>
    /// Tokens that are not free, or have finished, are left where they are.
    /// </summary>
    public void ResetPos(Token tok)
    {
        if (tok.isFree && !tok.isFinish)
        {
            if (tok.totalEndPoint >= 6)
            {
                tok.transform.position = new Vector3(tok.points[tok.currentPoint].position.x,
               tok.points[tok.currentPoint].position.y,
               tok.points[tok.currentPoint].position.z);
            }
            else
            {
                tok.transform.position = new Vector3(tok.pointsEnd[tok.currentPoint].position.x,
               tok.pointsEnd[tok.currentPoint].position.y,
               tok.pointsEnd[tok.currentPoint].position.z);
            }
        }
    }
}
