/*
 * Records the head's starting pose. When the object named BearBat strikes it, it spawns blood and
 * plays the next of six splat clips in turn. Every FlinchDelay frames it stops the rigidbody and
 * eases the head back toward that starting pose.
 */
using UnityEngine;

public class BearHeadObj : MonoBehaviour 
{
	public float FlinchDelay;
	public float Speed;
	public float FlinchDistance = 20.0f;
	public float Timer;
	public Vector3 StartHeadPos;
	public Quaternion StartHeadRot;
	
	public Vector3 Direction;
	public ParticleSystem BloodEffect;
	
	public AudioClip[] list;
	public int ClipIterator;
	
	// Use this for initialization
	void Start () 
	{
		StartHeadPos = transform.position;
		StartHeadRot = transform.rotation;
		list = new AudioClip[]
		{
			(AudioClip)Resources.Load("Audio/sfx_Splat1"),
			(AudioClip)Resources.Load("Audio/sfx_Splat2"),
			(AudioClip)Resources.Load("Audio/sfx_Splat3") ,
			(AudioClip)Resources.Load("Audio/SFX_splatter") ,
			(AudioClip)Resources.Load("Audio/SFX_splatter2"),
			(AudioClip)Resources.Load("Audio/sfx_swordhead"),
			
		};
	}
	

	
	void OnCollisionEnter(Collision col)
	{
		if (col.gameObject.name == "BearBat")
		{
			Debug.Log("Init BloodEffect");
			Instantiate(BloodEffect, col.gameObject.transform.position, Quaternion.identity);
			
			audio.clip = list[ClipIterator];
			audio.Play();
			// The index wraps after 5, the last of the six clips: 4 plays and becomes 5, then 5
			// plays and becomes 0.
			if (ClipIterator >= 5)
			{
				ClipIterator = 0;
			}
			else
			{
				ClipIterator += 1;
			}
		}
	}
	
	// Update is called once per frame
	void Update () 
	{
		// Timer counts frames, not seconds: with FlinchDelay 3, the return step runs on every
		// third frame.
		Timer += 1;
		if (Timer >= FlinchDelay)
		{
			rigidbody.velocity = Vector3.zero;
			rigidbody.angularVelocity = Vector3.zero;
			
			if (StartHeadPos != transform.position)
			{
				// MoveTowards never overshoots, so each step moves the head at most Speed times
				// deltaTime toward the start.
				transform.position = Vector3.MoveTowards(transform.position, StartHeadPos, Speed * Time.deltaTime);
			}
			
			if (StartHeadRot != transform.rotation)
			{
				transform.rotation = Quaternion.Slerp(transform.rotation, StartHeadRot, Time.deltaTime);
			}
			
			Timer = 0;
		}
	}
}
