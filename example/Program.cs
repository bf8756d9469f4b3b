// Plays Unity's part: builds the scene and runs its frames.
using UnityEngine;

public static class Program
{
	static HashSet<GameObject> started = [];
	static GameObject arm, bat, head, rest, touching;

	public static void Build()
	{
		// The BloodEffect object is built before the scene is cleared, so it stays out of the
		// scene list and never gets Awake, Start or Update. Its ParticleSystem is still handed to
		// the head and the bat.
		var blood = new ParticleSystem();
		new GameObject("BloodEffect", default, blood, new BloodEffectScript());
		// Clearing here also drops everything from an earlier Build, because tests call Build once
		// per test.
		GameObject.scene.Clear();
		Time.time = 0;
		// -1 matches no button number, so no mouse press or release is reported until a caller
		// sets one.
		Input.pressed = Input.released = -1;
		var armScript = new BearArmObj();
		new GameObject("Camera", default, new Camera());
		arm = new GameObject("BearArm", default, new Collider(), new AudioSource { clip = (AudioClip)Resources.Load("Audio/sfx_baseball_swoosh01") }, armScript);
		head = new GameObject("BearHead", new(1, 1.73f, 0), new Collider(), new Rigidbody(), new AudioSource(), new BearHeadObj { Speed = 1, FlinchDelay = 10, BloodEffect = blood });
		rest = new GameObject("RestSpot", new(-1, 1.73f, 0), new Collider());
		bat = new GameObject("BearBat", default, new Collider(), new AudioSource(), new BearBatObj { BloodEffect = blood, m_oBearArm = armScript, m_oRestSpot = rest });
		new GameObject("Bear", default, new Animator(), new AudioSource(), new BearController { m_oBearArm = armScript });
		new GameObject("Model", default, new Animator(), new AudioSource(), new AnimateMoveScript());
	}

	public static void Frame()
	{
		// HashSet.Add is true only the first time it sees an object, so only objects not yet
		// started are picked. ToList runs it once, before any message goes out.
		var fresh = GameObject.scene.Where(started.Add).ToList();
		// Every new object gets Awake before any new object gets Start.
		fresh.ForEach(obj => obj.SendMessage("Awake"));
		fresh.ForEach(obj => obj.SendMessage("Start"));
		// The scene is copied first, so objects created or destroyed during Update do not disturb
		// the loop.
		GameObject.scene.ToList().ForEach(obj => obj.SendMessage("Update"));
		// The bat sits 2 units out along the arm's rotated Y axis. With no rotation it is at
		// (0,2,0), about 1.04 from the head at (1,1.73,0), which is outside the 0.5 radius.
		bat.transform.position = Vector3.Transform(new Vector3(0, 2, 0), arm.transform.rotation);
		var other = new[] { head, rest }.FirstOrDefault(obj => Vector3.Distance(bat.transform.position, obj.transform.position) < Collider.radius);
		// Comparing with the previous frame's contact reports each touch once, on entry, and not
		// on every frame it lasts.
		if (other != null && other != touching)
		{
			Debug.Log($"BearBat collides with {other.name}");
			bat.SendMessage("OnCollisionEnter", new Collision(other));
			other.SendMessage("OnCollisionEnter", new Collision(bat));
		}
		touching = other;
		Time.time += Time.deltaTime;
	}

	// Holds the arm from 2 s to 3 s.
	public static void Main()
	{
		Build();
		for (int frame = 0; frame < 250; frame++)
		{
			// Each frame advances time by 0.02 s, so frame 100 is at 2 s and frame 150 is at 3 s.
			Input.pressed = frame == 100 ? 0 : -1;
			Input.released = frame == 150 ? 0 : -1;
			Frame();
		}
	}
}
