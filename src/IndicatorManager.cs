/*
 * Drives the turn indicator for a four-seat board. Each frame it reads the current turn and player
 * list from GameManager, pulses the matching seat image while a human player is up, and keeps
 * exactly one pair of dice indicator objects active. Start records each image's resting scale and
 * local position and derives the raised targets and the half scale from them, so it must run
 * before Update can move anything. The pulse alternates between shrinking back to rest and growing
 * while rising, flipped by a shared half-second timer. Whether the seat image is visible depends
 * on the player type and the dice's AllowedToPlay flag.
 */
using Garvavio;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// This Class Manage the Animation of the Current turn
/// </summary>
public class IndicatorManager : MonoBehaviour
{
    /// <summary>
    /// Seat images, one per turn number: img1 answers to playerTurn 1 through img4 to playerTurn 4.
    /// </summary>
    public Image img1, img2, img3, img4;
    /// <summary>
    /// Seconds since the pulse last changed direction; it goes back to zero each time it reaches
    /// 0.5.
    /// </summary>
    public float tReduction;
    //this vector used for making the animation of the player turn
    Vector3 reducedScale, orginalScale ,OriginalPos1, OriginalPos2, OriginalPos3, OriginalPos4;
    /// <summary>
    /// Raised targets, overwritten in Start with each image's resting position plus 50 on local y,
    /// so values set in the inspector do not survive.
    /// </summary>
    public Vector3 newPos1, newPos2, newPos3, newPos4;
    public bool reduceSize=true;
    /// <summary>
    /// Scale factor for the shrunken phase; 0.5 halves the x and y of img1's starting scale.
    /// </summary>
    float reductionvalue=0.5f;
    /// <summary>
    /// Dice indicator objects per seat; Start hides all of them and Update then shows only the
    /// current seat's pair.
    /// </summary>
    public GameObject dicetransform1, dicetransform2, dicetransform3, dicetransform4;
    public GameObject DHdicetransform1, DHdicetransform2, DHdicetransform3, DHdicetransform4;
    /// <summary>
    /// Lerp rate: each frame moves speed * deltaTime of the remaining distance, which is about 3.3%
    /// per frame with 2 at 60 fps, so roughly 64% of the gap closes during one 0.5 second phase and
    /// the image eases toward its target without landing exactly on it.
    /// </summary>
    public float speed=2;
    void Start()
    {
        orginalScale = img1.rectTransform.localScale;
        // Every seat is driven toward scales derived from img1 whatever its own starting scale;
        // the two-argument constructor leaves z at 0.
        reducedScale = new Vector3(img1.rectTransform.localScale.x* reductionvalue, img1.rectTransform.localScale.y* reductionvalue);
        // Resting positions are captured before anything moves them, and the shrink phase returns
        // each image to its own.
        OriginalPos1 = img1.rectTransform.localPosition;
        OriginalPos2 = img2.rectTransform.localPosition;
        OriginalPos3 = img3.rectTransform.localPosition;
        OriginalPos4 = img4.rectTransform.localPosition; ;
        newPos1 = new Vector3(OriginalPos1.x, OriginalPos1.y + 50, OriginalPos1.z);
        newPos2 = new Vector3(OriginalPos2.x, OriginalPos2.y + 50, OriginalPos2.z);
        newPos3 = new Vector3(OriginalPos3.x, OriginalPos3.y + 50, OriginalPos3.z);
        newPos4 = new Vector3(OriginalPos4.x, OriginalPos4.y + 50, OriginalPos4.z);
        dicetransform1.gameObject.SetActive(false);
        DHdicetransform1.gameObject.SetActive(false);
        dicetransform2.gameObject.SetActive(false);
        DHdicetransform2.gameObject.SetActive(false);
        dicetransform3.gameObject.SetActive(false);
        DHdicetransform3.gameObject.SetActive(false);
        dicetransform4.gameObject.SetActive(false);
        DHdicetransform4.gameObject.SetActive(false);
    }

