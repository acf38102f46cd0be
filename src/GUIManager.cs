using UnityEngine;

/// <summary>
/// Shows the in-game GUI panel of a GUIState.
/// </summary>
public class GUIManager : MonoBehaviour
{
	public static GUIManager instance;
	public GameObject panelEndGame;

	void Awake()
	{
		instance = this;
	}

	public void showGUI(GUIState state)
	{
		if (state == GUIState.EndGame)
		{
			panelEndGame.SetActive(true);
		}
	}
}
