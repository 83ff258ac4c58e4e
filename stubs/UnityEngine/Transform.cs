// Stand-in for the Unity engine (UnityEngine): Transform, the hierarchy and placement of a GameObject.
// World placement applies the parents' positions and scales (rotation is kept, not applied).
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Transform : Component, IEnumerable
	{
		internal readonly List<Transform> children = new List<Transform>();
		internal Transform parentT;

		public Vector3 localPosition { get; set; }
		public Vector3 localScale { get; set; } = Vector3.one;
		public Quaternion localRotation { get; set; } = Quaternion.identity;
		public Quaternion rotation
		{
			// Euler angles are summed per axis, which gives a true composed rotation only when all
			// turns are about the same axis; Unity composes quaternions.
			get => parentT is null ? localRotation : Quaternion.Euler(parentT.rotation.eulerAngles + localRotation.eulerAngles);
			set => localRotation = parentT is null ? value : Quaternion.Euler(value.eulerAngles - parentT.rotation.eulerAngles);
		}
		public Vector3 lossyScale => parentT is null ? localScale : Vector3.Scale(parentT.lossyScale, localScale);
		public Vector3 position
		{
			get => parentT is null ? localPosition : parentT.TransformPoint(localPosition);
			set => localPosition = parentT is null ? value : parentT.InverseTransformPoint(value);
		}
		public Vector3 TransformPoint(Vector3 p) => position + Vector3.Scale(lossyScale, p);
		public Vector3 InverseTransformPoint(Vector3 p) => Div(p - position, lossyScale);
		static Vector3 Div(Vector3 a, Vector3 b) => new Vector3(b.x == 0 ? 0 : a.x / b.x, b.y == 0 ? 0 : a.y / b.y, b.z == 0 ? 0 : a.z / b.z);

		public Transform parent { get => parentT; set => SetParent(value, true); }
		public void SetParent(Transform p, bool worldPositionStays)
		{
			if (!p) p = null;
			for (Transform t = p; t != null; t = t.parentT)
				if (ReferenceEquals(t, this)) return;   // would make a loop
			Vector3 wp = position, ws = lossyScale;
			Quaternion wr = rotation;
			bool before = gameObject.activeInHierarchy;
			parentT?.children.Remove(this);
			parentT = p;
			p?.children.Add(this);
			if (worldPositionStays)
			{
				position = wp;
				rotation = wr;
				localScale = p is null ? ws : Div(ws, p.lossyScale);
			}
			Engine.ActiveChanged(gameObject, before);
		}

		public Transform root => parentT is null ? this : parentT.root;
		public int childCount => children.Count;
		public Transform GetChild(int index) => children[index];

		// A relative path of child names ("A/B"), active or not.
		public Transform Find(string path)
		{
			Transform t = this;
			foreach (string part in path.Split('/'))
			{
				t = t.children.Find(c => c.name == part && !c.destroyed);
				if (t is null) return null;
			}
			return t;
		}

		public IEnumerator GetEnumerator() => children.ToArray().GetEnumerator();
	}
}
