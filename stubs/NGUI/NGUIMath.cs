// Stand-in written for this project: NGUIMath.CalculateRelativeWidgetBounds, which the app's
// scripts use to measure widgets. A widget is a box of its transform's localScale (x, y) centred
// on its position; a UILabel's box is its line count times its scale's y high and its longest
// line's characters times half its scale's x wide (text breaks at '\n' and wraps at lineWidth).
using UnityEngine;

public static class NGUIMath
{
	/// <summary>The bounds, in root's local space, of the widgets on root and its active children.</summary>
	public static Bounds CalculateRelativeWidgetBounds(Transform root)
	{
		Box box = new Box();
		AddWidget(root, Vector3.zero, root.localScale, box);
		foreach (Transform child in root) Walk(child, Vector3.zero, Vector3.one, box);
		if (!box.any) return new Bounds(Vector3.zero, Vector3.zero);
		return new Bounds((box.min + box.max) * 0.5f, box.max - box.min);
	}

	private class Box
	{
		public bool any;
		public Vector3 min;
		public Vector3 max;
	}

	// offset and scale map t's parent's local space into root's space.
	private static void Walk(Transform t, Vector3 offset, Vector3 scale, Box box)
	{
		if (!t.gameObject.activeSelf) return;
		Vector3 centre = offset + Vector3.Scale(scale, t.localPosition);
		Vector3 size = Vector3.Scale(scale, t.localScale);
		AddWidget(t, centre, size, box);
		foreach (Transform child in t) Walk(child, centre, size, box);
	}

	private static void AddWidget(Transform t, Vector3 centre, Vector3 size, Box box)
	{
		UIWidget widget = (UIWidget)t.GetComponent(typeof(UIWidget));
		if (widget == null) return;

		float width = Mathf.Abs(size.x);
		float height = Mathf.Abs(size.y);
		UILabel label = widget as UILabel;
		if (label != null)
		{
			int lines, longest;
			MeasureText(label, out lines, out longest);
			width = longest * width * 0.5f;
			height = lines * height;
		}

		Vector3 half = new Vector3(width * 0.5f, height * 0.5f, 0f);
		Vector3 low = centre - half;
		Vector3 high = centre + half;
		if (!box.any)
		{
			box.any = true;
			box.min = low;
			box.max = high;
		}
		else
		{
			box.min = Vector3.Min(box.min, low);
			box.max = Vector3.Max(box.max, high);
		}
	}

	// Lines of the label's text and characters in its longest line; a character is half the
	// label's scale x wide, so lineWidth holds lineWidth / (scale.x / 2) characters.
	private static void MeasureText(UILabel label, out int lines, out int longest)
	{
		lines = 0;
		longest = 0;
		if (string.IsNullOrEmpty(label.text)) return;

		float charWidth = label.transform.localScale.x * 0.5f;
		int maxChars = 0;
		if (label.lineWidth > 0 && charWidth > 0f) maxChars = System.Math.Max(1, (int)(label.lineWidth / charWidth));

		foreach (string paragraph in label.text.Split('\n'))
		{
			if (maxChars == 0 || paragraph.Length <= maxChars)
			{
				lines++;
				longest = System.Math.Max(longest, paragraph.Length);
				continue;
			}
			int current = -1; // characters on the line being filled; -1 while it is empty
			foreach (string word in paragraph.Split(' '))
			{
				string rest = word;
				while (rest.Length > maxChars)
				{
					if (current >= 0) { lines++; longest = System.Math.Max(longest, current); }
					lines++;
					longest = System.Math.Max(longest, maxChars);
					rest = rest.Substring(maxChars);
					current = -1;
				}
				if (current < 0) current = rest.Length;
				else if (current + 1 + rest.Length <= maxChars) current += 1 + rest.Length;
				else
				{
					lines++;
					longest = System.Math.Max(longest, current);
					current = rest.Length;
				}
			}
			if (current >= 0) { lines++; longest = System.Math.Max(longest, current); }
		}
	}
}
