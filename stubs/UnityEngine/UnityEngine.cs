// A plain stand-in for the Unity engine.
global using Vector3 = System.Numerics.Vector3;
global using Quaternion = System.Numerics.Quaternion;
using System.Reflection;

namespace UnityEngine;

public static class NumericsExtensions
{
	extension(Vector3)
	{
		public static Vector3 zero => Vector3.Zero;
		public static Vector3 forward => Vector3.UnitZ;
		public static Vector3 left => -Vector3.UnitX;
		public static Vector3 MoveTowards(Vector3 from, Vector3 to, float step) => Vector3.Distance(from, to) <= step ? to : from + Vector3.Normalize(to - from) * step;
	}

	extension(Quaternion)
	{
		public static Quaternion identity => Quaternion.Identity;
		public static Quaternion LookRotation(Vector3 forward) => forward == Vector3.Zero ? Quaternion.Identity
			: Quaternion.CreateFromRotationMatrix(System.Numerics.Matrix4x4.CreateWorld(Vector3.Zero, -forward, Vector3.UnitY));
	}
}

public class Object
{
	public string name;

	public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Component
	{
		var clones = original.gameObject.components.Select(c => (Component)c.MemberwiseClone());
		return new GameObject(original.name, position, clones) { transform = { rotation = rotation } }.GetComponent<T>();
	}

	/// <summary>
	/// This stub removes the object from the scene at once and accepts only a GameObject. Unity
	/// waits until the end of the frame and also destroys components.
	/// </summary>
	public static void Destroy(Object obj) => GameObject.scene.Remove((GameObject)obj);
}

public class GameObject : Object
{
	public static List<GameObject> scene = [];
	public List<Component> components;
	public Transform transform = new();

	public GameObject(string name, Vector3 position, params IEnumerable<Component> components)
	{
		this.name = name;
		transform.position = position;
		this.components = [.. components];
		this.components.ForEach(c => c.gameObject = this);
		scene.Add(this);
	}

	public ParticleSystem particleSystem => GetComponent<ParticleSystem>();
	public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

	public void SendMessage(string method, object value = null)
	{
		foreach (var c in components)
		{
			c.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(c, value == null ? null : [value]);
		}
	}
}

public class Component : Object
{
	public GameObject gameObject;
	public new string name => gameObject.name;
	public Transform transform => gameObject.transform;
	public AudioSource audio => GetComponent<AudioSource>();
	public Rigidbody rigidbody => GetComponent<Rigidbody>();
	public T GetComponent<T>() => gameObject.GetComponent<T>();
	/// <summary>
	/// This stub searches only the object itself, unlike Unity, which also searches the object's
	/// children.
	/// </summary>
	public T GetComponentInChildren<T>() => GetComponent<T>();
}

public class MonoBehaviour : Component;

public class Transform
{
	public Vector3 position;
	public Quaternion rotation = Quaternion.Identity;

	public void Rotate(Vector3 eulers)
	{
		eulers *= MathF.PI / 180;
		rotation *= Quaternion.CreateFromYawPitchRoll(eulers.Y, eulers.X, eulers.Z);
	}
}

public class Rigidbody : Component
{
	public Vector3 velocity, angularVelocity;
}

public class AudioClip : Object
{
	public float length;
}

// Records what it played.
public class AudioSource : Component
{
	public AudioClip clip;
	public List<string> played = [];
	float end;
	public bool isPlaying => Time.time < end;
	public void Play()
	{
		played.Add(clip?.name);
		end = Time.time + clip?.length ?? 0;
	}
}

public class Animator : Component
{
	public string state;
	public void Play(string stateName) => state = stateName;

	public void StopPlayback()
	{
	}
}

public class ParticleSystem : Component
{
	float? born;
	/// <summary>
	/// This stub is alive for exactly one second after the first call, unlike Unity, which reports
	/// whether the system still has particles.
	/// </summary>
	public bool IsAlive() => Time.time - (born ??= Time.time) < 1;
}

public class Collider : Component
{
	public const float radius = 0.5f;
}

public record Collision(GameObject gameObject);

public record struct Ray(Vector3 origin, Vector3 direction);

public record struct RaycastHit(Collider collider, Vector3 point);

public class Camera : Component
{
	public static Camera main;
	public Camera() => main = this;
	public Ray ScreenPointToRay(Vector3 point) => new(transform.position + point with { Z = 0 }, Vector3.UnitZ);
}

public static class Physics
{
	public static bool Raycast(Ray ray, out RaycastHit hit, float maxDistance)
	{
		hit = (from c in GameObject.scene.SelectMany(g => g.components.OfType<Collider>())
			let along = Vector3.Dot(c.transform.position - ray.origin, ray.direction)
			where along >= 0 && along < maxDistance && Vector3.Distance(ray.origin + ray.direction * along, c.transform.position) < Collider.radius
			orderby along
			select new RaycastHit(c, ray.origin + ray.direction * along)).FirstOrDefault();
		return hit.collider != null;
	}
}

public static class Input
{
	public static int pressed = -1, released = -1;
	public static Vector3 mousePosition;
	public static bool GetMouseButtonDown(int button) => button == pressed;
	public static bool GetMouseButtonUp(int button) => button == released;
}

public static class Time
{
	public static float deltaTime = 0.02f, time;
}

public static class Mathf
{
	public const float Infinity = float.PositiveInfinity;
}

public static class Debug
{
	public static void Log(object message) => Console.WriteLine(message);

	/// <summary>
	/// This stub draws nothing, unlike Unity, which draws the line in the Scene view.
	/// </summary>
	public static void DrawLine(Vector3 start, Vector3 end)
	{
	}
}

public static class Resources
{
	public static Object Load(string path) => new FileInfo($"{AppContext.BaseDirectory}src/Resources/{path}.wav") is { Exists: true } file
		? new AudioClip { name = Path.GetFileName(path), length = (file.Length - 44f) / BitConverter.ToInt32(File.ReadAllBytes(file.FullName), 28) } : null;
}
