/*
 * Spins the object about its up axis at 100 degrees a second and shrinks its scale toward zero,
 * then deactivates it after two seconds. ResetSize reactivates it at its starting scale and
 * restarts the clock.
 */
using UnityEngine;

public class cusomauorotate : MonoBehaviour {

	Vector3 vInitial;
	Vector3 vFinal;
	float timer;
	
	public float xSpeed = 5.0f;
	public float ySpeed = 50.0f;
	public float zSpeed = 50.0f;
	public float lerpspeed = 3f;

	// Use this for initialization
	void Start () 
	{
		vInitial = this.gameObject.transform.localScale;
		vFinal = new Vector3 (0f, 0f, 0f);

	}
	
	// Update is called once per frame
	void Update () 
	{
		transform.Rotate(Vector3.up , 100 * Time.deltaTime);

		// Each frame removes a fixed share of the remaining scale, so it shrinks fast at first and
		// never quite reaches zero.
		this.gameObject.transform.localScale = Vector3.Lerp (this.gameObject.transform.localScale, vFinal, lerpspeed * Time.deltaTime);

		timer += Time.deltaTime;

		if (timer > 2f) 
		{
			this.gameObject.SetActive (false);

		}
	}

	public void ResetSize()
	{
		this.gameObject.SetActive (true);
		timer = 0;
		this.gameObject.transform.localScale = vInitial;
	}
}
