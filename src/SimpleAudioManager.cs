/*
 * Holds an AudioSource reference plus a GameObject array and a bool array.
 */
using UnityEngine;

public class SimpleAudioManager : MonoBehaviour
{
	public AudioSource _source;
	public GameObject[] objs;
	public bool[] wasactive;
}
