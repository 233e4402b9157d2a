/*
 * Exposes Unity's built-in Shadow under the Gamestrap UI menu, with no changes.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Gamestrap
{
	[AddComponentMenu("UI/Gamestrap UI/Shadow")]
	public class ShadowEffect : Shadow
	{

	}
}
