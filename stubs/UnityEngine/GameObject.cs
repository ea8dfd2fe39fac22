// Stand-in for UnityEngine.GameObject: a node of the scene that holds components and can be switched off.
using System.Collections.Generic;

namespace UnityEngine
{
	public sealed class GameObject : Object
	{
		internal List<Component> components = new List<Component>();
		bool active = true;

		public GameObject(string name)
		{
			this.name = name;
			AddComponent<Transform>();
			EngineHost.roots.Add(this);
		}

		public Transform transform
		{
			get { return (Transform)components[0]; }
		}

		public bool activeSelf
		{
			get { return active; }
		}

		public bool activeInHierarchy
		{
			get { return active && ((object)transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		/// <summary>
		/// Switching off calls OnDisable on the behaviours that were running below this object.
		/// </summary>
		public void SetActive(bool value)
		{
			List<MonoBehaviour> running = new List<MonoBehaviour>();
			if (!value && activeInHierarchy)
				running = EngineHost.Behaviours(new GameObject[] { this });
			active = value;
			foreach (MonoBehaviour behaviour in running)
				EngineHost.Call(behaviour, "OnDisable");
		}

		public T GetComponent<T>()
		{
			foreach (Component component in components)
			{
				if (component is T found)
					return found;
			}
			return default(T);
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T();
			component.mGameObject = this;
			components.Add(component);
			return component;
		}

		/// <summary>
		/// Calls the named method, public or not, on every component that has it, as Unity's event
		/// wiring does.
		/// </summary>
		public void SendMessage(string methodName, object value = null)
		{
			bool received = false;
			foreach (Component component in components.ToArray())
				received |= EngineHost.Call(component, methodName, value);
			if (!received)
				Debug.LogError("SendMessage " + methodName + " has no receiver!");
		}
	}
}
