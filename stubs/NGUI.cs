// Stand-in for the NGUI plug-in, which can't be had here: only the members that the project calls.
using UnityEngine;

public class UIButton : MonoBehaviour
{
	public string normalSprite;
	public string disabledSprite;
}

public class UISprite : MonoBehaviour
{
	public string spriteName;
}

public class UIPopupList : MonoBehaviour
{
	public string value;
}

public class UIToggle : MonoBehaviour
{
	public static UIToggle current;
	public bool value;
}
