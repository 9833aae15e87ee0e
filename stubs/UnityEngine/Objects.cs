/*
 * Stands in for the Unity engine: game objects, their components and the assets they hold.
 */
using System.Collections.Generic;

namespace UnityEngine
{
	public class Object
	{
		string objectName;

		public virtual string name { get { return objectName; } set { objectName = value; } }

		// Clones the object that holds original, with its components, into the scene at position.
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			// The rotation argument is ignored here, unlike Unity, which gives the clone that
			// rotation.
			Component component = original as Component;
			GameObject source = component != null ? component.gameObject : (GameObject)original;
			GameObject clone = source.Clone();
			clone.transform.position = position;
			Engine.Add(clone);
			Engine.Tell("spawn " + clone.name + " at " + Engine.Format(position.x));
			if (component == null) return clone;
			return clone.components[source.components.IndexOf(component)];
		}

		/// <summary>
		/// Only a GameObject is removed, and it is removed at once. Destroying a component does
		/// nothing here, whereas Unity removes it, and Unity destroys objects at the end of the
		/// frame.
		/// </summary>
		public static void Destroy(Object target)
		{
			GameObject gameObject = target as GameObject;
			if (gameObject == null) return;
			Engine.Remove(gameObject);
			Engine.Tell("destroy " + gameObject.name);
		}
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();

		public GameObject(string name)
		{
			this.name = name;
			AddComponent<Transform>();
			Engine.Add(this);
		}

		GameObject() { }

		public Transform transform { get { return GetComponent<Transform>(); } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }

		public T GetComponent<T>() where T : Component
		{
			foreach (Component component in components) if (component is T) return (T)component;
			return null;
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T();
			component.gameObject = this;
			components.Add(component);
			return component;
		}

		internal GameObject Clone()
		{
			GameObject clone = new GameObject();
			clone.name = name;
			foreach (Component component in components) clone.components.Add(component.CloneFor(clone));
			return clone;
		}
	}

	public class Component : Object
	{
		// Scripts run in the order their components were created.
		internal long created = Engine.created++;

		public GameObject gameObject { get; internal set; }

		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public Transform transform { get { return gameObject.transform; } }
		public Renderer renderer { get { return gameObject.renderer; } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }

		public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }

		internal virtual Component CloneFor(GameObject owner)
		{
			Component clone = (Component)MemberwiseClone();
			clone.gameObject = owner;
			clone.created = Engine.created++;
			return clone;
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;
	}

	public class Transform : Component
	{
		public Vector3 position;
		public Vector3 eulerAngles;
		public Vector3 localScale = new Vector3(1f, 1f, 1f);

		// Objects have no parents here, so local and world positions are one.
		public Vector3 localPosition { get { return position; } set { position = value; } }
	}

	public class Material : Object
	{
		public Color color = new Color(1f, 1f, 1f);
		public Texture mainTexture;
		public Vector2 mainTextureOffset;

		public Material(string name) { this.name = name; }

		/// <summary>
		/// The property name is ignored and the main texture offset is always set, unlike Unity,
		/// which sets the named texture's offset.
		/// </summary>
		public void SetTextureOffset(string propertyName, Vector2 offset) { mainTextureOffset = offset; }

		internal Material Copy() { return (Material)MemberwiseClone(); }
	}

	public class Texture : Object
	{
		public Texture(string name) { this.name = name; }
	}

	public class TextAsset : Object
	{
		public TextAsset(string text) { this.text = text; }

		public string text { get; private set; }
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		Material current;

		// A plain white material until another is set; each renderer keeps its own copy.
		public Material material
		{
			get { return current ?? (current = new Material(name)); }
			set { current = value == null ? null : value.Copy(); }
		}

		internal override Component CloneFor(GameObject owner)
		{
			Renderer clone = (Renderer)base.CloneFor(owner);
			if (current != null) clone.current = current.Copy();
			return clone;
		}
	}

	public class TextMesh : Component
	{
		public string text = "";
		public Color color = new Color(1f, 1f, 1f);
	}

	public class Collider : Component
	{
		public bool enabled = true;
	}

	public class BoxCollider : Collider
	{
	}

	public class Rigidbody : Component
	{
		public Vector3 position { get { return transform.position; } set { transform.position = value; } }

		public void MovePosition(Vector3 target) { transform.position = target; }
	}

	public class Camera : Behaviour
	{
		public Rect rect = new Rect(0f, 0f, 1f, 1f);

		public static Camera main { get { return Engine.Find<Camera>(); } }

		/// <summary>
		/// Returns an empty ray whatever the position, unlike Unity, which casts the ray from the
		/// camera through that screen point.
		/// </summary>
		public Ray ScreenPointToRay(Vector3 position) { return new Ray(); }
	}

	public class Projector : Behaviour
	{
	}

	public class ParticleSystem : Component
	{
		public bool enableEmission = true;
	}

	public class Animation : Behaviour
	{
		public string clip;

		public void CrossFade(string animation, float fadeLength) { clip = animation; }
	}

	public class AudioSource : Behaviour
	{
		float level = 1f;
		public float pitch = 1f;
		public bool isPlaying;

		// Volume stays within 0 and 1.
		public float volume { get { return level; } set { level = Mathf.Clamp(value, 0f, 1f); } }

		public void Play()
		{
			isPlaying = true;
			Engine.Tell("sound " + name);
		}

		public void Pause() { isPlaying = false; }
		public void Stop() { isPlaying = false; }
	}

	public class AudioListener : Behaviour
	{
		public static float volume = 1f;
	}
}
