using UnityEngine;

/// <summary>
/// Runs, pauses and restarts a game; paused runs stop time.
/// </summary>
public class GameManager : MonoBehaviour
{
	public static GameManager instance;
	public bool run;
	public bool paused;

	void Awake()
	{
		instance = this;
	}

	public void startGame(bool restarted)
	{
		run = true;
		pauseGame(false);
	}

	public void pauseGame(bool pause)
	{
		paused = pause;
		Time.timeScale = pause ? 0f : 1f;
	}

	public void restartGame(bool newRun)
	{
		run = false;
		if (newRun)
		{
			startGame(true);
		}
	}
}
