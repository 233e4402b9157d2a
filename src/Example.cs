/*
 * Fills a dropdown with one option per country enum name, each with its flag sprite, and shows the
 * chosen flag on a UI image and as the main texture of a skinned 3D mesh.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Example : MonoBehaviour
{
	public Image Flag;
	public SkinnedMeshRenderer _3DFlag;
	public Dropdown CountryList;

	public void Start()
	{
		CountryList.options.Clear();

		CountryList.onValueChanged.AddListener(delegate { OnCountriesListChange(CountryList.value); });

		List<string> CountriesNames = new List<string>(System.Enum.GetNames(typeof(CountriesFlags.CountriesNames)));
		List<Dropdown.OptionData> CountryListData = new List<Dropdown.OptionData>();

		foreach (string str in CountriesNames)
		{
			CountryListData.Add(new Dropdown.OptionData(str, CountriesFlags.LoadFlag(str)));
		}
		CountryList.AddOptions(CountryListData);
		// Shows the first option's flag at start, because clearing and refilling the options does
		// not go through the listener.
		OnCountriesListChange(0);
	}

	public void OnCountriesListChange(int flagIndex)
	{
		// The dropdown index is cast straight to the enum, so option i maps to enum value i only
		// while the values run 0, 1, 2 without gaps.
		Sprite sprit = CountriesFlags.LoadFlag((CountriesFlags.CountriesNames)flagIndex);
		
		Flag.sprite = sprit;

		_3DFlag.material.mainTexture = sprit.texture;
	}
}
