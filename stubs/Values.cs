// Stand-in for the Unity engine's value types and enums (Vector3, Quaternion, Rect, Color32,
// KeyCode, FontStyle, ForceMode). A Quaternion here only keeps the direction it faces.
using System;

namespace UnityEngine
{
	public struct Vector3
	{
		public float x,y,z;

		public Vector3(float x,float y,float z)
		{
			this.x=x;
			this.y=y;
			this.z=z;
		}

		public static Vector3 forward => new Vector3(0,0,1);
		public float magnitude => (float)Math.Sqrt(x*x+y*y+z*z);

		public static Vector3 operator+(Vector3 a,Vector3 b) => new Vector3(a.x+b.x,a.y+b.y,a.z+b.z);
		public static Vector3 operator-(Vector3 a,Vector3 b) => new Vector3(a.x-b.x,a.y-b.y,a.z-b.z);
		public static Vector3 operator-(Vector3 a) => new Vector3(-a.x,-a.y,-a.z);
		public static Vector3 operator*(Vector3 a,float d) => new Vector3(a.x*d,a.y*d,a.z*d);

		public override string ToString() => string.Format("({0:0.0}, {1:0.0}, {2:0.0})",x,y,z);
	}

	public struct Quaternion
	{
		Vector3 facing;

		public static Quaternion identity => new Quaternion{facing=Vector3.forward};

		public static Quaternion Euler(float x,float y,float z)
		{
			double r=Math.PI/180;
			return new Quaternion{facing=new Vector3((float)(Math.Sin(y*r)*Math.Cos(x*r)),(float)-Math.Sin(x*r),(float)(Math.Cos(y*r)*Math.Cos(x*r)))};
		}

		public static Quaternion LookRotation(Vector3 forward) => new Quaternion{facing=forward.magnitude>0?forward*(1/forward.magnitude):Vector3.forward};

		// Turns a direction given in the object's own axes (z ahead, y up) into world axes.
		public static Vector3 operator*(Quaternion q,Vector3 v) => q.facing*v.z+new Vector3(q.facing.z,0,-q.facing.x)*v.x+new Vector3(0,v.y,0);
	}

	public struct Rect
	{
		public float x,y,width,height;

		public Rect(float x,float y,float width,float height)
		{
			this.x=x;
			this.y=y;
			this.width=width;
			this.height=height;
		}
	}

	public struct Color32
	{
		public byte r,g,b,a;

		public Color32(byte r,byte g,byte b,byte a)
		{
			this.r=r;
			this.g=g;
			this.b=b;
			this.a=a;
		}
	}

	public enum KeyCode { UpArrow, RightArrow, LeftArrow, Escape }

	public enum FontStyle { Normal }

	public enum ForceMode { Impulse }
}
