// Stand-in for the Unity engine: the objects of the one scene, their activity, components and messages.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public sealed class GameObject : Object
	{
		/// <summary>
		/// Any string can be set here, where Unity throws when a tag the project does not define is
		/// set.
		/// </summary>
		public string tag = "Untagged";
		bool active = true;
		internal readonly List<Component> components = new List<Component>();
		readonly Transform own = new Transform();

		public GameObject(string name)
		{
			this.name = name;
			own.go = this;
			components.Add(own);
			Host.objects.Add(this);
		}

		public Transform transform { get { return own; } }
		public GameObject gameObject { get { return this; } }
		public bool activeSelf { get { return active; } }
		public bool activeInHierarchy { get { return active && !destroyed && (own.parent == null || own.parent.gameObject.activeInHierarchy); } }

		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public Animation animation { get { return GetComponent<Animation>(); } }
		public Camera camera { get { return GetComponent<Camera>(); } }
		public Collider collider { get { return GetComponent<Collider>(); } }

		/// <summary>A child of an inactive parent is inactive too.</summary>
		public void SetActive(bool value)
		{
			ChangeTree(delegate { active = value; });
		}

		/// <summary>Runs a change and then sends OnEnable or OnDisable to every object of this tree whose activity it turned.</summary>
		internal void ChangeTree(Action change)
		{
			List<GameObject> tree = Tree();
			List<bool> before = tree.ConvertAll(g => g.activeInHierarchy);
			change();
			for (int i = 0; i < tree.Count; i++)
				if (before[i] != tree[i].activeInHierarchy) tree[i].Turned(!before[i]);
		}

		void Turned(bool nowActive)
		{
			foreach (Component c in components.ToArray())
			{
				MonoBehaviour mb = c as MonoBehaviour;
				if (mb == null) continue;
				if (nowActive) mb.Wake();
				else
				{
					if (mb.enabled) mb.Call("OnDisable");
					mb.StopAll();
				}
			}
		}

		internal void Awaken()
		{
			foreach (GameObject g in Tree())
				if (g.activeInHierarchy) g.Turned(true);
		}

		/// <summary>This object, then its children depth first, in hierarchy order.</summary>
		internal List<GameObject> Tree()
		{
			List<GameObject> tree = new List<GameObject> { this };
			foreach (Transform child in own.children) tree.AddRange(child.gameObject.Tree());
			return tree;
		}

		internal GameObject Copy(Transform parent)
		{
			GameObject g = new GameObject(parent == null ? name + "(Clone)" : name);
			g.tag = tag;
			g.active = active;
			g.own.localPosition = own.localPosition;
			g.own.localRotation = own.localRotation;
			g.own.localScale = own.localScale;
			g.own.Attach(parent);
			foreach (Component c in components)
				if (c != own) g.components.Add(c.CloneInto(g));
			foreach (Transform child in own.children.ToArray()) child.gameObject.Copy(g.own);
			return g;
		}

		internal void Remove()
		{
			foreach (GameObject g in Tree())
			{
				if (g.activeInHierarchy) g.Turned(false);
				foreach (Component c in g.components)
				{
					MonoBehaviour mb = c as MonoBehaviour;
					if (mb != null && mb.awoken) mb.Call("OnDestroy");
					c.destroyed = true;
				}
				g.destroyed = true;
				Host.objects.Remove(g);
			}
			own.Attach(null);
		}

		public T GetComponent<T>() where T : Component
		{
			foreach (Component c in components)
				if (c is T && !c.destroyed) return (T)c;
			return null;
		}

		public Component GetComponent(string type)
		{
			foreach (Component c in components)
				if (c.GetType().Name == type && !c.destroyed) return c;
			return null;
		}

		public T AddComponent<T>() where T : Component
		{
			T c = (T)Activator.CreateInstance(typeof(T));
			c.go = this;
			components.Add(c);
			MonoBehaviour mb = c as MonoBehaviour;
			if (mb != null && activeInHierarchy) mb.Wake();
			return c;
		}

		public void SendMessage(string methodName) { Deliver(methodName, new object[0], false); }
		public void SendMessage(string methodName, object value) { Deliver(methodName, new object[] { value }, false); }
		public void SendMessageUpwards(string methodName) { Deliver(methodName, new object[0], true); }

		/// <summary>Every MonoBehaviour with that method receives it, disabled ones included; inactive objects receive nothing.</summary>
		void Deliver(string methodName, object[] args, bool upwards)
		{
			bool received = false;
			for (Transform t = own; t != null; t = upwards ? t.parent : null)
			{
				if (!t.gameObject.activeInHierarchy) continue;
				foreach (Component c in t.gameObject.components.ToArray())
				{
					MonoBehaviour mb = c as MonoBehaviour;
					if (mb != null && !mb.destroyed && mb.Call(methodName, args)) received = true;
				}
			}
			if (!received) Debug.LogError("SendMessage " + methodName + " has no receiver!");
		}

		/// <summary>A path such as "controllers/pause" names the object and its parents.</summary>
		public static GameObject Find(string name)
		{
			string[] parts = name.Split('/');
			foreach (GameObject g in Host.objects)
			{
				if (!g.activeInHierarchy) continue;
				Transform t = g.own;
				int i = parts.Length - 1;
				while (i >= 0 && t != null && t.name == parts[i]) { t = t.parent; i--; }
				if (i < 0) return g;
			}
			return null;
		}

		public static GameObject FindWithTag(string tag)
		{
			// Any tag is accepted and one that matches nothing gives null, where Unity throws for
			// a tag not defined in the project.
			foreach (GameObject g in Host.objects)
				if (g.tag == tag && g.activeInHierarchy) return g;
			return null;
		}
	}
}
