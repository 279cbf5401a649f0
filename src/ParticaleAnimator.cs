/*
 * Advances the attached particle system each frame by real elapsed time, so its playback does not
 * follow Time.timeScale.
 */
using UnityEngine;

public class ParticaleAnimator : MonoBehaviour
{
	private double lastTime;
	private ParticleSystem particle;
	
	void Awake ()
	{
		particle = GetComponent<ParticleSystem>();
	}
	
	void Start ()
	{
			lastTime = Time.realtimeSinceStartup;
	}
	
	void Update ()
	{
		float deltaTime = Time.realtimeSinceStartup - (float)lastTime;
		particle.Simulate (deltaTime, true, false);
		lastTime = Time.realtimeSinceStartup;
	}
}
