// Stands in for the Unity engine: GUI elements, colliders and bodies, particles, sound and art
// placeholders, written from what src/ calls. Colliders are boxes; there is no real physics.
using System.Linq;

namespace UnityEngine
{
	public abstract class GUIElement : Behaviour
	{
		/// <summary>transform.position x and y are fractions of the screen, as in Unity.</summary>
		public abstract Rect GetScreenRect();
		public bool HitTest(Vector2 screenPosition) => GetScreenRect().Contains(screenPosition);
		internal Vector2 origin => new Vector2(transform.position.x * Screen.width, transform.position.y * Screen.height);
	}

	public class GUITexture : GUIElement
	{
		Texture shown;
		public Rect pixelInset;

		public Texture texture
		{
			get => shown;
			set
			{
				if (shown != value) Host.Log(name + " shows " + (value ? value.name : "nothing"));
				shown = value;
			}
		}

		public override Rect GetScreenRect() => new Rect(origin.x + pixelInset.x, origin.y + pixelInset.y, pixelInset.width, pixelInset.height);
	}

	public class GUIText : GUIElement
	{
		string shown = "";
		public Vector2 pixelOffset;
		public int fontSize = 16;

		public string text
		{
			get => shown;
			set
			{
				if (shown != value) Host.Log(name + " reads \"" + value + "\"");
				shown = value;
			}
		}

		public override Rect GetScreenRect() => new Rect(origin.x + pixelOffset.x, origin.y + pixelOffset.y, text.Length * fontSize / 2f, fontSize);
	}

	/// <summary>An axis-aligned box around transform.position + center.</summary>
	public class Collider : Component
	{
		public Vector3 center;
		public Vector3 size = new Vector3(1, 1, 1);

		public Vector3 ClosestPointOnBounds(Vector3 position)
		{
			var c = transform.position + center;
			return new Vector3(System.Math.Clamp(position.x, c.x - size.x / 2, c.x + size.x / 2),
				System.Math.Clamp(position.y, c.y - size.y / 2, c.y + size.y / 2),
				System.Math.Clamp(position.z, c.z - size.z / 2, c.z + size.z / 2));
		}
	}

	public class Rigidbody : Component
	{
		public float mass = 1;
		public Vector3 velocity;

		public Vector3 ClosestPointOnBounds(Vector3 position) => collider.ClosestPointOnBounds(position);

		/// <summary>Pushes away from position, falling off to nothing at radius; upwardsModifier is not modelled.</summary>
		public void AddExplosionForce(float explosionForce, Vector3 explosionPosition, float explosionRadius, float upwardsModifier)
		{
			var away = transform.position - explosionPosition;
			float distance = away.magnitude;
			if (distance == 0 || distance >= explosionRadius) return;
			velocity = velocity + away / distance * (explosionForce * (1 - distance / explosionRadius) / mass);
		}
	}

	public static class Physics
	{
		public static Collider[] OverlapSphere(Vector3 position, float radius) => Host.objects.Where(o => o.activeInHierarchy)
			.SelectMany(o => o.components.OfType<Collider>())
			.Where(c => Vector3.Distance(c.ClosestPointOnBounds(position), position) <= radius).ToArray();
	}

	public class ParticleEmitter : Component
	{
		public bool emit;
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public void Play() => Host.Log(name + " plays " + clip.name);
	}

	/// <summary>A blank placeholder: a name and a length in seconds.</summary>
	public class AudioClip : Object
	{
		public float length;
	}

	/// <summary>A blank placeholder with only a name.</summary>
	public class Texture : Object { }
	public class Texture2D : Texture { }
	public class Material : Object { }
	public struct Color { }
}
