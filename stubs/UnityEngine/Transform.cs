// Stand-in for UnityEngine.Transform: the scene tree, searched by "A/B" paths, and a position.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Transform : Component
	{
		internal List<Transform> children = new List<Transform>();
		internal Transform mParent;

		public Vector3 localPosition { get; set; }
		public Vector3 localScale { get; set; } = new Vector3(1, 1, 1);

		public Transform parent
		{
			get { return mParent; }
			set
			{
				if ((object)mParent != null)
					mParent.children.Remove(this);
				else
					EngineHost.roots.Remove(gameObject);
				mParent = value;
				if ((object)value != null)
					value.children.Add(this);
				else
					EngineHost.roots.Add(gameObject);
			}
		}

		public Vector3 position
		{
			get { return (object)mParent == null ? localPosition : mParent.position + localPosition; }
			set { localPosition = (object)mParent == null ? value : value - mParent.position; }
		}

		public int childCount
		{
			get { return children.Count; }
		}

		public Transform GetChild(int index)
		{
			return children[index];
		}

		/// <summary>
		/// Follows each name of the path down the children, inactive ones included.
		/// </summary>
		public Transform Find(string path)
		{
			Transform found = this;
			foreach (string part in path.Split('/'))
			{
				found = found.children.Find(child => child.gameObject.name == part);
				if ((object)found == null)
					return null;
			}
			return found;
		}
	}
}
