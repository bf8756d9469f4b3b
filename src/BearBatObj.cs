/*
 * Sets the arm's swing direction from the bat's collisions. Hitting the object named BearHead
 * plays a sound, spawns blood and sets Direction to 1. Touching the rest spot sets it to -1. Every
 * collision copies the current Direction to the arm.
 */
using UnityEngine;

public class BearBatObj : MonoBehaviour {

	public ParticleSystem BloodEffect;
	public BearArmObj m_oBearArm;
	public BearHeadObj m_oBearHead;
	public GameObject m_oRestSpot;
	public float Direction;
	
	// Use this for initialization
	void Start () 
	{
		Direction = -1.0f;
	}
	
	// Update is called once per frame
	void Update () 
	{
	}
	
	void OnCollisionEnter(Collision col)
    {
		if (col.gameObject.name == "BearHead")
		{
			audio.Play();
        	
			Instantiate(BloodEffect, col.gameObject.transform.position, Quaternion.identity);
			Direction = 1.0f;
		}
		else if (col.gameObject == m_oRestSpot)
		{
			Direction = -1.0f;
		}
	
		m_oBearArm.Direction = Direction;
	}
}
