// Stand-in for the Unity engine's physics components: a Rigidbody moves by its velocity, a
// Collider is a box of its size round its object's position, a Collision names the other
// collider and the receiver's own. No solver.
using System;

namespace UnityEngine
{
	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public float mass=1;

		// An impulse changes the velocity by itself over the mass.
		public void AddForceAtPosition(Vector3 force,Vector3 position,ForceMode mode)
		{
			velocity+=force*(1/mass);
		}
	}

	public class Collider : Component
	{
		public bool enabled=true;
		public bool isTrigger;
		public Vector3 size=new Vector3(1,1,1);

		internal bool Touches(Collider other)
		{
			Vector3 d=transform.position-other.transform.position;
			return Math.Abs(d.x)*2<size.x+other.size.x&&Math.Abs(d.y)*2<size.y+other.size.y&&Math.Abs(d.z)*2<size.z+other.size.z;
		}
	}

	public struct ContactPoint
	{
		public Collider thisCollider;
	}

	public class Collision
	{
		public Collider collider;
		public ContactPoint[] contacts;

		public Collision(Collider other,Collider own)
		{
			collider=other;
			contacts=new[]{new ContactPoint{thisCollider=own}};
		}
	}
}
