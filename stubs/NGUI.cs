// Stand-in for the NGUI widget kit; not NGUI itself. Its widgets hold only the members that the
// game's scripts call, under NGUI's own names, and draw nothing.
using UnityEngine;

public class UIWidget : MonoBehaviour
{
	public int depth;
}

public class UISprite : UIWidget
{
}

public class UILabel : UIWidget
{
	public string text;
}

public class UISlider : MonoBehaviour
{
	public float value;
}

public class UIButton : MonoBehaviour
{
	public bool isEnabled = true;
}
