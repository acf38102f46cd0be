// The start, doing the engine's and NGUI's part: builds the scene that the missing scene file would
// hold, then takes its arguments in turn (see README.md) and prints the state after each.
using System;
using System.Linq;
using UnityEngine;

public static class MenuScene
{
	/// <summary>
	/// Order matters: indexes 0 to 5 go to NGUIManager's title, select, option, shop, carte and
	/// credit fields, and panels[4] is the parent of the map buttons.
	/// </summary>
	public static GameObject[] panels;
	public static GameObject[] maps;
	/// <summary>
	/// One receiver serves every click that is not a map button, and run overwrites its clickType
	/// before each OnClick.
	/// </summary>
	static GUIClickEventReceiver menuButton;
	static GameObject tuto;

	static GameObject make(string name, GameObject parent, string tag = "Untagged", bool active = true)
	{
		GameObject made = new GameObject(name) { tag = tag };
		made.transform.parent = parent?.transform;
		made.SetActive(active);
		return made;
	}

	public static void build()
	{
		GameObject root = make("UI Root", null);
		panels = new[] { "Panel_Title", "Panel_Select", "Panel_Option", "Panel_Shop", "Panel_Carte", "Panel_Credit" }.Select(name => make(name, root, active: name == "Panel_Title")).ToArray();
		// run looks for this tag afterwards to tell whether a level load has emptied the scene.
		GameObject manager = make("Manager", null, "MissionManage");
		NGUIManager ngui = manager.AddComponent<NGUIManager>();
		(ngui.panelTitle, ngui.panelSelect, ngui.panelOption, ngui.panelShop, ngui.panelCarte, ngui.panelCredit) = (panels[0], panels[1], panels[2], panels[3], panels[4], panels[5]);
		manager.AddComponent<GameManager>();
		manager.AddComponent<GUIManager>().panelEndGame = make("Panel_EndGame", root, active: false);
		manager.AddComponent<MissionManager>();
		manager.AddComponent<GoogleAnalytics>();
		GameObject camera = make("Main Camera", null, "MainCamera");
		camera.AddComponent<CameraFollow>();
		camera.AddComponent<CameraFollowCockpit>().enabled = false;
		// A car is made only when no active Player-tagged object is found, so one that outlived a
		// level load is reused rather than doubled.
		if (GameObject.FindWithTag("Player") == null)
		{
			Car car = make("Car", null, "Player").AddComponent<Car>();
			// The material starts with no textures, so state shows an empty cubemap until
			// something sets _Cube.
			car.body = new Material();
			(car.cubeMapParis, car.cubeMapPeriphSud, car.cubeMapPeriphNord, car.cubeMapForet, car.cubeMapTunnel) = (new Cubemap { name = "Paris" }, new Cubemap { name = "PeriphSud" }, new Cubemap { name = "PeriphNord" }, new Cubemap { name = "Foret" }, new Cubemap { name = "Tunnel" });
		}
		maps = new[] { "bouton_Paris", "bouton_PeriphSud", "bouton_PeriphNord", "bouton_A3", "bouton_A4", "bouton_A12-A13", "bouton_A14" }.Select(name => make(name, panels[4], "choixInfini")).ToArray();
		foreach (GameObject map in maps)
		{
			// Maps start with ClickType.None, which keeps them out of state's maps list until
			// their type is set.
			map.AddComponent<GUIClickEventReceiver>().clickType = ClickType.None;
			UIButton button = map.AddComponent<UIButton>();
			(button.normalSprite, button.disabledSprite) = ("open", "locked");
			map.AddComponent<BoxCollider>();
			map.AddComponent<ActiveOrLockBCarte>().uiTarget = map.AddComponent<UISprite>();
		}
		tuto = make("Panel_Tuto", root, "tuto", false);
		menuButton = make("Button", panels[0]).AddComponent<GUIClickEventReceiver>();
		menuButton.gameObject.AddComponent<UIPopupList>();
		menuButton.gameObject.AddComponent<UIToggle>();
		// No engine calls Start here, so it is called by hand once every component on the buttons
		// exists.
		foreach (GUIClickEventReceiver receiver in maps.Select(map => map.GetComponent<GUIClickEventReceiver>()).Append(menuButton))
		{
			receiver.Start();
		}
	}

