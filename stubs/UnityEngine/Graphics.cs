// Stand-in for the Unity engine (UnityEngine): Camera, Texture2D, Sprite, AnimationCurve and Keyframe.
// Nothing is drawn: a texture keeps its bytes and size, a camera maps screen points orthographically.
using System;

namespace UnityEngine
{
	public class Camera : Behaviour
	{
		public float orthographicSize = 5f;

		// The first enabled camera tagged or named MainCamera, else any enabled camera.
		public static Camera main
		{
			get
			{
				Camera any = null;
				foreach (GameObject go in Engine.objects.ToArray())
				{
					if (!go.activeInHierarchy) continue;
					foreach (Component c in go.components)
						if (c is Camera cam && cam.enabled && !cam.destroyed)
						{
							if (go.tag == "MainCamera" || go.name == "MainCamera" || go.name == "Main Camera") return cam;
							any = any ?? cam;
						}
				}
				return any;
			}
		}

		public Vector3 ScreenToWorldPoint(Vector3 p)
		{
			float h = orthographicSize, w = h * Screen.width / Screen.height;
			Vector3 c = transform.position;
			return new Vector3(c.x + (p.x / Screen.width * 2f - 1f) * w, c.y + (p.y / Screen.height * 2f - 1f) * h, c.z + p.z);
		}
	}

	public class Texture2D : Object
	{
		public int width { get; private set; }
		public int height { get; private set; }
		internal byte[] bytes = new byte[0];
		public Texture2D(int width, int height) { this.width = width; this.height = height; }

		// Keeps the bytes; a PNG's size is read from its header. Other data: false, an 8x8 texture.
		public bool LoadImage(byte[] data)
		{
			bytes = data ?? new byte[0];
			bool png = bytes.Length >= 24 && bytes[0] == 0x89 && bytes[1] == 'P' && bytes[2] == 'N' && bytes[3] == 'G';
			width = png ? BigEndian(16) : 8;
			height = png ? BigEndian(20) : 8;
			return png;
		}
		int BigEndian(int i) => bytes[i] << 24 | bytes[i + 1] << 16 | bytes[i + 2] << 8 | bytes[i + 3];
	}

	public class Sprite : Object
	{
		public Texture2D texture { get; private set; }
		public Rect rect { get; private set; }
		public Vector2 pivot { get; private set; }
		public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot) =>
			texture ? new Sprite { texture = texture, rect = rect, pivot = pivot, name = texture.name } : null;
	}

	public struct Keyframe
	{
		public float time, value, inTangent, outTangent;
		public Keyframe(float time, float value, float inTangent, float outTangent)
		{
			this.time = time; this.value = value; this.inTangent = inTangent; this.outTangent = outTangent;
		}
	}

	public class AnimationCurve
	{
		public Keyframe[] keys;
		public AnimationCurve(params Keyframe[] keys)
		{
			this.keys = (Keyframe[])(keys ?? new Keyframe[0]).Clone();
			Array.Sort(this.keys, (a, b) => a.time.CompareTo(b.time));
		}

		public static AnimationCurve Linear(float t0, float v0, float t1, float v1)
		{
			float s = t1 == t0 ? 0 : (v1 - v0) / (t1 - t0);
			return new AnimationCurve(new Keyframe(t0, v0, 0, s), new Keyframe(t1, v1, s, 0));
		}

		// Hermite between the two keys around t; before the first / after the last key, their value.
		public float Evaluate(float t)
		{
			if (keys.Length == 0) return 0;
			if (t <= keys[0].time) return keys[0].value;
			for (int i = 1; i < keys.Length; i++)
			{
				Keyframe a = keys[i - 1], b = keys[i];
				if (t > b.time) continue;
				float d = b.time - a.time, s = (t - a.time) / d, s2 = s * s, s3 = s2 * s;
				return (2 * s3 - 3 * s2 + 1) * a.value + (s3 - 2 * s2 + s) * d * a.outTangent
					+ (-2 * s3 + 3 * s2) * b.value + (s3 - s2) * d * b.inTangent;
			}
			return keys[keys.Length - 1].value;
		}
	}
}
