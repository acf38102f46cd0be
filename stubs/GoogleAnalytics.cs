// Stand-in for the Google Analytics plug-in, which can't be had here: a logged screen is written to
// the console.
using System;
using UnityEngine;

public class GoogleAnalytics : MonoBehaviour
{
	public static GoogleAnalytics instance;

	void Awake()
	{
		instance = this;
	}

	public void LogScreen(string name)
	{
		Console.WriteLine("LogScreen " + name);
	}
}
