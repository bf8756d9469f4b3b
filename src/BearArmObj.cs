/*
 * Spins the arm about its local forward axis by Speed times Direction degrees each frame and loops
 * its audio; while Paused, it holds a fixed rotation instead.
 */
using UnityEngine;

public class BearArmObj : MonoBehaviour 
{
	public float Speed;
	public float Direction;
	public bool Paused;
	
	void Start()
	{
		Speed = 2.0f;
		Direction = 1;
		Paused = false;
	}
	
	// Update is called once per frame
	void Update () 
	{
		if (Paused)
		{
			this.transform.rotation = Quaternion.LookRotation(Vector3.zero);
			return;
		}
		
		transform.Rotate(Vector3.forward * Direction * Speed);
		if (!audio.isPlaying)
		{
			audio.Play();
		}
	}
}
