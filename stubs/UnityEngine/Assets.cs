// Stand-in for the Unity engine (UnityEngine): assets loaded from the resource folder (textures,
// sprites, text assets) and the few platform types that the framework names.
using System;
using System.IO;

namespace UnityEngine
{
	public class TextAsset : Object
	{
		public byte[] bytes { get; internal set; }
	}

	public class Texture : Object
	{
		public virtual int width { get; protected set; }
		public virtual int height { get; protected set; }
		public FilterMode filterMode { get; set; }
	}

	public class Texture2D : Texture
	{
		public Texture2D(int width, int height) { this.width = width; this.height = height; }
		public static Texture2D whiteTexture { get; } = new Texture2D(1, 1) { name = "white" };
		public Texture2D(int width, int height, TextureFormat format, bool mipmap) : this(width, height) { }

		static readonly byte[] pngSignature = { 0x89, 0x50, 0x4E, 0x47, 0x0D, 0x0A, 0x1A, 0x0A };

		/// <summary>Takes the size from PNG data (there is no decoder to pixels); false for anything else.</summary>
		public bool LoadImage(byte[] data)
		{
			if (data == null || data.Length < 24) return false;
			for (int i = 0; i < pngSignature.Length; i++) if (data[i] != pngSignature[i]) return false;
			width = (data[16] << 24) | (data[17] << 16) | (data[18] << 8) | data[19];
			height = (data[20] << 24) | (data[21] << 16) | (data[22] << 8) | data[23];
			return true;
		}

		/// <summary>A blank PNG of the given size (stand-in helper, used for placeholders and screenshots).</summary>
		public static byte[] BlankPng(int width, int height)
		{
			var ms = new MemoryStream();
			ms.Write(pngSignature, 0, 8);
			var ihdr = new byte[13];
			PutInt(ihdr, 0, width); PutInt(ihdr, 4, height);
			ihdr[8] = 8; ihdr[9] = 0;		// 8-bit greyscale
			Chunk(ms, "IHDR", ihdr);
			var raw = new MemoryStream();
			using (var z = new System.IO.Compression.ZLibStream(raw, System.IO.Compression.CompressionLevel.Optimal, true)) {
				var row = new byte[width + 1];
				for (int y = 0; y < height; y++) z.Write(row, 0, row.Length);
			}
			Chunk(ms, "IDAT", raw.ToArray());
			Chunk(ms, "IEND", new byte[0]);
			return ms.ToArray();
		}

		static void PutInt(byte[] b, int at, int v) { b[at] = (byte)(v >> 24); b[at + 1] = (byte)(v >> 16); b[at + 2] = (byte)(v >> 8); b[at + 3] = (byte)v; }

		static void Chunk(Stream s, string type, byte[] data)
		{
			var head = new byte[8];
			PutInt(head, 0, data.Length);
			for (int i = 0; i < 4; i++) head[4 + i] = (byte)type[i];
			s.Write(head, 0, 8);
			s.Write(data, 0, data.Length);
			uint crc = 0xFFFFFFFF;
			for (int i = 4; i < 8 + data.Length; i++) {
				crc ^= i < 8 ? head[i] : data[i - 8];
				for (int k = 0; k < 8; k++) crc = (crc & 1) != 0 ? 0xEDB88320 ^ (crc >> 1) : crc >> 1;
			}
			var c = new byte[4];
			PutInt(c, 0, (int)~crc);
			s.Write(c, 0, 4);
		}
	}

	public class Sprite : Object
	{
		public Texture2D texture { get; private set; }
		public Rect rect { get; private set; }
		public Vector2 pivot { get; private set; }

		public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot)
		{
			return new Sprite { texture = texture, rect = rect, pivot = new Vector2(rect.width * pivot.x, rect.height * pivot.y), name = texture != null ? texture.name : "" };
		}
	}

	public static class Resources
	{
		/// <summary>"path.bytes" as a TextAsset, "path.png" as a Texture2D, null when neither exists.</summary>
		public static Object Load(string path)
		{
			string file = Path.Combine(EngineHost.resourcePath, path);
			if (File.Exists(file + ".bytes")) {
				return new TextAsset { name = Path.GetFileName(path), bytes = File.ReadAllBytes(file + ".bytes") };
			}
			if (File.Exists(file + ".png")) {
				var tex = new Texture2D(2, 2) { name = Path.GetFileName(path) };
				tex.LoadImage(File.ReadAllBytes(file + ".png"));
				return tex;
			}
			return null;
		}

		public static void UnloadUnusedAssets() { }
	}

	public class Mesh : Object { }

	public class SkinnedMeshRenderer : Component
	{
		public Mesh sharedMesh { get; set; }
	}

	/// <summary>Android's Java objects do not exist off the device; the type is only named.</summary>
	public class AndroidJavaObject { }
}
