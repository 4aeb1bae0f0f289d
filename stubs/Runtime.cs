// Stand-in for the Unity engine's static services: Time, Screen, Input, PlayerPrefs, Application,
// Resources, Random, WaitForSeconds and Social (a game-services platform where nobody is signed in).
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine.SocialPlatforms;

namespace UnityEngine
{
	public static class Time
	{
		public static float time,deltaTime,timeSinceLevelLoad;
		public static float timeScale=1;
	}

	public static class Screen
	{
		/// <summary>
		/// A fixed portrait screen size, where Unity reports the device's.
		/// </summary>
		public static int width=1080,height=1920;
	}

	public static class Input
	{
		/// <summary>
		/// A key counts as held only in the frame of its key command, while Unity's GetKey stays
		/// true as long as the key is down.
		/// </summary>
		public static bool GetKey(KeyCode key) => Engine.keys.Contains(key);
		public static bool GetKeyDown(KeyCode key) => Engine.keys.Contains(key);
	}

	public static class PlayerPrefs
	{
		public static SortedDictionary<string,int> values=new SortedDictionary<string,int>();

		public static int GetInt(string key) => values.TryGetValue(key,out int value)?value:0;
		public static void SetInt(string key,int value) => values[key]=value;
	}

	public static class Application
	{
		public static int loadedLevel;

		public static void LoadLevel(int index) => Engine.nextLevel=index;
		public static void OpenURL(string url) => Engine.Log("Application.OpenURL "+url);
	}

	public static class Resources
	{
		// An image by name from the game's Resources folder.
		public static Object Load(string path) => File.Exists(Path.Combine(AppContext.BaseDirectory,"Resources",path+".png"))?new Texture2D{name=path}:null;
	}

	public static class Random
	{
		static System.Random source=new System.Random();

		public static int Range(int min,int max) => source.Next(min,max);
	}

	public class WaitForSeconds
	{
		public float seconds;

		public WaitForSeconds(float seconds)
		{
			this.seconds=seconds;
		}
	}

	public static class Social
	{
		class LocalUser : ILocalUser
		{
			public void Authenticate(Action<bool> callback)
			{
				Engine.Log("Social.localUser.Authenticate: not signed in");
				callback(false);
			}
		}

		public static ILocalUser localUser=new LocalUser();

		public static void ReportProgress(string achievementID,double progress,Action<bool> callback)
		{
			Engine.Log("Social.ReportProgress "+achievementID+" "+progress);
			callback(false);
		}
	}
}

namespace UnityEngine.SocialPlatforms
{
	public interface ILocalUser
	{
		void Authenticate(Action<bool> callback);
	}
}
