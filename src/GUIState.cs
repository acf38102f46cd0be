/// <summary>
/// The in-game GUI states that GUIManager can show.
/// </summary>
public enum GUIState
{
	EndGame
}
