// Stand-in for UnityEngine.Object: a named engine object that compares equal to null once destroyed.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
#pragma warning disable 660, 661 // == follows Unity's rule for destroyed objects; Equals keeps reference equality.
	public class Object
	{
		public string name { get; set; }
		internal bool destroyed;

		/// <summary>
		/// Takes effect at the end of the frame.
		/// </summary>
		public static void Destroy(Object obj)
		{
			EngineHost.DestroyLater((GameObject)obj);
		}

		/// <summary>
		/// Copies a GameObject with its children and components into the scene; references into the
		/// original point into the copy.
		/// </summary>
		public static Object Instantiate(Object original)
		{
			Dictionary<Object, Object> copies = new Dictionary<Object, Object>();
			CopyTree((GameObject)original, copies);
			foreach (Object copy in copies.Values)
				RemapFields(copy, copies);
			GameObject root = (GameObject)copies[original];
			root.transform.mParent = null;
			EngineHost.roots.Add(root);
			return root;
		}

		public static Object FindObjectOfType(Type type)
		{
			foreach (MonoBehaviour behaviour in EngineHost.Behaviours(EngineHost.roots))
			{
				if (type.IsInstanceOfType(behaviour))
					return behaviour;
			}
			return null;
		}

		public static bool operator ==(Object a, Object b)
		{
			bool aNull = (object)a == null || a.destroyed;
			bool bNull = (object)b == null || b.destroyed;
			if (aNull || bNull)
				return aNull && bNull;
			return ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b)
		{
			return !(a == b);
		}

		static void CopyTree(GameObject original, Dictionary<Object, Object> copies)
		{
			copies[original] = (Object)Clone(original);
			foreach (Component component in original.components)
				copies[component] = (Object)Clone(component);
			foreach (Transform child in original.transform.children)
				CopyTree(child.gameObject, copies);
		}

		static object Clone(object value)
		{
			return typeof(object).GetMethod("MemberwiseClone", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(value, null);
		}

		static void RemapFields(object target, Dictionary<Object, Object> copies)
		{
			for (Type type = target.GetType(); type != null; type = type.BaseType)
			{
				foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					field.SetValue(target, Remap(field.GetValue(target), copies));
			}
		}

		/// <summary>
		/// Objects of the copied tree become their copies; lists and this assembly's plain classes
		/// (such as event delegates) are copied so the copy shares nothing with the original.
		/// </summary>
		static object Remap(object value, Dictionary<Object, Object> copies)
		{
			Object obj = value as Object;
			if ((object)obj != null)
			{
				Object copy;
				return copies.TryGetValue(obj, out copy) ? copy : obj;
			}
			IList list = value as IList;
			if (list != null && !(value is Array))
			{
				IList copy = (IList)Activator.CreateInstance(value.GetType());
				foreach (object item in list)
					copy.Add(Remap(item, copies));
				return copy;
			}
			if (value != null && value.GetType().IsClass && !(value is Delegate) && value.GetType().Assembly == typeof(Object).Assembly)
			{
				object copy = Clone(value);
				RemapFields(copy, copies);
				return copy;
			}
			return value;
		}
	}
}
