// The example host's mainScene pieces for the layout helpers: a list of panels (Label, Label2,
// Background) wired into the Hub's nGui_DragableContentsYlocation, and a pop-up root that
// nGui_adjustWidthInputPanelsAutomatic scales to the screen.
using System.Collections.Generic;
using UnityEngine;
using static Example.Kit;

namespace Example
{
	public static partial class Scenes
	{
		/// <summary>Three panels under MainGUI, the middle one inactive; backgrounds 40, 50 and 60 high.</summary>
		static void BuildContentsList(nGui_DragableContentsYlocation d)
		{
			GameObject list = Obj("contentsList", MainGui, -300, 150);
			d.inputAllPanels = new List<GameObject>();
			for (int i = 0; i < 3; i++)
			{
				GameObject panel = Obj("contentsPanel" + i, list);
				Sprite("Background", panel, 0, 0, 300, 40 + 10 * i);
				Label("Label", panel, "label", 0, 8, 16);
				Label("Label2", panel, "", 0, -36, 12);
				d.inputAllPanels.Add(i == 1 ? Inactive(panel) : panel);
			}
			d.inputAllLabels = new List<string> { "Bones", "Muscles" };
			d.inputAllLabels2 = new List<string> { "skeleton", "organs", "muscles" };
		}
	}
}
