/*
 * Drives MenuScene through xUnit: the constructor resets stored settings, the car and the level,
 * and each test then feeds space-separated arguments to MenuScene.run and reads one key back from
 * MenuScene.state. The scene list, PlayerPrefs, the instance fields and the console are static and
 * shared, which is why parallel test runs are turned off.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test builds the example's Menu scene from empty and clicks as the example does.
public class GameTests
{
	public GameTests()
	{
		PlayerPrefs.DeleteAll();
		// The car goes before the reload, since an object marked to be kept would survive it and
		// build would reuse it; when no active car exists nothing is removed.
		UnityEngine.Object.Destroy(GameObject.FindWithTag("Player"));
		Application.LoadLevel("Menu");
		MenuScene.build();
	}

	static void click(string arguments)
	{
		foreach (string argument in arguments.Split(' '))
		{
			MenuScene.run(argument);
		}
	}

	static string shown(string name)
	{
		// For example, shown("panel") on a state holding panel=Panel_Title gives Panel_Title, and
		// a key absent from the state makes First throw.
		return MenuScene.state().Split(' ').First(pair => pair.StartsWith(name + "=")).Substring(name.Length + 1);
	}

	[Fact]
	public void LanguagePopupSavesAndSwitchesToListedLanguagesOnly()
	{
		// The current language is static and carries over from other tests, so it is set first.
		I2.Loc.LocalizationManager.CurrentLanguage = "English";
		click("OnValueChangeLangage=French");
		Assert.Equal("French French", shown("LangageSelect") + " " + shown("language"));
		// Expects an unlisted name to be stored in LangageSelect while the current language stays
		// French.
		click("OnValueChangeLangage=Klingon OnValueChangeLangage=None");
		Assert.Equal("Klingon French", shown("LangageSelect") + " " + shown("language"));
	}

	[Theory]
	[InlineData("OnValueChangeSoundB", "bruitage")]
	[InlineData("OnValueChangeSoundM", "Musique")]
	[InlineData("OnValueChangeVibror", "Vibreur")]
	public void TogglesStoreOuiOrNon(string method, string key)
	{
		click(method + "=on");
		Assert.Equal("oui", shown(key));
		click(method + "=off");
		Assert.Equal("non", shown(key));
	}

	[Fact]
	public void DownloadLogsTheScreenWhereAnalyticsExistsAndOpensTheStoreEitherWay()
	{
		StringWriter console = new StringWriter();
		Console.SetOut(console);
		// The first download runs with the analytics instance from build and the second without
		// it, so exactly one LogScreen line is expected, ahead of two OpenURL lines.
		click("download");
		GoogleAnalytics.instance = null;
		click("download");
		Assert.Matches("^LogScreen Download\nOpenURL market:.*\nOpenURL market:.*\n$", console.ToString());
	}

	[Fact]
	public void CalcuateNewDurationTakesOffTheTimeGone()
	{
		// Started two seconds ago with five to run, so about three remain; the lower bound leaves
		// room for the time the test itself takes.
		CoroutineData data = new CoroutineData { startTime = Time.time - 2f, duration = 5f };
		data.calcuateNewDuration();
		Assert.InRange(data.duration, 2.9f, 3f);
	}

	[Theory]
	[InlineData("Play", "Panel_Select")]
	[InlineData("Option", "Panel_Option")]
	[InlineData("Option backOption", "Panel_Title")]
	[InlineData("credit", "Panel_Credit")]
	[InlineData("credit backcredit", "Panel_Option")]
	[InlineData("Shop", "Panel_Shop")]
	[InlineData("Shop Back", "Panel_Title")]
	[InlineData("Shop MainMenu", "Panel_Title")]
	[InlineData("backSelect", "Panel_Select")]
	[InlineData("backToCarte", "Panel_Carte")]
	public void MenuButtonsShowExactlyTheirPanel(string clicks, string panel)
	{
		click(clicks);
		Assert.Equal(panel, Assert.Single(MenuScene.panels, each => each.activeSelf).name);
	}

	[Theory]
	[InlineData("easy", "1")]
	[InlineData("medium", "2")]
	[InlineData("hard", "3")]
	public void DifficultyIsStoredWithPopUpAndShowsModeSelect(string type, string level)
	{
		click(type);
		Assert.Equal(level + " 1 Panel_Select", shown("DifficultyLevel") + " " + shown("popUp") + " " + shown("panel"));
	}

	[Fact]
	public void TutorialOpensAndBackTutoCloses()
	{
		click("tutorial");
		Assert.Equal("True", shown("tutorial"));
		click("backTuto");
		Assert.Equal("False", shown("tutorial"));
	}

	[Fact]
	public void StartGameRunsAndPauseStopsTimeUntilResume()
	{
		click("Pause StartGame");
		Assert.Equal("True 1", shown("running") + " " + shown("timeScale"));
		click("Pause");
		Assert.Equal("0", shown("timeScale"));
		click("Resume");
		Assert.Equal("1", shown("timeScale"));
	}

	[Fact]
	public void EndGameShowsItsPanel()
	{
		click("EndGame");
		Assert.Equal("True", shown("endGame"));
	}

	[Fact]
	public void RestartRestartsTheRunClearsPopUpAndReloadsTheLevel()
	{
		click("Paris popUp=1");
		GameManager before = GameManager.instance;
		click("Restart");
		// The GameManager from before the reload is expected to have run set and to be replaced by
		// a new instance.
		Assert.True(before.run);
		Assert.NotSame(before, GameManager.instance);
		Assert.Equal("0 Game_SceneParis", shown("popUp") + " " + shown("level"));
	}

	[Fact]
	public void SwitchCamLeavesTheOtherScriptEnabled()
	{
		GameObject camera = GameObject.FindWithTag("MainCamera");
		foreach (string script in new[] { "CameraFollowCockpit", "CameraFollow" })
		{
			// The first click expects the cockpit script and the second CameraFollow again, with
			// one of the two always enabled and the other not.
			click("SwitchCam");
			Assert.Equal(script, shown("camera"));
			Assert.NotEqual(camera.GetComponent<CameraFollow>().enabled, camera.GetComponent<CameraFollowCockpit>().enabled);
		}
	}

	[Theory]
	[InlineData("Paris", "Paris", "Paris")]
	[InlineData("PeriphS", "PeriphSud", "PeriphSud")]
	[InlineData("PeriphN", "PeriphNord", "PeriphNord")]
	[InlineData("A3", "A3", "Foret")]
	[InlineData("A4", "A4", "Tunnel")]
	[InlineData("sameWay", "A4", "Tunnel")]
	public void MapButtonLoadsTheGameWithTheKeptCarAndItsReflection(string type, string map, string cubemap)
	{
		GameObject car = GameObject.FindWithTag("Player");
		// Tag lookups skip inactive objects, so the later Single check needs this hidden car
		// active again and no second car made.
		car.SetActive(false);
		click(type);
		Assert.Same(car, Assert.Single(GameObject.FindGameObjectsWithTag("Player")));
		Assert.Equal(cubemap + " " + map + " 3 Game_SceneParis", shown("cubemap") + " " + shown("CarteSelect") + " " + shown("choixSens") + " " + shown("level"));
	}

	[Theory]
	[InlineData("Carte4", "bouton_A3", ClickType.A3)]
	[InlineData("Carte2", "bouton_A4", ClickType.A4)]
	[InlineData("Carte5", "bouton_PeriphNord", ClickType.PeriphN)]
	[InlineData("Carte3", "bouton_PeriphSud", ClickType.PeriphS)]
	public void InfiniLocksEachMapUntilItsKeyIsOne(string key, string name, ClickType type)
	{
		GameObject map = Array.Find(MenuScene.maps, each => each.name == name);
		// With only MissionOnRoad set, just bouton_Paris is expected open and MissionOnRoad back
		// at 0; setting the map's own key then unlocks it, for example Carte4 for bouton_A3 with
		// ClickType.A3.
		click("MissionOnRoad=1 Infini");
		Assert.Equal("bouton_Paris Panel_Carte 0 locked", shown("maps") + " " + shown("panel") + " " + shown("MissionOnRoad") + " " + map.GetComponent<UISprite>().spriteName);
		click(key + "=1 Infini");
		Assert.Equal("bouton_Paris," + name + " open", shown("maps") + " " + map.GetComponent<UISprite>().spriteName);
		Assert.Equal(type, map.GetComponent<GUIClickEventReceiver>().clickType);
	}

	[Theory]
	[InlineData("MissionsGui")]
	[InlineData("nextMission")]
	public void MissionClickStartsAMissionOrGoesBackToTheMenu(string type)
	{
		click("Paris popUp=1 " + type);
		Assert.Equal("0 1 Game_SceneParis", shown("popUp") + " " + shown("MissionOnRoad") + " " + shown("level"));
		Assert.Contains(shown("CarteSelect"), new[] { "Paris", "PeriphSud", "PeriphNord", "A3", "A4" });
		MissionManager missions = MissionManager.instance;
		// With nextToMapMenu set, the same click is expected to clear it and return to the Menu
		// level instead.
		missions.nextToMapMenu = true;
		click("popUp=1 " + type);
		Assert.False(missions.nextToMapMenu);
		Assert.Equal("0 Menu", shown("popUp") + " " + shown("level"));
	}

	[Theory]
	[InlineData("Menu")]
	[InlineData("Garage")]
	public void MenuAndGarageKeepTheCar(string level)
	{
		click("Paris");
		// The car is taken after the Paris click, so the check shows that the same object is still
		// the only car after the next load.
		GameObject car = GameObject.FindWithTag("Player");
		click(level);
		Assert.Same(car, Assert.Single(GameObject.FindGameObjectsWithTag("Player")));
		Assert.Equal(level, shown("level"));
	}
}
