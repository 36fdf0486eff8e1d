// Stand-in written for this project: NGUI's UIGrid, as the app's scripts use it (repositionNow):
// at its next Update it places its active children one under another, cellHeight apart.
using UnityEngine;

public class UIGrid : MonoBehaviour
{
	public float cellHeight;
	public bool repositionNow;

	void Update()
	{
		if (!repositionNow) return;
		repositionNow = false;
		int row = 0;
		foreach (Transform child in transform)
		{
			if (!child.gameObject.activeSelf) continue;
			Vector3 position = child.localPosition;
			child.localPosition = new Vector3(0f, 0f - cellHeight * row, position.z);
			row++;
		}
	}
}
