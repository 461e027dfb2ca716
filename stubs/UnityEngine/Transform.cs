// Stand-in for the engine's Transform (UnityEngine): a parent, children, and local position,
// rotation and scale, with the world values worked out through the parents.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public enum Space { World, Self }

	public class Transform : Component, IEnumerable
	{
		internal readonly List<Transform> children = new List<Transform>();
		Transform up;
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = Vector3.one;

		public Transform parent { get { return up; } set { SetParent(value); } }
		public void SetParent(Transform p)
		{
			// World position and rotation are kept, but localScale is left as it was, so the world
			// scale changes with the new parent. Unity's SetParent keeps the world scale as well.
			Vector3 pos = position;
			Quaternion rot = rotation;
			if (up != null) up.children.Remove(this);
			up = p;
			if (p != null) p.children.Add(this);
			position = pos;
			rotation = rot;
		}
		public int childCount { get { return children.Count; } }
		public Transform GetChild(int index) { return children[index]; }
		public IEnumerator GetEnumerator() { return new List<Transform>(children).GetEnumerator(); }

		public Transform transform { get { return this; } }
		public bool IsChildOf(Transform p) { for (Transform t = this; t != null; t = t.up) if (t == p) return true; return false; }

		public Vector3 position
		{
			get { return up == null ? localPosition : up.position + up.rotation * Vector3.Scale(up.lossyScale, localPosition); }
			set
			{
				if (up == null) { localPosition = value; return; }
				Vector3 d = up.rotation.inverse * (value - up.position), s = up.lossyScale;
				localPosition = new Vector3(s.x == 0 ? 0 : d.x / s.x, s.y == 0 ? 0 : d.y / s.y, s.z == 0 ? 0 : d.z / s.z);
			}
		}
		public Quaternion rotation
		{
			get { return up == null ? localRotation : up.rotation * localRotation; }
			set { localRotation = up == null ? value : up.rotation.inverse * value; }
		}
		public Vector3 lossyScale { get { return up == null ? localScale : Vector3.Scale(up.lossyScale, localScale); } }
		public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler(value); } }
		public Vector3 localEulerAngles { get { return localRotation.eulerAngles; } set { localRotation = Quaternion.Euler(value); } }
		public Vector3 forward { get { return rotation * Vector3.forward; } }
		public Vector3 right { get { return rotation * Vector3.right; } }

		public Vector3 TransformDirection(Vector3 direction) { return rotation * direction; }
		public void Translate(Vector3 translation) { Translate(translation, Space.Self); }
		public void Translate(Vector3 translation, Space relativeTo)
		{
			position = position + (relativeTo == Space.World ? translation : TransformDirection(translation));
		}
		public void LookAt(Transform target) { LookAt(target.position, Vector3.up); }
		public void LookAt(Transform target, Vector3 worldUp) { LookAt(target.position, worldUp); }
		public void LookAt(Vector3 point) { LookAt(point, Vector3.up); }
		public void LookAt(Vector3 point, Vector3 worldUp)
		{
			if (point != position) rotation = Quaternion.LookRotation(point - position, worldUp);
		}
	}
}
