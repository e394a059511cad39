/*
 * Flips the attached Light's range between 25 and 0 about once per second, using a per-frame
 * countdown timer.
 */
using UnityEngine;

public class BlinkLight: MonoBehaviour 
{
	private Light light;
	private float range;

	private float TimerDown = 1f;

	void Start ()
	{
		light = GetComponent<Light> ();
	}

	void Update() 
	{
		range = light.range;

		if (TimerDown > 0) 
		{
			TimerDown -= Time.deltaTime;
		}
		if (TimerDown < 0) 
		{
			TimerDown = 0;
		}
			
		if (TimerDown == 0) 
		{
			// Any range other than exactly 25 or 0 is never changed.
			if (range == 25)
			{
				light.range = 0f;
			}
			if (range == 0)
			{
				light.range = 25;
			}
			TimerDown = 1f;
		}
	}
}