	/// <summary>
	/// Forms are tried in order: OnValueChangeX=value sets the popup and toggle, then calls method
	/// X by reflection; any other key=number is stored with SetInt, and int.Parse throws on a
	/// non-number; a map button's name clicks it; anything else must name a ClickType or Enum.Parse
	/// throws. MissionOnRoad=1, for example, stores 1.
	/// </summary>
	public static void run(string argument)
	{
		string[] pair = argument.Split('=');
		GameObject map = Array.Find(maps, each => each.name == argument);
		if (pair.Length == 2 && pair[0].StartsWith("OnValueChange"))
		{
			menuButton.GetComponent<UIPopupList>().value = pair[1];
			UIToggle.current = menuButton.GetComponent<UIToggle>();
			UIToggle.current.value = pair[1] == "on";
			// An unknown method name makes GetMethod return null, and the Invoke call then throws.
			typeof(GUIClickEventReceiver).GetMethod(pair[0]).Invoke(menuButton, null);
		}
		else if (pair.Length == 2)
		{
			PlayerPrefs.SetInt(pair[0], int.Parse(pair[1]));
		}
		else if (map != null)
		{
			if (map.GetComponent<BoxCollider>().enabled)
			{
				map.GetComponent<GUIClickEventReceiver>().OnClick();
			}
		}
		else
		{
			menuButton.clickType = Enum.Parse<ClickType>(argument);
			menuButton.OnClick();
		}
		// A click that loaded a level leaves no MissionManage object, so the menu scene is built
		// again and panels and maps point at the new objects.
		if (GameObject.FindWithTag("MissionManage") == null)
		{
			build();
		}
	}

	/// <summary>
	/// Pairs are joined with single spaces, which the tests split on; keys missing from PlayerPrefs
	/// show as 0 or empty, and an active car and camera must be found or this throws.
	/// </summary>
	public static string state()
	{
		GameObject camera = GameObject.FindWithTag("MainCamera");
		Texture reflection = GameObject.FindWithTag("Player").GetComponent<Car>().body.GetTexture("_Cube");
		return "level=" + Application.loadedLevelName
			+ " panel=" + Array.Find(panels, panel => panel.activeSelf)?.name
			+ " endGame=" + GUIManager.instance.panelEndGame.activeSelf
			+ " tutorial=" + tuto.activeSelf
			+ " camera=" + (camera.GetComponent<CameraFollow>().enabled ? "CameraFollow" : "CameraFollowCockpit")
			+ " running=" + GameManager.instance.run
			+ " timeScale=" + Time.timeScale
			+ " cubemap=" + reflection?.name
			+ " maps=" + string.Join(",", maps.Where(map => map.GetComponent<BoxCollider>().enabled && map.GetComponent<GUIClickEventReceiver>().clickType != ClickType.None).Select(map => map.name))
			+ " language=" + I2.Loc.LocalizationManager.CurrentLanguage
			+ string.Concat(new[] { "DifficultyLevel", "popUp", "MissionOnRoad", "choixSens" }.Select(key => " " + key + "=" + PlayerPrefs.GetInt(key)))
			+ string.Concat(new[] { "CarteSelect", "LangageSelect", "bruitage", "Musique", "Vibreur" }.Select(key => " " + key + "=" + PlayerPrefs.GetString(key)));
	}

	static void Main(string[] arguments)
	{
		// Loading Menu first empties the scene before build fills it, and each argument then
		// prints itself followed by state.
		Application.LoadLevel("Menu");
		build();
		foreach (string argument in arguments)
		{
			run(argument);
			Console.WriteLine(argument + " " + state());
		}
	}
}
