// Stand-in for the Unity engine's Transform (not the real engine): the parent/child hierarchy with local position,
// rotation and scale, the world values derived from them, directions, moves and searches by name or path.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine {
	public class Transform : Component, IEnumerable {
		Transform par;
		internal readonly List<Transform> children = new List<Transform>();
		Vector3 lp;
		Quaternion lr = Quaternion.identity;
		Vector3 ls = Vector3.one;

		internal Transform() {
		}

		public Transform parent {
			get { return par; }
			set {
				if (value == par || value == this || (value != null && value.IsChildOf(this)))
					return;
				Vector3 p = position, s = lossyScale;
				Quaternion r = rotation;
				Attach(value);
				position = p;
				rotation = r;
				Vector3 ps = par != null ? par.lossyScale : Vector3.one;
				ls = new Vector3(Div(s.x, ps.x), Div(s.y, ps.y), Div(s.z, ps.z));
				go.RefreshTree();
			}
		}

		// Hangs this under p keeping the local values.
		internal void Attach(Transform p) {
			if (par != null)
				par.children.Remove(this);
			par = p != null ? p : null;
			if (par != null)
				par.children.Add(this);
		}

		internal void CopyLocal(Transform t) {
			lp = t.lp;
			lr = t.lr;
			ls = t.ls;
		}

		bool IsChildOf(Transform t) {
			for (Transform p = this; p != null; p = p.par)
				if (p == t)
					return true;
			return false;
		}

		public Transform root {
			get {
				Transform t = this;
				while (t.par != null)
					t = t.par;
				return t;
			}
		}

		public int childCount { get { return children.Count; } }

		public Transform GetChild(int index) {
			return children[index];
		}

		public Transform Find(string name) {
			Transform t = this;
			foreach (string part in name.Split('/')) {
				Transform next = null;
				foreach (Transform c in t.children)
					if (c.name == part) {
						next = c;
						break;
					}
				if (next == null)
					return null;
				t = next;
			}
			return t;
		}

		public Transform FindChild(string name) {
			return Find(name);
		}

		public IEnumerator GetEnumerator() {
			// A foreach here walks a copy of the child list taken when the loop starts, so
			// children added or moved away during the loop don't change what it visits, unlike
			// Unity's enumerator, which reads the live children by index.
			return children.ToArray().GetEnumerator();
		}

		public Vector3 localPosition {
			get { return lp; }
			set { lp = value; }
		}

		public Quaternion localRotation {
			get { return lr; }
			set { lr = value; }
		}

		public Vector3 localScale {
			get { return ls; }
			set { ls = value; }
		}

		public Vector3 position {
			get { return par != null ? par.TransformPoint(lp) : lp; }
			set { lp = par != null ? par.InverseTransformPoint(value) : value; }
		}

		public Quaternion rotation {
			get { return par != null ? par.rotation * lr : lr; }
			set { lr = par != null ? Quaternion.Inverse(par.rotation) * value : value; }
		}

		/// <summary>
		/// Scales are multiplied axis by axis up the chain with rotation left out; under a rotated,
		/// non-uniformly scaled parent Unity's lossyScale, taken from the world matrix, can differ.
		/// </summary>
		public Vector3 lossyScale {
			get {
				if (par == null)
					return ls;
				Vector3 s = par.lossyScale;
				return new Vector3(s.x * ls.x, s.y * ls.y, s.z * ls.z);
			}
		}

		public Vector3 eulerAngles {
			get { return rotation.eulerAngles; }
			set { rotation = Quaternion.Euler(value); }
		}

		public Vector3 localEulerAngles {
			get { return lr.eulerAngles; }
			set { lr = Quaternion.Euler(value); }
		}

		public Vector3 forward { get { return rotation * Vector3.forward; } }
		public Vector3 right { get { return rotation * Vector3.right; } }
		public Vector3 up { get { return rotation * Vector3.up; } }

		public Vector3 TransformPoint(Vector3 p) {
			Vector3 s = lossyScale;
			return position + rotation * new Vector3(p.x * s.x, p.y * s.y, p.z * s.z);
		}

		public Vector3 InverseTransformPoint(Vector3 p) {
			Vector3 s = lossyScale, v = Quaternion.Inverse(rotation) * (p - position);
			return new Vector3(Div(v.x, s.x), Div(v.y, s.y), Div(v.z, s.z));
		}

		public Vector3 TransformDirection(Vector3 direction) {
			return rotation * direction;
		}

		public void Translate(Vector3 translation) {
			position += rotation * translation;
		}

		public void Rotate(Vector3 eulerAngles) {
			lr = lr * Quaternion.Euler(eulerAngles);
		}

		public void Rotate(float xAngle, float yAngle, float zAngle) {
			Rotate(new Vector3(xAngle, yAngle, zAngle));
		}

		public void LookAt(Transform target) {
			LookAt(target.position);
		}

		public void LookAt(Vector3 worldPosition) {
			Vector3 d = worldPosition - position;
			if (d.sqrMagnitude > 1e-12f)
				rotation = Quaternion.LookRotation(d, Vector3.up);
		}

		static float Div(float a, float b) {
			return b == 0f ? 0f : a / b;
		}
	}
}
