using UnityEngine;

public class AnimateMoveScript : MonoBehaviour
{
	
	public Animator m_oAnimator;
	public AudioClip[] list;
	
	// Use this for initialization
	void Start () 
	{
		
	}
	void Awake()
	{
		GetComponent<Animator>().Play("Idle");
		list = new AudioClip[]
		{
			(AudioClip)Resources.Load("Audio/sfx_baseball_swoosh01")
		};
	}
	// Update is called once per frame
	void Update () 
	{
		if (!audio.isPlaying)
		{
			audio.clip = list[0];
			audio.Play();
		}
	}
	
	void OnAnimatorMove()
	{
	}
}
