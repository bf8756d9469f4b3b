using UnityEngine;

public class BloodEffectScript : MonoBehaviour 
{

	public Quaternion InitRotation = Quaternion.LookRotation(new Vector3(0, -90, 0));
	
	// Use this for initialization
	void Start () 
	{
		transform.rotation = Quaternion.LookRotation(Vector3.left);
	}
	
	// Update is called once per frame
	void Update () 
	{
		// Destroys the effect object once all its particles have died.
		if (!gameObject.particleSystem.IsAlive())
		{
			Destroy(gameObject);
		}
	}
}
