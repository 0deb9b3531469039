// Stand-in for the engine's object model (part of the plain stand-in of the Unity engine):
// Object with its fake null after Destroy, GameObject, Component, Behaviour, MonoBehaviour and Transform.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	/// <summary>
	/// Imitates Unity's object model in memory: the fake-null Object, GameObject with its component
	/// list, Component, Behaviour, MonoBehaviour and a Transform hierarchy, with lifecycle work
	/// handed to EngineHost.
	/// </summary>
	public class Object
	{
		internal bool destroyed;
		string objectName = "";

		public virtual string name { get { return objectName; } set { objectName = value; } }

		static bool IsNull (Object o)
		{
			return ReferenceEquals (o, null) || o.destroyed;
		}

		public static bool operator == (Object a, Object b)
		{
			bool an = IsNull (a), bn = IsNull (b);
			if (an || bn)
				return an && bn;
			return ReferenceEquals (a, b);
		}

		public static bool operator != (Object a, Object b)
		{
			return !(a == b);
		}

		public static implicit operator bool (Object o)
		{
			return !IsNull (o);
		}

		public override bool Equals (object other)
		{
			Object o = other as Object;
			return (other == null || o != null) && this == o;
		}

		public override int GetHashCode ()
		{
			return System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode (this);
		}

		public override string ToString ()
		{
			return name + " (" + GetType ().Name + ")";
		}

		public static T Instantiate<T> (T original) where T : Object
		{
			return (T)EngineHost.Clone (original);
		}

		public static void Destroy (Object obj)
		{
			EngineHost.Destroy (obj, 0);
		}

		public static void Destroy (Object obj, float t)
		{
			EngineHost.Destroy (obj, t);
		}

		public static void DestroyObject (Object obj)
		{
			EngineHost.Destroy (obj, 0);
		}

		public static void DestroyObject (Object obj, float t)
		{
			EngineHost.Destroy (obj, t);
		}

		public static void DontDestroyOnLoad (Object target)
		{
			GameObject go = target as GameObject;
			if (go == null && target is Component)
				go = ((Component)target).gameObject;
			if (go != null)
				go.transform.root.gameObject.keepOnLoad = true;
		}
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component> ();
		internal bool keepOnLoad;
		bool active = true;
		Transform ownTransform;

		public string tag = "Untagged";
		public int layer;

		public GameObject () : this ("New Game Object")
		{
		}

		public GameObject (string name)
		{
			this.name = name;
			ownTransform = new Transform ();
			ownTransform.Attach (this);
			components.Add (ownTransform);
			EngineHost.objects.Add (this);
		}

		public Transform transform { get { return ownTransform; } }

		public GameObject gameObject { get { return this; } }

		public bool activeSelf { get { return active; } }

		public bool activeInHierarchy {
			get {
				return active && !destroyed && (ownTransform.parent == null || ownTransform.parent.gameObject.activeInHierarchy);
			}
		}

		public void SetActive (bool value)
		{
			if (active == value)
				return;
			active = value;
			EngineHost.Refresh (this);
		}

		public T GetComponent<T> ()
		{
			foreach (Component c in components)
				if (c is T)
					return (T)(object)c;
			return default (T);
		}

		public T GetComponentInChildren<T> ()
		{
			// This search also returns components on inactive child objects. Unity's
			// GetComponentInChildren() skips inactive GameObjects by default.
			T found = GetComponent<T> ();
			if (found != null)
				return found;
			foreach (Transform child in ownTransform)
				if ((found = child.gameObject.GetComponentInChildren<T> ()) != null)
					return found;
			return default (T);
		}

		public T AddComponent<T> () where T : Component
		{
			return (T)AddComponent (typeof (T));
		}

		public Component AddComponent (Type type)
		{
			Component c = (Component)Activator.CreateInstance (type);
			c.Attach (this);
			components.Add (c);
			MonoBehaviour mb = c as MonoBehaviour;
			if (mb != null)
				EngineHost.Refresh (mb, true);
			return c;
		}

		/// <summary>
		/// An undefined tag just finds nothing and gives null in this stub, unlike Unity, which
		/// throws a UnityException.
		/// </summary>
		public static GameObject FindWithTag (string tag)
		{
			foreach (GameObject go in EngineHost.objects)
				if (go.tag == tag && go.activeInHierarchy)
					return go;
			return null;
		}

		public void SendMessage (string methodName)
		{
			SendMessage (methodName, EngineHost.NoValue);
		}

		public void SendMessage (string methodName, object value)
		{
			foreach (Component c in components.ToArray ()) {
				MonoBehaviour mb = c as MonoBehaviour;
				if (mb != null && !mb.destroyed)
					EngineHost.CallByName (mb, methodName, value);
			}
		}
	}

	public class Component : Object
	{
		GameObject owner;

		internal void Attach (GameObject go)
		{
			owner = go;
		}

		public GameObject gameObject { get { return owner; } }

		public Transform transform { get { return owner.transform; } }

		public override string name { get { return owner.name; } set { owner.name = value; } }

		public string tag { get { return owner.tag; } set { owner.tag = value; } }

		public T GetComponent<T> ()
		{
			return owner.GetComponent<T> ();
		}

		public T GetComponentInChildren<T> ()
		{
			return owner.GetComponentInChildren<T> ();
		}

		public void SendMessage (string methodName)
		{
			owner.SendMessage (methodName, EngineHost.NoValue);
		}

		public void SendMessage (string methodName, object value)
		{
			owner.SendMessage (methodName, value);
		}
	}

	public class Behaviour : Component
	{
		internal bool isEnabled = true;

		public bool enabled {
			get { return isEnabled; }
			set {
				if (isEnabled == value)
					return;
				isEnabled = value;
				MonoBehaviour mb = this as MonoBehaviour;
				if (mb != null)
					EngineHost.Refresh (mb, false);
			}
		}
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, running, started;

		public static void print (object message)
		{
			Debug.Log (message);
		}

		public Coroutine StartCoroutine (IEnumerator routine)
		{
			return EngineHost.StartCoroutine (this, routine);
		}

		public Coroutine StartCoroutine (string methodName)
		{
			return EngineHost.StartCoroutine (this, (IEnumerator)EngineHost.CallByName (this, methodName, null));
		}

		public void StopCoroutine (Coroutine routine)
		{
			if (routine != null)
				routine.Stop ();
		}

		public void StopCoroutine (IEnumerator routine)
		{
			foreach (Coroutine c in EngineHost.coroutines.ToArray ())
				if (c.owner == this && c.routine == routine)
					c.Stop ();
		}
	}

	public enum Space { World, Self }

	public class Transform : Component, IEnumerable
	{
		Transform parentTransform;
		readonly List<Transform> children = new List<Transform> ();
		Vector3 localPos = Vector3.zero;
		Quaternion localRot = Quaternion.identity;
		Vector3 localScl = Vector3.one;
		bool hasEulerHint;
		Vector3 eulerHint;

		public Transform parent {
			get { return parentTransform; }
			set { SetParent (value, true); }
		}

		public void SetParent (Transform newParent)
		{
			SetParent (newParent, true);
		}

		public void SetParent (Transform newParent, bool worldPositionStays)
		{
			Vector3 pos = position, scl = lossyScale;
			Quaternion rot = rotation;
			if (parentTransform != null)
				parentTransform.children.Remove (this);
			parentTransform = newParent;
			if (newParent != null)
				newParent.children.Add (this);
			if (worldPositionStays) {
				position = pos;
				rotation = rot;
				Vector3 ps = newParent != null ? newParent.lossyScale : Vector3.one;
				localScale = new Vector3 (Div (scl.x, ps.x), Div (scl.y, ps.y), Div (scl.z, ps.z));
			}
			EngineHost.Refresh (gameObject);
		}

		internal void Detach ()
		{
			if (parentTransform != null)
				parentTransform.children.Remove (this);
			parentTransform = null;
		}

		static float Div (float a, float b)
		{
			return b == 0 ? a : a / b;
		}

		public Transform root { get { return parentTransform == null ? this : parentTransform.root; } }

		public int childCount { get { return children.Count; } }

		public Transform GetChild (int index)
		{
			// An out-of-range index throws the List's ArgumentOutOfRangeException here, whereas
			// Unity throws a UnityException reporting the child as out of bounds.
			return children [index];
		}

		public Transform Find (string n)
		{
			Transform t = this;
			foreach (string part in n.Split ('/')) {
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

		public Transform FindChild (string n)
		{
			return Find (n);
		}

		public IEnumerator GetEnumerator ()
		{
			return children.ToArray ().GetEnumerator ();
		}

		public Vector3 localPosition { get { return localPos; } set { localPos = value; } }

		public Quaternion localRotation {
			get { return localRot; }
			set {
				localRot = value;
				hasEulerHint = false;
			}
		}

		public Vector3 localScale { get { return localScl; } set { localScl = value; } }

		public Vector3 lossyScale {
			get { return parentTransform == null ? localScl : Vector3.Scale (parentTransform.lossyScale, localScl); }
		}

		public Vector3 position {
			get { return parentTransform == null ? localPos : parentTransform.TransformPoint (localPos); }
			set { localPos = parentTransform == null ? value : parentTransform.InverseTransformPoint (value); }
		}

		public Quaternion rotation {
			get { return parentTransform == null ? localRot : parentTransform.rotation * localRot; }
			set { localRotation = parentTransform == null ? value : Quaternion.Inverse (parentTransform.rotation) * value; }
		}

		public Vector3 localEulerAngles {
			get { return hasEulerHint ? eulerHint : localRot.eulerAngles; }
			set {
				localRot = Quaternion.Euler (value);
				eulerHint = new Vector3 (Mathf.Repeat (value.x, 360), Mathf.Repeat (value.y, 360), Mathf.Repeat (value.z, 360));
				hasEulerHint = true;
			}
		}

		public Vector3 eulerAngles {
			get { return parentTransform == null ? localEulerAngles : rotation.eulerAngles; }
			set {
				if (parentTransform == null)
					localEulerAngles = value;
				else
					rotation = Quaternion.Euler (value);
			}
		}

		public Vector3 forward {
			get { return rotation * Vector3.forward; }
			set { rotation = Quaternion.LookRotation (value); }
		}

		public Vector3 up { get { return rotation * Vector3.up; } }

		public Vector3 TransformPoint (Vector3 p)
		{
			return position + rotation * Vector3.Scale (lossyScale, p);
		}

		public Vector3 InverseTransformPoint (Vector3 p)
		{
			Vector3 s = lossyScale, v = Quaternion.Inverse (rotation) * (p - position);
			return new Vector3 (Div (v.x, s.x), Div (v.y, s.y), Div (v.z, s.z));
		}

		public void Translate (Vector3 translation)
		{
			Translate (translation, Space.Self);
		}

		public void Translate (Vector3 translation, Space relativeTo)
		{
			position = position + (relativeTo == Space.Self ? rotation * translation : translation);
		}

		public void Rotate (Vector3 eulers)
		{
			Rotate (eulers, Space.Self);
		}

		public void Rotate (Vector3 eulers, Space relativeTo)
		{
			Quaternion q = Quaternion.Euler (eulers);
			if (relativeTo == Space.Self)
				localRotation = localRot * q;
			else
				rotation = q * rotation;
		}

		public void Rotate (Vector3 axis, float angle)
		{
			localRotation = localRot * Quaternion.AngleAxis (angle, axis);
		}

		public void RotateAround (Vector3 point, Vector3 axis, float angle)
		{
			Quaternion q = Quaternion.AngleAxis (angle, axis);
			position = point + q * (position - point);
			rotation = q * rotation;
		}

		public void LookAt (Vector3 worldPosition)
		{
			Vector3 d = worldPosition - position;
			if (d.sqrMagnitude > 0)
				rotation = Quaternion.LookRotation (d);
		}
	}
}
