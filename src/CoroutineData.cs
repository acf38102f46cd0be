/*
 * Keeps a start time and a remaining duration, subtracting the time elapsed since startTime when
 * recalculated.
 */
using UnityEngine;

public class CoroutineData 
{
	public float startTime;
	public float duration;
	
	public CoroutineData      ()                { startTime = 0.0f; duration = 0.0f; }

	public void calcuateNewDuration()
	{
		duration -= Time.time - startTime;
	}
}
