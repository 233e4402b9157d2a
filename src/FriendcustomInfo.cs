/*
 * Keeps a window and a musername string. Opening the window takes the ID from musername and passes
 * it to _Php_DataHandler to fetch that player's data.
 */
using UnityEngine;

public class FriendcustomInfo : MonoBehaviour
{
	public static FriendcustomInfo instance;

	public GameObject window;

	public string musername;

	private void Awake()
	{
		if (instance == null)
		{
			instance = this;
		}
	}

	private void Start()
	{
	}

	private void Update()
	{
	}

	public void _OpenWindow()
	{
		window.gameObject.SetActive(value: true);
		_Php_DataHandler._instance._MaionFunction_Fetch_UserData_TARGETOTHERPLAYER(GetID(musername));
	}

	public string GetID(string name)
	{
		return _func_GetValue(name, "ID:");
	}

	/// <summary>
	/// Returns the text after index, cut before the first '|'. If index is absent, the whole data
	/// comes back. For example, "ID:42|x" gives "42".
	/// </summary>
	private string _func_GetValue(string data, string index)
	{
		if (!data.Contains(index))
		{
			return data;
		}
		string text = data.Substring(data.IndexOf(index) + index.Length);
		if (text.Contains("|"))
		{
			text = text.Remove(text.IndexOf('|'));
		}
		return text;
	}

	public void _Close()
	{
		window.gameObject.SetActive(value: false);
	}
}
