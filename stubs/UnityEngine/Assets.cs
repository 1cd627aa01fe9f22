// Stand-in for Unity's assets (not available here): the game's art, sounds and fonts are missing, so
// Resources.Load gives a blank placeholder named after the path's last part. A Texture2D keeps the
// image bytes it was given and reads its size from a PNG; it encodes nothing (both encoders give the
// bytes back).
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Resources
	{
		internal static readonly Dictionary<string, Object> loaded = new Dictionary<string, Object>();

		public static T Load<T>(string path) where T : Object, new()
		{
			string key = typeof(T).Name + ":" + path;
			if (!loaded.TryGetValue(key, out Object asset))
			{
				loaded[key] = asset = new T { name = path.Substring(path.LastIndexOf('/') + 1) };
			}
			return (T)asset;
		}
	}

	public sealed class Font : Object { }

	public sealed class AudioClip : Object { }

	public sealed class Sprite : Object
	{
		public Rect rect { get; private set; }

		public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot) => new Sprite { rect = rect, name = texture.name };
	}

	public enum TextureFormat { ARGB32 }

	public sealed class Texture2D : Object
	{
		byte[] data = new byte[0];

		public int width { get; private set; }
		public int height { get; private set; }

		public Texture2D(int width, int height, TextureFormat format = TextureFormat.ARGB32, bool mipChain = true)
		{
			this.width = width;
			this.height = height;
		}

		/// <summary>Keeps the bytes; a PNG gives its width and height from its header.</summary>
		public bool LoadImage(byte[] bytes)
		{
			data = bytes;
			bool png = bytes.Length >= 24 && bytes[1] == 'P' && bytes[2] == 'N' && bytes[3] == 'G';
			if (png)
			{
				width = System.Buffers.Binary.BinaryPrimitives.ReadInt32BigEndian(new System.ReadOnlySpan<byte>(bytes, 16, 4));
				height = System.Buffers.Binary.BinaryPrimitives.ReadInt32BigEndian(new System.ReadOnlySpan<byte>(bytes, 20, 4));
			}
			return png;
		}

		public byte[] EncodeToPNG() => data;
		public byte[] EncodeToJPG() => data;
	}
}
