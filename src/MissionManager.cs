using UnityEngine;

/// <summary>
/// Mission state; nextToMapMenu sends the next mission click back to the Menu level.
/// </summary>
public class MissionManager : MonoBehaviour
{
	public static MissionManager instance;
	public bool nextToMapMenu;

	void Awake()
	{
		instance = this;
	}
}
