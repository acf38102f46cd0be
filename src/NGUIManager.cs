/*
 * Each public method is an entry point that hands one panel to show, and pairs such as
 * activateSelectMode and returnToSelectMode, or returnToTitle and returnToTitleMenuOption, end on
 * the same panel.
 */
using UnityEngine;

/// <summary>
/// Holds the menu's panels and shows exactly one of them at a time.
/// </summary>
public class NGUIManager : MonoBehaviour
{
	public static NGUIManager instance;
	public GameObject panelTitle;
	public GameObject panelSelect;
	public GameObject panelOption;
	public GameObject panelShop;
	public GameObject panelCarte;
	public GameObject panelCredit;

	void Awake()
	{
		// The last manager to wake is the one that instance keeps.
		instance = this;
	}

	void show(GameObject panel)
	{
		foreach (GameObject each in new GameObject[] { panelTitle, panelSelect, panelOption, panelShop, panelCarte, panelCredit })
		{
			// All six fields must be set before any call, since a null one throws at SetActive; a
			// panel that is not among them hides all six.
			each.SetActive(each == panel);
		}
	}

	public void returnToTitle()
	{
		show(panelTitle);
	}

	public void returnToTitleMenuOption()
	{
		show(panelTitle);
	}

	public void activateSelectMode()
	{
		show(panelSelect);
	}

	public void returnToSelectMode()
	{
		show(panelSelect);
	}

	public void activateOption()
	{
		show(panelOption);
	}

	public void backTOption()
	{
		show(panelOption);
	}

	public void activateShopMode()
	{
		show(panelShop);
	}

	public void activateCarte()
	{
		show(panelCarte);
	}

	public void returnCarte()
	{
		show(panelCarte);
	}

	public void activateCredit()
	{
		show(panelCredit);
	}
}
