// Stand-in for the Unity engine's immediate-mode GUI and its art types: each call is written down
// as a line (kind, rectangle, text or image name) for the example to print, and a button is
// pressed when this frame's tap falls inside it.
namespace UnityEngine
{
	public class Texture : Object
	{
		public string name;
	}

	public class Texture2D : Texture
	{
	}

	public class Sprite : Object
	{
		public Texture2D texture;
	}

	public class GUIStyleState
	{
		public Texture2D background;
	}

	public class GUIStyle
	{
		public int fontSize;
		public FontStyle fontStyle;
		public GUIStyleState normal=new GUIStyleState();
	}

	public static class GUI
	{
		static Rect group;

		static bool Draw(string kind,Rect r,string text)
		{
			r.x+=group.x;
			r.y+=group.y;
			Engine.gui.Add(string.Format("{0} ({1:0},{2:0},{3:0},{4:0}) {5}",kind,r.x,r.y,r.width,r.height,text));
			return Engine.tapX>=r.x&&Engine.tapX<r.x+r.width&&Engine.tapY>=r.y&&Engine.tapY<r.y+r.height;
		}

		public static bool Button(Rect position,string text) => Draw("Button",position,text);
		public static bool Button(Rect position,string text,GUIStyle style) => Draw("Button",position,text+style.normal.background?.name);
		public static void Label(Rect position,string text,GUIStyle style) => Draw("Label",position,text);

		public static string TextField(Rect position,string text,GUIStyle style)
		{
			Draw("TextField",position,text);
			return text;
		}

		public static void DrawTexture(Rect position,Texture image) => Draw("DrawTexture",position,image?.name);
		public static void BeginGroup(Rect position) => group=position;
		public static void EndGroup() => group=new Rect();
	}
}
