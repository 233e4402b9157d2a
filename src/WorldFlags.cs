/*
 * Country picker on a TextMeshPro dropdown that shows the chosen flag and saves the choice to the
 * player's profile. Awake builds the name list, Start fills the dropdown and wires its change
 * event, and both Start and OnEnable select the saved country code, or 0 if none is saved. On the
 * first enable, OnEnable runs before Start, so the selection is applied once before the options
 * exist and again after Start adds them.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class WorldFlags : MonoBehaviour
{
    public Image Flag;
    public TMP_Dropdown CountryList;

    List<string> CountriesNames;
    List<TMP_Dropdown.OptionData> CountryListData;
    Sprite sprite;
    private void Awake()
    {
        CountriesNames = new List<string>(System.Enum.GetNames(typeof(CountriesFlags.CountriesNames)));
        CountryListData = new List<TMP_Dropdown.OptionData>();
    }

    public void Start()
    {
        CountryList.options.Clear();
        CountryList.onValueChanged.AddListener(delegate { OnCountriesListChange(CountryList.value); });

        foreach (string str in CountriesNames)
        {
            CountryListData.Add(new TMP_Dropdown.OptionData(str, CountriesFlags.LoadFlag(str)));
        }
        CountryList.AddOptions(CountryListData);
        if (PlayerInfo._instance.GetCountryCode() != 0)
        {
            OnCountriesListChange(PlayerInfo._instance.GetCountryCode());
        }
        else
        {
            OnCountriesListChange(0);
        }
    }
    private void OnEnable()
    {

        if (PlayerInfo._instance.GetCountryCode() != 0)
        {
            OnCountriesListChange(PlayerInfo._instance.GetCountryCode());
        }
        else
        {
            OnCountriesListChange(0);
        }
    }
    public void OnCountriesListChange(int flagIndex)
    {
        sprite = CountriesFlags.LoadFlag((CountriesFlags.CountriesNames)flagIndex);
        Flag.sprite = sprite;
        // Setting value fires onValueChanged when it changes, which calls this method again with
        // the same index; that second call sets the same value and stops there.
        CountryList.value = flagIndex;

        // The index serves as both the enum value and the list position, so it must be less than
        // the number of country names.
        PlayerInfo._instance.SetCountryCode(flagIndex, CountriesNames[flagIndex]);
    }
}
