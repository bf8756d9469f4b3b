/*
 * Drives the swing from the left mouse button. Pressing casts a ray from the cursor, and if it
 * hits the collider named BearArm, the arm is paused and HoldPose plays. Releasing unpauses the
 * arm and plays FullHit and the swoosh clip.
 */
using UnityEngine;

public class BearController : MonoBehaviour 
{
	
	public BearBatObj m_oBearBat;
	public BearArmObj m_oBearArm;
	public BearHeadObj m_oBearHead;
	public AudioClip[] list;
	
	void Start()
	{
		// Filled in Start, and the release branch of Update reads list[0], its only clip.
		list = new AudioClip[]
		{
			(AudioClip)Resources.Load("Audio/sfx_baseball_swoosh01")
		};
	}
	
	// Use this for initialization
	void Awake () 
	{
		
	}
	
	void Update()
	{
		if (Input.GetMouseButtonDown(0) == true)
		{
			CastRayToBat();
			// This runs after every press, whether or not the ray hit the arm.
			GetComponentInChildren<Animator>().StopPlayback();
		}
		else if (Input.GetMouseButtonUp(0) == true)
		{
			// A release unpauses the arm even when the press missed it.
			m_oBearArm.Paused = false;
			GetComponentInChildren<Animator>().Play("FullHit");
			audio.clip = list[0];
			audio.Play();
		}
	}
	
	void CastRayToBat()
	{
		RaycastHit tHit;
		
		Ray tRay = Camera.main.ScreenPointToRay(Input.mousePosition);
		
		if (Physics.Raycast(tRay, out tHit, Mathf.Infinity))
		{
			if (tHit.collider.name == "BearArm")
			{
				m_oBearArm.Paused = true;
				GetComponentInChildren<Animator>().Play("HoldPose");
				Debug.Log("Arm collision");
			}
			
			Debug.DrawLine(tRay.origin, tHit.point);
		}
	}
}
