/*
 * Runs a timed tween as a coroutine. At each end of frame it passes the elapsed fraction of
 * totalTime to transition, then passes exactly 1 and runs callback.
 */
using UnityEngine;
using System.Collections;
using System;

public class TransitionHelper : MonoBehaviour {

	public static IEnumerator Transition(float totalTime, Action<float> transition, Action callback = null)
	{
		float startTime = Time.time;
		float endTime = startTime + totalTime;
		if(totalTime > 0)
		{
			while(Time.time <= endTime)
			{
				// With totalTime 2, half a second after the start this passes 0.25.
				float percentage = (Time.time - startTime) / totalTime;
				transition(percentage);
				yield return new WaitForEndOfFrame();
			}
		}
		transition(1);
		if(callback != null)
		{
			callback();
		}
	}
}