    // Update is called once per frame
    void Update()
    {
        // playerTurn is 1-based here, indexing players at playerTurn - 1, and the values 1 to 4
        // pick img1 to img4 below.
        if (GameManager._gameManager.players[GameManager._gameManager.playerTurn - 1]._playerType == PlayerType.Human)
        {
            /// using this timer to make the the indication animation for the player turn not to scale up and down forever
            tReduction += Time.deltaTime;
            // A full shrink-and-grow cycle therefore takes one second; any time past 0.5 is
            // dropped by the reset.
            if (tReduction >= 0.5f)
            {
                tReduction = 0;
                reduceSize = !reduceSize;
            }
            // Only the current seat's image is moved; the other seat images stay at whatever scale
            // and position they last reached.
            if (reduceSize)
            {
                // Shrinking phase: toward half scale and back to the resting position.
                if (GameManager._gameManager.playerTurn == 1)
                {
                    img1.rectTransform.localScale = Vector3.Lerp(img1.rectTransform.localScale, reducedScale, speed * Time.deltaTime);
                    img1.rectTransform.localPosition = Vector3.Lerp(img1.rectTransform.localPosition, OriginalPos1, speed * Time.deltaTime);
                }
                else if (GameManager._gameManager.playerTurn == 2)
                {
                    img2.rectTransform.localScale = Vector3.Lerp(img2.rectTransform.localScale, reducedScale , speed * Time.deltaTime);
                    img2.rectTransform.localPosition = Vector3.Lerp(img2.rectTransform.localPosition, OriginalPos2, speed * Time.deltaTime);
                }
                else if (GameManager._gameManager.playerTurn == 3)
                {
                    img3.rectTransform.localScale = Vector3.Lerp(img3.rectTransform.localScale, reducedScale , speed * Time.deltaTime);
                    img3.rectTransform.localPosition = Vector3.Lerp(img3.rectTransform.localPosition, OriginalPos3, speed * Time.deltaTime);
                }
                else if (GameManager._gameManager.playerTurn == 4)
                {
                    img4.rectTransform.localScale = Vector3.Lerp(img4.rectTransform.localScale, reducedScale , speed * Time.deltaTime);
                    img4.rectTransform.localPosition = Vector3.Lerp(img4.rectTransform.localPosition, OriginalPos4, speed * Time.deltaTime);
                }
            }
            else
            {
                // Growing phase: back toward the resting scale while rising toward the point 50
                // units above rest.
                if (GameManager._gameManager.playerTurn == 1)
                {
                    img1.rectTransform.localScale = Vector3.Lerp(img1.rectTransform.localScale, orginalScale , speed * Time.deltaTime);
                    img1.rectTransform.localPosition = Vector3.Lerp(img1.rectTransform.localPosition, newPos1, speed * Time.deltaTime);
                }
                else if (GameManager._gameManager.playerTurn == 2)
                {
                    img2.rectTransform.localScale = Vector3.Lerp(img2.rectTransform.localScale, orginalScale, speed * Time.deltaTime);
                    img2.rectTransform.localPosition = Vector3.Lerp(img2.rectTransform.localPosition, newPos2, speed * Time.deltaTime);
                }
                else if (GameManager._gameManager.playerTurn == 3)
                {
                    img3.rectTransform.localScale = Vector3.Lerp(img3.rectTransform.localScale, orginalScale, speed * Time.deltaTime);
                    img3.rectTransform.localPosition = Vector3.Lerp(img3.rectTransform.localPosition, newPos3, speed * Time.deltaTime);
                }
                else if (GameManager._gameManager.playerTurn == 4)
                {
                    img4.rectTransform.localScale = Vector3.Lerp(img4.rectTransform.localScale, orginalScale, speed * Time.deltaTime);
                    img4.rectTransform.localPosition = Vector3.Lerp(img4.rectTransform.localPosition, newPos4, speed * Time.deltaTime);
                }
            }

            /////// this to determin which player turn and also the allowence to play to give the indication animation for it.
            if (GameManager._gameManager.dice.AllowedToPlay)
            {
                // While the dice report AllowedToPlay, the current seat image is hidden; the pulse
                // above still updates its transform, so the image reappears mid-cycle when the
                // flag clears.
                if (GameManager._gameManager.playerTurn == 1)
                {
                    if( img1.gameObject.activeSelf)
                    img1.gameObject.SetActive(false);
                }
                else if (GameManager._gameManager.playerTurn == 2)
                {
                    if (img2.gameObject.activeSelf)
                        img2.gameObject.SetActive(false);
                }
                else if (GameManager._gameManager.playerTurn == 3)
                {
                    if (img3.gameObject.activeSelf)
                        img3.gameObject.SetActive(false);
                }
                else if (GameManager._gameManager.playerTurn == 4)
                {
                    if (img4.gameObject.activeSelf)
                        img4.gameObject.SetActive(false);
                }
            }
            else
            {
                // Otherwise the current human seat's image is shown; the activeSelf check skips
                // SetActive when the state already matches.
                if (GameManager._gameManager.playerTurn == 1)
                {
                    if (!img1.gameObject.activeSelf)
                        img1.gameObject.SetActive(true);
                }
                else if (GameManager._gameManager.playerTurn == 2)
                {
                    if (!img2.gameObject.activeSelf)
                        img2.gameObject.SetActive(true);
                }
                else if (GameManager._gameManager.playerTurn == 3)
                {
                    if (!img3.gameObject.activeSelf)
                        img3.gameObject.SetActive(true);
                }
                else if (GameManager._gameManager.playerTurn == 4)
                {
                    if (!img4.gameObject.activeSelf)
                        img4.gameObject.SetActive(true);
                }
            }

        }
        else
        {
            // For a non-human current player the seat image is only hidden, never pulsed.
            if (GameManager._gameManager.playerTurn == 1)
            {
                if (img1.gameObject.activeSelf)
                    img1.gameObject.SetActive(false);
            }
            else if (GameManager._gameManager.playerTurn == 2)
            {
                if (img2.gameObject.activeSelf)
                    img2.gameObject.SetActive(false);
            }
            else if (GameManager._gameManager.playerTurn == 3)
            {
                if (img3.gameObject.activeSelf)
                    img3.gameObject.SetActive(false);
            }
            else if (GameManager._gameManager.playerTurn == 4)
            {
                if (img4.gameObject.activeSelf)
                    img4.gameObject.SetActive(false);
            }
        }
      

        //////////////// this to Enable the Indicator dice for the current players.
        if (GameManager._gameManager.playerTurn == 1)
        {
            // Runs every frame for any player type, activating the current seat's dice pair and
            // deactivating the other three, so any outside change to these objects is undone on
            // the next frame.
            dicetransform1.gameObject.SetActive(true);
            DHdicetransform1.gameObject.SetActive(true);
            dicetransform2.gameObject.SetActive(false);
            DHdicetransform2.gameObject.SetActive(false);
            dicetransform3.gameObject.SetActive(false);
            DHdicetransform3.gameObject.SetActive(false); dicetransform4.gameObject.SetActive(false);
            DHdicetransform4.gameObject.SetActive(false);
        }
        else if (GameManager._gameManager.playerTurn == 2)
        {
           
            dicetransform2.gameObject.SetActive(true);
            DHdicetransform2.gameObject.SetActive(true);
            dicetransform1.gameObject.SetActive(false);
            DHdicetransform1.gameObject.SetActive(false);
            dicetransform3.gameObject.SetActive(false);
            DHdicetransform3.gameObject.SetActive(false); 
            dicetransform4.gameObject.SetActive(false);
            DHdicetransform4.gameObject.SetActive(false);

        }
        else if (GameManager._gameManager.playerTurn == 3)
        {
            dicetransform3.gameObject.SetActive(true);
            DHdicetransform3.gameObject.SetActive(true);
            dicetransform1.gameObject.SetActive(false);
            DHdicetransform1.gameObject.SetActive(false);
            dicetransform2.gameObject.SetActive(false);
            DHdicetransform2.gameObject.SetActive(false); dicetransform4.gameObject.SetActive(false);
            DHdicetransform4.gameObject.SetActive(false);
        }
        else if (GameManager._gameManager.playerTurn == 4)
        {
            dicetransform4.gameObject.SetActive(true);
            DHdicetransform4.gameObject.SetActive(true);
            dicetransform1.gameObject.SetActive(false);
            DHdicetransform1.gameObject.SetActive(false);
            dicetransform2.gameObject.SetActive(false);
            DHdicetransform2.gameObject.SetActive(false);
            dicetransform3.gameObject.SetActive(false);
            DHdicetransform3.gameObject.SetActive(false);
        }
    }
}
