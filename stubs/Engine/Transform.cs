// Stand-in for Unity 4's UnityEngine.Transform: local and world position, rotation and scale
// through the parent chain, children, and the Rotate, Translate and LookAt moves (in local space).
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Transform : Component, IEnumerable
	{
		internal Vector3 m_localPosition;
		internal Quaternion m_localRotation = Quaternion.identity;
		internal Vector3 m_localScale = Vector3.one;
		internal Transform m_parent;
		internal readonly List<Transform> m_children = new List<Transform>();

		public Vector3 localPosition { get => m_localPosition; set => m_localPosition = value; }
		public Quaternion localRotation { get => m_localRotation; set => m_localRotation = value; }
		public Vector3 localScale { get => m_localScale; set => m_localScale = value; }
		public Vector3 localEulerAngles { get => m_localRotation.eulerAngles; set => m_localRotation = Quaternion.Euler(value); }

		public Vector3 position
		{
			get => m_parent == null ? m_localPosition : m_parent.TransformPoint(m_localPosition);
			set => m_localPosition = m_parent == null ? value : m_parent.InverseTransformPoint(value);
		}

		public Quaternion rotation
		{
			get => m_parent == null ? m_localRotation : m_parent.rotation * m_localRotation;
			set => m_localRotation = m_parent == null ? value : Quaternion.Inverse(m_parent.rotation) * value;
		}

		public Vector3 eulerAngles { get => rotation.eulerAngles; set => rotation = Quaternion.Euler(value); }
		public Vector3 lossyScale => m_parent == null ? m_localScale : Vector3.Scale(m_parent.lossyScale, m_localScale);

		/// <summary>Setting the parent keeps the world position and rotation, as the engine does.</summary>
		public Transform parent
		{
			get => m_parent;
			set
			{
				// World scale is not kept, since localScale stays as it was, unlike Unity, which
				// adjusts it to keep the world scale.
				Vector3 p = position;
				Quaternion r = rotation;
				m_parent?.m_children.Remove(this);
				m_parent = value;
				value?.m_children.Add(this);
				position = p;
				rotation = r;
				UnityStandIn.Engine.Refresh(gameObject);
			}
		}

		public Transform root => m_parent == null ? this : m_parent.root;
		public int childCount => m_children.Count;
		public Transform GetChild(int index) => m_children[index];
		public IEnumerator GetEnumerator() => m_children.ToArray().GetEnumerator();

		public Vector3 forward => rotation * Vector3.forward;
		public Vector3 right => rotation * Vector3.right;

		/// <summary>
		/// Scaling by lossyScale, then rotating and offsetting, leaves out the skew that Unity's
		/// full matrix gives under a rotated parent with non-uniform scale.
		/// </summary>
		public Vector3 TransformPoint(Vector3 p) => position + rotation * Vector3.Scale(lossyScale, p);
		public Vector3 TransformDirection(Vector3 d) => rotation * d;
		public Vector3 InverseTransformPoint(Vector3 p)
		{
			Vector3 s = lossyScale, l = Quaternion.Inverse(rotation) * (p - position);
			return new Vector3(l.x / s.x, l.y / s.y, l.z / s.z);
		}

		public void Rotate(Vector3 eulers) => m_localRotation = m_localRotation * Quaternion.Euler(eulers);
		public void Rotate(float x, float y, float z) => Rotate(new Vector3(x, y, z));
		public void Rotate(Vector3 axis, float angle) => m_localRotation = m_localRotation * Quaternion.AngleAxis(angle, axis);
		public void Translate(Vector3 translation) => position += rotation * translation;
		public void LookAt(Vector3 worldPosition) => rotation = Quaternion.LookRotation(worldPosition - position);
	}
}
