// Stand-in written for this project: NGUI's UILabel, as the app's scripts use it (text,
// lineWidth); NGUIMath measures it by its lines of text.
public class UILabel : UIWidget
{
	public string text = "";
	public int lineWidth;
}
