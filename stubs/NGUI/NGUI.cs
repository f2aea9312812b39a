// Stand-in for the NGUI plug-in's widgets, not NGUI itself: a sprite widget shows its sprite name;
// a click on a widget reaches its scripts as OnClick, which the engine stand-in delivers.
using UnityEngine;

public class UISprite : MonoBehaviour
{
	public string spriteName;

	internal override string Show() => "spriteName=" + spriteName;
}

public class UILabel : MonoBehaviour { }
