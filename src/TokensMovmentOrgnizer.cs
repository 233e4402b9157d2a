/*
 * Lets only one token move at a time. MoveTheToken checks every token's beingmoved flag, and if
 * any is set it retries the same request after 0.4 seconds through MoveTheTokenAfter and returns
 * false. Otherwise it flags the given token and starts MoveToken or MoveTokenToEnd on it.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class TokensMovmentOrgnizer : MonoBehaviour
{
    public Token[] tokens;

    public static TokensMovmentOrgnizer instance;
    void Awake()
    {
        // The first instance to wake becomes the shared instance, and later ones don't replace it.
        if (instance == null)
        {
            instance = this;
        }
    }

    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    public bool MoveTheToken(Token tok, bool normalMovment, int dicenumber)
    {
        for (int a = 0; a < tokens.Length; a++)
        {
            if (tokens[a].beingmoved)
            {
                StartCoroutine(MoveTheTokenAfter(tok, normalMovment, dicenumber, 0.4f));
                return false;
            }
        }

        if (normalMovment)
        {
            tok.beingmoved = true;
            tok.StartCoroutine(tok.MoveToken(dicenumber));
        }
        else
        {
            tok.beingmoved = true;
            tok.StartCoroutine(tok.MoveTokenToEnd(dicenumber));
        }

        return true;
    }

    IEnumerator MoveTheTokenAfter(Token tok, bool normalMovment, int dicenumber, float delayTime)
    {
        yield return new WaitForSeconds(delayTime);
        MoveTheToken(tok, normalMovment, dicenumber);
    }
}
