// Stand-in for the Unity engine's player loop: it holds the loaded scene, runs its frames (Start,
// FixedUpdate, plain box collisions, Update, coroutines and Invoke, OnGUI, end-of-frame destroys
// and level loads) and keeps what the stand-ins printed and what OnGUI drew. No renderer.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		public class Timer
		{
			public MonoBehaviour owner;
			public IEnumerator routine;
			public string method;
			public float at;
		}

		public const float step=0.02f;
		public static Dictionary<int,Action> levels=new Dictionary<int,Action>();
		public static List<GameObject> objects=new List<GameObject>();
		public static List<Timer> timers=new List<Timer>();
		public static List<string> log=new List<string>();
		public static List<string> gui=new List<string>();
		public static HashSet<KeyCode> keys=new HashSet<KeyCode>();
		public static float tapX=-1,tapY=-1;
		internal static int nextLevel=-1;
		static HashSet<(Collider,Collider)> touching=new HashSet<(Collider,Collider)>();

		public static void Log(string line)
		{
			log.Add(line);
		}

		public static List<GameObject> Live() => objects.Where(g=>!g.destroyed&&g.activeInHierarchy).ToList();

		static List<MonoBehaviour> Scripts() => Live().SelectMany(g=>g.components).OfType<MonoBehaviour>().Where(b=>b.enabled).ToList();

		public static void Call(Component target,string method,params object[] args)
		{
			MethodInfo m=target.GetType().GetMethod(method,BindingFlags.Instance|BindingFlags.Public|BindingFlags.NonPublic);
			// DoNotWrapExceptions lets an exception from a script leave Frame, so one failing
			// message stops the program; Unity logs the exception and goes on with the next
			// script.
			m?.Invoke(target,BindingFlags.DoNotWrapExceptions,null,args,null);
		}

		public static void Frame()
		{
			foreach(MonoBehaviour b in Scripts().Where(b=>!b.started))
			{
				b.started=true;
				Call(b,"Start");
			}
			Time.deltaTime=step*Time.timeScale;
			if(Time.timeScale>0)
			{
				// FixedUpdate runs once per frame with Time.deltaTime equal to step, where Unity
				// may run it zero or several times in one frame.
				Scripts().ForEach(b=>Call(b,"FixedUpdate"));
				Physics();
			}
			Scripts().ForEach(b=>Call(b,"Update"));
			Time.time+=Time.deltaTime;
			Time.timeSinceLevelLoad+=Time.deltaTime;
			foreach(Timer t in timers.Where(t=>t.at<=Time.time).ToList())
			{
				timers.Remove(t);
				if(t.owner.gameObject.destroyed)
				{
					continue;
				}
				if(t.routine!=null)
				{
					Resume(t.owner,t.routine);
				}
				else
				{
					Call(t.owner,t.method);
				}
			}
			gui.Clear();
			Scripts().ForEach(b=>Call(b,"OnGUI"));
			keys.Clear();
			tapX=tapY=-1;
			objects.RemoveAll(g=>g.destroyed);
			if(nextLevel>=0)
			{
				Load(nextLevel);
			}
		}

		internal static void Resume(MonoBehaviour owner,IEnumerator routine)
		{
			if(routine.MoveNext())
			{
				WaitForSeconds wait=routine.Current as WaitForSeconds;
				timers.Add(new Timer{owner=owner,routine=routine,at=Time.time+(wait==null?0:wait.seconds)});
			}
		}

		// Bodies move by their velocity; colliders of different objects that begin to overlap get
		// OnTriggerEnter (if either is a trigger) or OnCollisionEnter, sent up their hierarchies.
		static void Physics()
		{
			foreach(Rigidbody body in Live().SelectMany(g=>g.components).OfType<Rigidbody>())
			{
				body.transform.position+=body.velocity*Time.deltaTime;
			}
			List<Collider> all=Live().SelectMany(g=>g.components).OfType<Collider>().ToList();
			HashSet<(Collider,Collider)> now=new HashSet<(Collider,Collider)>();
			for(int i=0;i<all.Count;i++)
			{
				for(int j=i+1;j<all.Count;j++)
				{
					Collider a=all[i],b=all[j];
					if(!a.enabled||!b.enabled||a.gameObject.destroyed||b.gameObject.destroyed||a.transform.root==b.transform.root||!a.Touches(b))
					{
						continue;
					}
					now.Add((a,b));
					if(touching.Contains((a,b)))
					{
						continue;
					}
					// Overlaps raise these events with no Rigidbody involved, while Unity sends
					// them only when at least one side has a Rigidbody.
					if(a.isTrigger||b.isTrigger)
					{
						Send(a,"OnTriggerEnter",b);
						Send(b,"OnTriggerEnter",a);
					}
					else
					{
						Send(a,"OnCollisionEnter",new Collision(b,a));
						Send(b,"OnCollisionEnter",new Collision(a,b));
					}
				}
			}
			touching=now;
		}

		static void Send(Collider collider,string method,object arg)
		{
			for(Transform t=collider.transform;t!=null;t=t.parent)
			{
				t.gameObject.components.OfType<MonoBehaviour>().ToList().ForEach(b=>Call(b,method,arg));
			}
		}

		internal static Transform Clone(Transform original)
		{
			Dictionary<Object,Object> map=new Dictionary<Object,Object>();
			GameObject copy=Copy(original.gameObject,null,map);
			copy.name+="(Clone)";
			// Fields that point into the prefab's hierarchy point into the copy's.
			foreach(Component c in map.Values.OfType<Component>())
			{
				foreach(FieldInfo f in c.GetType().GetFields(BindingFlags.Instance|BindingFlags.Public|BindingFlags.NonPublic))
				{
					if(f.GetValue(c) is Object o&&map.TryGetValue(o,out Object to))
					{
						f.SetValue(c,to);
					}
				}
			}
			return copy.transform;
		}

		static GameObject Copy(GameObject original,Transform parent,Dictionary<Object,Object> map)
		{
			GameObject copy=new GameObject(original.name);
			map[original]=copy;
			map[original.transform]=copy.transform;
			copy.active=original.active;
			copy.transform.parent=parent;
			copy.transform.position=original.transform.position;
			copy.transform.rotation=original.transform.rotation;
			foreach(Component c in original.components.Skip(1))
			{
				Component component=c.Copy();
				if(component is MonoBehaviour script)
				{
					script.started=false;
				}
				map[c]=component;
				copy.components.Add(component);
			}
			original.transform.children.ForEach(child=>Copy(child.gameObject,copy.transform,map));
			return copy;
		}

		// A prefab is kept out of the scene: it only serves Instantiate.
		public static void Prefab(Transform prefab)
		{
			objects.Remove(prefab.gameObject);
			prefab.children.ForEach(Prefab);
		}

		internal static void Destroy(GameObject g)
		{
			if(!g.destroyed)
			{
				g.destroyed=true;
				g.transform.children.ForEach(c=>Destroy(c.gameObject));
				// OnDestroy runs at once and the object drops out of Live() in the same frame,
				// while Unity delays destruction until after the current Update loop.
				g.components.OfType<MonoBehaviour>().ToList().ForEach(b=>Call(b,"OnDestroy"));
			}
		}

		static void Unload()
		{
			objects.ToList().ForEach(Destroy);
			objects.Clear();
			timers.Clear();
			touching.Clear();
		}

		public static void Load(int level)
		{
			Unload();
			nextLevel=-1;
			Application.loadedLevel=level;
			Time.timeSinceLevelLoad=0;
			levels[level]();
		}

		public static void Pause(bool paused) => Scripts().ForEach(b=>Call(b,"OnApplicationPause",paused));

		public static void Quit()
		{
			Scripts().ForEach(b=>Call(b,"OnApplicationQuit"));
			Unload();
		}
	}
}
