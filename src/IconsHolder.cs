/*
 * Shows one icon per player slot based on Config.config._NumberOfPlayers, activating i_1 up to the
 * player count and hiding the rest. It runs once at Start, and Update_Togglers can be called again
 * after the count changes.
 */
using UnityEngine;
using UnityEngine.UI;

public class IconsHolder : MonoBehaviour {
    public GameObject i_1, i_2, i_3, i_4;

    float timer;

    private void Start() {
        Update_Togglers();
    }

    private void Update() {

    }

    /// <summary>
    /// Each branch sets all four icons, so the result never depends on what was active before. For
    /// example, OneVsOneVsOne turns on i_1 to i_3 and turns off i_4, and a value matching none of
    /// the four cases leaves every icon unchanged.
    /// </summary>
    public void Update_Togglers() {
        if (Config.config._NumberOfPlayers == NumberOfPlayers.One) {

            i_1.gameObject.SetActive(true);
            i_2.gameObject.SetActive(false);

            i_3.gameObject.SetActive(false);
            i_4.gameObject.SetActive(false);

        }

        if (Config.config._NumberOfPlayers == NumberOfPlayers.OneVsOne) {

            i_1.gameObject.SetActive(true);
            i_2.gameObject.SetActive(true);
            i_3.gameObject.SetActive(false);
            i_4.gameObject.SetActive(false);

        }

        if (Config.config._NumberOfPlayers == NumberOfPlayers.OneVsOneVsOne) {
            i_1.gameObject.SetActive(true);
            i_2.gameObject.SetActive(true);
            i_3.gameObject.SetActive(true);
            i_4.gameObject.SetActive(false);

        }
        if (Config.config._NumberOfPlayers == NumberOfPlayers.OneVsOneVsOneVsOne) {
            i_1.gameObject.SetActive(true);
            i_2.gameObject.SetActive(true);
            i_3.gameObject.SetActive(true);
            i_4.gameObject.SetActive(true);

        }
    }

}
