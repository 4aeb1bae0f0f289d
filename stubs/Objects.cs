// Stand-in for the Unity engine's object model (UnityEngine.Object, GameObject, Component,
// Transform, Behaviour, MonoBehaviour): only the members the game's scripts and the example call.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public static Object Instantiate(Object original,Vector3 position,Quaternion rotation)
		{
			// Only a Transform can be cloned here; Unity's Instantiate takes any Object.
			Transform copy=Engine.Clone((Transform)original);
			copy.position=position;
			copy.rotation=rotation;
			return copy;
		}

		/// <summary>
		/// Only a GameObject can be destroyed here; Unity's Destroy also removes a single
		/// component.
		/// </summary>
		public static void Destroy(Object obj) => Engine.Destroy((GameObject)obj);

		public static T FindObjectOfType<T>() where T : Object => Engine.Live().SelectMany(g=>g.components).OfType<T>().FirstOrDefault();
	}

	public class GameObject : Object
	{
		public string name;
		public bool active=true;
		public Transform transform;
		internal bool destroyed;
		internal List<Component> components=new List<Component>();

		public GameObject(string name)
		{
			this.name=name;
			transform=AddComponent<Transform>();
			Engine.objects.Add(this);
		}

		public bool activeInHierarchy => active&&(transform.parent==null||transform.parent.gameObject.activeInHierarchy);
		public Collider collider => GetComponent<Collider>();

		public T AddComponent<T>() where T : Component, new()
		{
			T component=new T();
			component.gameObject=this;
			// Public GUIStyle fields start as empty styles, as Unity's serializer leaves them.
			foreach(FieldInfo field in typeof(T).GetFields().Where(f=>f.FieldType==typeof(GUIStyle)))
			{
				field.SetValue(component,new GUIStyle());
			}
			components.Add(component);
			return component;
		}

		public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

		public static GameObject Find(string name) => Engine.Live().FirstOrDefault(g=>g.name==name);
	}

	public class Component : Object
	{
		public GameObject gameObject;

		public Transform transform => gameObject.transform;
		public string name => gameObject.name;
		public bool active { get => gameObject.active; set => gameObject.active=value; }
		public Rigidbody rigidbody => GetComponent<Rigidbody>();
		public Collider collider => GetComponent<Collider>();

		public T GetComponent<T>() => gameObject.GetComponent<T>();

		internal Component Copy() => (Component)MemberwiseClone();
	}

	public class Transform : Component
	{
		public Quaternion rotation=Quaternion.identity;
		internal List<Transform> children=new List<Transform>();
		Vector3 local;
		Transform up;

		public Vector3 position
		{
			// Positions add plain offsets, ignoring the parent's rotation and scale, which Unity's
			// Transform applies.
			get => up==null?local:up.position+local;
			set => local=up==null?value:value-up.position;
		}

		// Like Unity's, a new parent keeps the world position.
		public Transform parent
		{
			get => up;
			set
			{
				Vector3 world=position;
				up?.children.Remove(this);
				up=value;
				up?.children.Add(this);
				position=world;
			}
		}

		public Transform root => up==null?this:up.root;
		public int childCount => children.Count;
		public Transform GetChild(int index) => children[index];
		public Transform FindChild(string name) => children.FirstOrDefault(c=>c.name==name);

		public void Translate(Vector3 translation) => position+=rotation*translation;

		public void LookAt(Vector3 target) => rotation=Quaternion.LookRotation(target-position);
	}

	public class Behaviour : Component
	{
		bool on=true;

		public bool enabled
		{
			get => on;
			set
			{
				bool wasOn=on;
				on=value;
				// Turning a script off calls nothing, where Unity sends OnDisable.
				if(value&&!wasOn)
				{
					Engine.Call(this,"OnEnable");
				}
			}
		}
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;

		public static void print(object message) => Engine.Log(""+message);

		public void StartCoroutine(IEnumerator routine) => Engine.Resume(this,routine);

		public void StopCoroutine(IEnumerator routine) => Engine.timers.RemoveAll(t=>t.routine==routine);

		public void Invoke(string methodName,float time) => Engine.timers.Add(new Engine.Timer{owner=this,method=methodName,at=Time.time+time});

		public void CancelInvoke(string methodName) => Engine.timers.RemoveAll(t=>t.owner==this&&t.method==methodName);
	}
}
