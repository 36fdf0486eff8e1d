// Stand-in written for this project: the NGUITools helpers that the app's scripts call
// (SetActive, AddChild, PlaySound).
using UnityEngine;

public static class NGUITools
{
	/// <summary>Sets the object active or inactive; its children keep their own state (the app's
	/// scripts hide a child of a panel, then open the panel, and expect the child to stay hidden).</summary>
	public static void SetActive(GameObject go, bool state)
	{
		if (go == null) return;
		go.SetActive(state);
	}

	/// <summary>An instance of prefab under parent at local position zero, no rotation, scale one, on the parent's layer.</summary>
	public static GameObject AddChild(GameObject parent, GameObject prefab)
	{
		GameObject go = (GameObject)Object.Instantiate(prefab);
		if (parent != null)
		{
			Transform t = go.transform;
			t.parent = parent.transform;
			t.localPosition = Vector3.zero;
			t.localRotation = Quaternion.identity;
			t.localScale = Vector3.one;
			go.layer = parent.layer;
		}
		return go;
	}

	public static void PlaySound(AudioClip clip)
	{
		if (clip == null) return;
		Debug.Log("[sound] " + clip.name);
	}
}
