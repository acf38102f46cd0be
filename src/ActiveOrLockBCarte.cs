using UnityEngine;

/// <summary>
/// On each map button: FonctionLock shows it open (normal sprite, collider on) or, with missEnable,
/// locked (disabled sprite, collider off).
/// </summary>
public class ActiveOrLockBCarte : MonoBehaviour
{
	public UISprite uiTarget;
	public bool missEnable;

	public void FonctionLock()
	{
		UIButton button = GetComponent<UIButton>();
		uiTarget.spriteName = missEnable ? button.disabledSprite : button.normalSprite;
		GetComponent<BoxCollider>().enabled = !missEnable;
	}
}
