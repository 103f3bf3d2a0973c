// Stand-in for the NGUI widgets: plain components that hold what the game's scripts set and read;
// nothing is drawn. The example's host plays NGUI's part of a click.
using UnityEngine;

public class UILabel : MonoBehaviour {
	public string text = "";
	// the object above the label
	public Transform parent { get { return transform.parent; } }
}

public class UISprite : MonoBehaviour {
	public Color color = new Color (1, 1, 1, 1);
}

public class UISlider : MonoBehaviour {
	public float value;
}

public class UIButton : MonoBehaviour {
	// the button being clicked
	public static UIButton current;
}
