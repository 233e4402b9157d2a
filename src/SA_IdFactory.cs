using UnityEngine;
using System;
using System.Linq;

public class SA_IdFactory  {

	private const string PP_ID_KEY = "SA_IdFactory_Key";
	// One generator for every read: new ones made within one clock tick share a seed.
	private static System.Random random = new System.Random();

	public static int NextId {
		get {

			// The first call ever returns 1. Each later call returns the stored value plus one,
			// kept across sessions.
			int id = 1;
			if(PlayerPrefs.HasKey(PP_ID_KEY)) {
				id = PlayerPrefs.GetInt(PP_ID_KEY);
				id++;
			}

			PlayerPrefs.SetInt(PP_ID_KEY, id);
			return id;
		}
	}

	public static string RandomString {
		get {
			const string chars = "ABCDEFGHIJKLMNOPQRSTUVWXYZ0123456789";
			return new string(Enumerable.Repeat(chars, 8)
				.Select(s => s[random.Next(s.Length)]).ToArray());
		}
	}

}
