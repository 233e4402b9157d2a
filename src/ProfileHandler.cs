/*
 * Holds a text reference for the inspector; enabling runs nothing.
 */
using UnityEngine;
using Facebook;
using UnityEngine.UI;
using TMPro;
public class ProfileHandler : MonoBehaviour {
	

	public TextMeshProUGUI text;
	

	private void OnEnable() {
	}
}
