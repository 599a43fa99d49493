// Stand-in for UnityEngine's peripheral components (audio, particles, animator, renderers, GUI textures, camera), SystemInfo, attributes and the Android Java bridge.
using System;
using System.Collections.Generic;
using System.Security.Cryptography;
using System.Text;

namespace UnityEngine
{
	public class AudioClip : Object { }

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool mute;
		public List<AudioClip> OneShots = new List<AudioClip>();
		public bool isPlaying { get; private set; }
		public void Play() { isPlaying = true; }
		public void PlayOneShot(AudioClip clip) { OneShots.Add(clip); }
	}

	public class ParticleSystem : Component
	{
		public int PlayCount;
		public bool isPlaying { get { return PlayCount > 0; } }
		public void Play() { PlayCount++; }
	}

	public class RuntimeAnimatorController : Object { }

	public class Animator : Behaviour
	{
		public RuntimeAnimatorController runtimeAnimatorController;
		// No animation plays in a console run: parameters are taken and dropped.
		public void SetBool(string name, bool value) { }
	}

	public class Material : Object { }

	public class SkinnedMeshRenderer : Component { public Material material; }

	public class Collider : Component { }

	public class GUITexture : Behaviour { public Rect pixelInset; }

	public class GUIText : Behaviour { public string text = ""; }

	public class Camera : Behaviour
	{
		public static Camera main
		{
			get
			{
				foreach (Camera c in Object.FindObjectsOfType<Camera>())
					if (c != null && c.gameObject.tag == "MainCamera") return c;
				return null;
			}
		}
	}

	public static class SystemInfo
	{
		// Stable per machine: a hash of the machine and user names, as hex.
		public static string deviceUniqueIdentifier
		{
			get { return Convert.ToHexString(SHA1.HashData(Encoding.UTF8.GetBytes(Environment.MachineName + "/" + Environment.UserName))).ToLowerInvariant(); }
		}
	}

	[AttributeUsage(AttributeTargets.Field)]
	public class HideInInspector : Attribute { }

	[AttributeUsage(AttributeTargets.Class)]
	public class AddComponentMenu : Attribute { public AddComponentMenu(string menuName) { } }

	// There is no Java VM: these only hold the class name and constructor arguments.
	public class AndroidJavaObject
	{
		public readonly string className;
		public readonly object[] args;
		public AndroidJavaObject(string className, params object[] args) { this.className = className; this.args = args; }
		public T GetStatic<T>(string fieldName) { return default(T); }
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className) : base(className) { }
	}

	public class AndroidJavaProxy
	{
		public readonly string javaInterface;
		public AndroidJavaProxy(string javaInterface) { this.javaInterface = javaInterface; }
	}
}
