// Stands in for the Unity engine's renderer, sound, GUI and web helpers. Nothing is drawn or
// heard here: sounds and particles print what plays, and pictures are blank.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using StbImageWriteSharp;

namespace UnityEngine
{
	public class Sprite : Object
	{
	}

	public class AudioClip : Object
	{
	}

	public class GUISkin : Object
	{
	}

	public class SpriteRenderer : Component
	{
		public Sprite sprite;
		public Color color = Color.white;
	}

	public class GUIText : Component
	{
		public string text;
	}

	public class ParticleEmitter : Component
	{
		public void Emit ()
		{
			Console.WriteLine ("Emit " + name);
		}
	}

	public class AudioSource : Component
	{
		public AudioClip clip;
		public bool loop;
		public bool isPlaying { get; private set; }

		/// <summary>
		/// isPlaying stays true until Stop even for a clip that does not loop, whereas in Unity it
		/// turns false when the clip ends; PlayOneShot here leaves isPlaying unchanged.
		/// </summary>
		public void Play ()
		{
			isPlaying = true;
			Console.WriteLine ("Play " + clip.name + (loop ? " (loop)" : ""));
		}

		public void Stop ()
		{
			if (isPlaying)
				Console.WriteLine ("Stop " + clip.name);
			isPlaying = false;
		}

		public void PlayOneShot (AudioClip clip)
		{
			Console.WriteLine ("Play " + clip.name);
		}
	}

	public enum TextureFormat { RGB24 }

	public class Texture2D : Object
	{
		int width, height;

		public Texture2D (int width, int height, TextureFormat format = TextureFormat.RGB24, bool mipmap = false)
		{
			this.width = width;
			this.height = height;
		}

		// Nothing renders here, so the pixels read stay blank.
		public void ReadPixels (Rect source, int destX, int destY, bool recalculateMipMaps = true)
		{
		}

		public void Apply ()
		{
		}

		public byte[] EncodeToPNG ()
		{
			MemoryStream png = new MemoryStream ();
			new ImageWriter ().WritePng (new byte [width * height * 3], width, height, ColorComponents.RedGreenBlue, png);
			return png.ToArray ();
		}
	}

	public static class WWW
	{
		// Form URL encoding: spaces become '+'.
		public static string EscapeURL (string s)
		{
			return WebUtility.UrlEncode (s);
		}
	}

	public class WWWForm
	{
		internal Dictionary<string, object> fields = new Dictionary<string, object> ();

		public void AddField (string fieldName, string value)
		{
			fields [fieldName] = value;
		}

		public void AddBinaryData (string fieldName, byte[] contents, string fileName)
		{
			fields [fieldName] = contents;
		}
	}
}

namespace UnityEngine.UI
{
	public class Image : Component
	{
		public Sprite sprite;
		public bool enabled = true;
	}

	public class Button : Component
	{
		public Image image;
	}
}
