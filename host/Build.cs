/*
 * Makes the objects and blank assets the scene builders use. Obj creates a named object, parented
 * and tagged when asked, at a local position. Visual adds a Renderer with a new Material, and Text
 * and Button build on Visual with a GUIText or a BoxCollider. Window records an object in the
 * shared windows list, which Host.Start empties and Host.Screen prints.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Small makers the scene builders share: objects, texts, buttons, windows and blank art.
/// </summary>
public static class Build
{
	public static readonly List<GameObject> windows = new List<GameObject>();

	public static GameObject Obj(string name, Transform parent = null, string tag = null, Vector3? pos = null)
	{
		GameObject go = new GameObject(name);
		if (parent != null) go.transform.parent = parent;
		// Set after parenting, so pos is relative to the parent; with no pos the object sits at
		// the parent's origin.
		go.transform.localPosition = pos ?? Vector3.zero;
		if (tag != null) go.tag = tag;
		return go;
	}

	public static GameObject Visual(string name, Transform parent = null, string tag = null, Vector3? pos = null)
	{
		GameObject go = Obj(name, parent, tag, pos);
		go.AddComponent<Renderer>().material = new Material();
		return go;
	}

	public static GameObject Text(string name, Transform parent = null, string text = "", string tag = null)
	{
		GameObject go = Visual(name, parent, tag);
		GUIText guiText = go.AddComponent<GUIText>();
		guiText.text = text;
		// The text takes the renderer's material, so both hold one material.
		guiText.material = go.renderer.material;
		return go;
	}

	public static GameObject Button(string name, Transform parent = null, string tag = null)
	{
		GameObject go = Visual(name, parent, tag);
		go.AddComponent<BoxCollider>();
		return go;
	}

	public static GameObject Window(GameObject go)
	{
		windows.Add(go);
		return go;
	}

	public static Texture2D Tex(string name) { return new Texture2D(1, 1) { name = name }; }

	public static AudioClip Clip(string name, float length = 1f) { return new AudioClip { name = name, length = length }; }

	public static Font Font(string name) { return new Font { name = name }; }
}
