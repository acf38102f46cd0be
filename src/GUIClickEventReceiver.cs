/*
 * Handles NGUI button clicks and option changes, choosing each click's action from the clickType
 * set on the button. Start caches the NGUI manager singleton and the object tagged Player, and
 * OnClick uses both, so Start must have run before any click. Map buttons keep the player car
 * alive across the scene change, save the chosen map and direction in PlayerPrefs, and then load
 * the shared game scene. The Infini case rewrites clickType on other receivers, so what a map
 * button does later depends on the unlock flags read at that moment. The option toggles and the
 * language list save their choices as PlayerPrefs strings.
 */
using UnityEngine;

public class GUIClickEventReceiver : MonoBehaviour
{
	/// <summary>
	/// Selects which branch of OnClick runs. The Infini branch can overwrite it at runtime, and
	/// setting it to None makes the button do nothing.
	/// </summary>
	public ClickType clickType;
	NGUIManager	nguiManager;
	GameObject playerCar;
	public string nameChoixCarte;
	public int choixSensCir;

	bool launch = false;
	int rand;
	int rand2;

	public void Start(){
		nguiManager = NGUIManager.instance;
		playerCar = GameObject.FindWithTag("Player");
	}
	
	/// <summary>
	/// Clicks whose ClickType has no case in this switch have no effect, since there is no default
	/// branch.
	/// </summary>
	public void OnClick()
	{
		switch (clickType)
		{
		case ClickType.StartGame:
			GameManager.instance.startGame(false);
			break;
		case ClickType.EndGame:
			GUIManager.instance.showGUI(GUIState.EndGame);
			break;
		case ClickType.Restart:
			// Clears the popUp flag, then reloads the current scene by name so the level restarts
			// from its initial state.
			GameManager.instance.restartGame (true);
			PlayerPrefs.SetInt("popUp",0);
			Application.LoadLevel (Application.loadedLevelName);
			break;
		case ClickType.MainMenu:
			nguiManager.returnToTitle();
			break;
		case ClickType.Menu:
			// DontDestroyOnLoad keeps the car object in the next scene, where it would otherwise
			// be destroyed along with the current one.
			DontDestroyOnLoad(playerCar);
			Application.LoadLevel("Menu");
			break;
		case ClickType.Pause:
			GameManager.instance.pauseGame(true);
			break;
		case ClickType.Resume:
			GameManager.instance.pauseGame(false);
			break;
		case ClickType.SwitchCam:
			GameObject camObject = GameObject.FindWithTag("MainCamera");
			// Only CameraFollow's state is checked. If it is disabled, it is turned on and the
			// cockpit camera is turned off. Otherwise the two are swapped, including when both
			// happen to be enabled.
			if(camObject.GetComponent<CameraFollow>().enabled == false)
			{
				camObject.GetComponent<CameraFollow>().enabled = true;
				camObject.GetComponent<CameraFollowCockpit>().enabled = false;
			}
			else
			{
				camObject.GetComponent<CameraFollow>().enabled = false;
				camObject.GetComponent<CameraFollowCockpit>().enabled = true;
			}
			break;
		case ClickType.Play:
			nguiManager.activateSelectMode();
			break;
		case ClickType.easy:
			// The difficulty buttons differ only in the stored level, 1 to 3. Each also sets popUp
			// to 1 and moves on to map selection.
			PlayerPrefs.SetInt("DifficultyLevel",1);
			nguiManager.activateSelectMode();
			PlayerPrefs.SetInt("popUp",1);
			break;
		case ClickType.medium:
			PlayerPrefs.SetInt("DifficultyLevel",2);
			nguiManager.activateSelectMode();
			PlayerPrefs.SetInt("popUp",1);
			break;
		case ClickType.hard:
			PlayerPrefs.SetInt("DifficultyLevel",3);
			nguiManager.activateSelectMode();
			PlayerPrefs.SetInt("popUp",1);
			break;
		case ClickType.download:
			// The screen is logged only when the analytics singleton exists, but the store page
			// opens either way.
			if (GoogleAnalytics.instance) {
				GoogleAnalytics.instance.LogScreen("Download");
			}
			Application.OpenURL("market://details?id=com.example.vrgame");
			break;
		case ClickType.Garage:
			DontDestroyOnLoad(playerCar);
			Application.LoadLevel("Garage");
			break;
		case ClickType.Option:
			nguiManager.activateOption();
			break;
		case ClickType.Back:
			nguiManager.returnToTitle();
			break;
		case ClickType.Shop:
			nguiManager.activateShopMode();
			break;
		case ClickType.A12:
			break;
		case ClickType.Paris:
			// Every map button follows the same steps: keep and activate the car, switch its cube
			// map to match the map, save the map name in CarteSelect and choixSens as 3, then load
			// the same scene. Only CarteSelect and the cube map tell the maps apart.
			DontDestroyOnLoad(playerCar);
			playerCar.SetActive(true);
			playerCar.GetComponent<Car>().changeCubeMapParis();
			PlayerPrefs.SetString("CarteSelect","Paris");
			PlayerPrefs.SetInt("choixSens",3);
			Application.LoadLevel("Game_SceneParis");
			break;
		case ClickType.PeriphS:
			DontDestroyOnLoad(playerCar);
			playerCar.SetActive(true);
			playerCar.GetComponent<Car>().changeCubeMapPeriphSud();
			PlayerPrefs.SetString("CarteSelect","PeriphSud");
			PlayerPrefs.SetInt("choixSens",3);
			Application.LoadLevel("Game_SceneParis");
			break;
		case ClickType.PeriphN:
			DontDestroyOnLoad(playerCar);
			playerCar.SetActive(true);
			playerCar.GetComponent<Car>().changeCubeMapPeriphNord();
			PlayerPrefs.SetString("CarteSelect","PeriphNord");
			PlayerPrefs.SetInt("choixSens",3);
			Application.LoadLevel("Game_SceneParis");
			break;
		case ClickType.A14:
			break;
		case ClickType.A3:
			DontDestroyOnLoad(playerCar);
			playerCar.SetActive(true);
			playerCar.GetComponent<Car>().changeCubeMapForet();
			PlayerPrefs.SetString("CarteSelect","A3");
			PlayerPrefs.SetInt("choixSens",3);
			Application.LoadLevel("Game_SceneParis");
			break;
		case ClickType.A4:
			DontDestroyOnLoad(playerCar);
			playerCar.SetActive(true);
			playerCar.GetComponent<Car>().changeCubeMapTunnel();
			PlayerPrefs.SetString("CarteSelect","A4");
			PlayerPrefs.SetInt("choixSens",3);
			Application.LoadLevel("Game_SceneParis");
			break;
		case ClickType.sameWay:
			DontDestroyOnLoad(playerCar);
			playerCar.SetActive(true);
			playerCar.GetComponent<Car>().changeCubeMapTunnel();
			PlayerPrefs.SetString("CarteSelect","A4");
			PlayerPrefs.SetInt("choixSens",3);
			Application.LoadLevel("Game_SceneParis");
			break;
		case ClickType.Missions:
			break;
		case ClickType.Infini:
			// Shows the map panel and clears MissionOnRoad, then reconfigures every object tagged
			// choixInfini according to its GameObject name.
			nguiManager.activateCarte();
			PlayerPrefs.SetInt("MissionOnRoad",0);
			GameObject[] choixCarte = GameObject.FindGameObjectsWithTag("choixInfini");
			for(int i = 0; i < choixCarte.Length; i++)
			{
				// Each button first gets missEnable cleared and FonctionLock applied, and only
				// then is it unlocked or locked by name below.
				choixCarte[i].GetComponent<ActiveOrLockBCarte>().missEnable = false;
				choixCarte[i].GetComponent<ActiveOrLockBCarte>().FonctionLock();
				if(choixCarte[i].name == "bouton_A3")
				{
					// A missing key reads as 0, so a map counts as unlocked only when its flag is
					// exactly 1. A locked button gets ClickType None and its disabled sprite, and
					// its collider is turned off so it stops receiving clicks.
					if(PlayerPrefs.GetInt("Carte4") == 1)
						choixCarte[i].GetComponent<GUIClickEventReceiver>().clickType = ClickType.A3;
					else
					{
						choixCarte[i].GetComponent<GUIClickEventReceiver>().clickType = ClickType.None;
						choixCarte[i].GetComponent<ActiveOrLockBCarte>().uiTarget.spriteName = choixCarte[i].GetComponent<UIButton>().disabledSprite;
						choixCarte[i].GetComponent<BoxCollider>().enabled = false;
					}
				}
				// The A4 button is gated by Carte2, PeriphNord by Carte5 and PeriphSud by Carte3.
				// Paris is always unlocked, while A12-A13 and A14 are always locked.
				if(choixCarte[i].name == "bouton_A4")
				{
					if(PlayerPrefs.GetInt("Carte2") == 1)
						choixCarte[i].GetComponent<GUIClickEventReceiver>().clickType = ClickType.A4;
					else
					{
						choixCarte[i].GetComponent<GUIClickEventReceiver>().clickType = ClickType.None;
						choixCarte[i].GetComponent<ActiveOrLockBCarte>().uiTarget.spriteName = choixCarte[i].GetComponent<UIButton>().disabledSprite;
						choixCarte[i].GetComponent<BoxCollider>().enabled = false;
					}
				}
				if(choixCarte[i].name == "bouton_Paris")
				{
					choixCarte[i].GetComponent<GUIClickEventReceiver>().clickType = ClickType.Paris;
				}
				if(choixCarte[i].name == "bouton_PeriphNord")
				{
					if(PlayerPrefs.GetInt("Carte5") == 1)
						choixCarte[i].GetComponent<GUIClickEventReceiver>().clickType = ClickType.PeriphN;
					else
					{
						choixCarte[i].GetComponent<GUIClickEventReceiver>().clickType = ClickType.None;
						choixCarte[i].GetComponent<ActiveOrLockBCarte>().uiTarget.spriteName = choixCarte[i].GetComponent<UIButton>().disabledSprite;
						choixCarte[i].GetComponent<BoxCollider>().enabled = false;
					}
				}
				if(choixCarte[i].name == "bouton_PeriphSud")
				{
					if(PlayerPrefs.GetInt("Carte3") == 1)
						choixCarte[i].GetComponent<GUIClickEventReceiver>().clickType = ClickType.PeriphS;
					else
					{
						choixCarte[i].GetComponent<GUIClickEventReceiver>().clickType = ClickType.None;
						choixCarte[i].GetComponent<ActiveOrLockBCarte>().uiTarget.spriteName = choixCarte[i].GetComponent<UIButton>().disabledSprite;
						choixCarte[i].GetComponent<BoxCollider>().enabled = false;
					}
				}
				if(choixCarte[i].name == "bouton_A12-A13")
				{
					choixCarte[i].GetComponent<GUIClickEventReceiver>().clickType = ClickType.None;
					choixCarte[i].GetComponent<ActiveOrLockBCarte>().uiTarget.spriteName = choixCarte[i].GetComponent<UIButton>().disabledSprite;
					choixCarte[i].GetComponent<BoxCollider>().enabled = false;
				}
				if(choixCarte[i].name == "bouton_A14")
				{
					choixCarte[i].GetComponent<GUIClickEventReceiver>().clickType = ClickType.None;
					choixCarte[i].GetComponent<ActiveOrLockBCarte>().uiTarget.spriteName = choixCarte[i].GetComponent<UIButton>().disabledSprite;
					choixCarte[i].GetComponent<BoxCollider>().enabled = false;
				}
			}
			break;
		// Both mission buttons share this path. If the mission manager does not ask to go back to
		// the map menu, a mission starts on a random map. Otherwise the flag is cleared through
		// the singleton and the Menu scene loads.
		case ClickType.MissionsGui:
		case ClickType.nextMission:
			GameObject missionManager = GameObject.FindWithTag("MissionManage");
			PlayerPrefs.SetInt("popUp",0);

			if(!missionManager.GetComponent<MissionManager>().nextToMapMenu)
			{
				PlayerPrefs.SetInt("MissionOnRoad",1);
				// The integer overload of Random.Range excludes its upper bound, so mapIndex is 1,
				// 2 or 3, which selects PeriphSud, PeriphNord or A3.
				int mapIndex = UnityEngine.Random.Range (1,4);
				if(mapIndex == 0){
					PlayerPrefs.SetString("CarteSelect","Paris");
				}else if(mapIndex == 1){
					PlayerPrefs.SetString("CarteSelect","PeriphSud");
				}else if(mapIndex == 2){
					PlayerPrefs.SetString("CarteSelect","PeriphNord");
				}else if(mapIndex == 3){
					PlayerPrefs.SetString("CarteSelect","A3");
				}else if(mapIndex == 4){
					PlayerPrefs.SetString("CarteSelect","A4");
				}
				Application.LoadLevel("Game_SceneParis");
			}
			else
			{
				MissionManager.instance.nextToMapMenu = false;
				Application.LoadLevel("Menu");
			}
			break;
		case ClickType.backSelect:
			// Both back buttons reactivate the map panel before NGUIManager navigates back.
			nguiManager.activateCarte();
			nguiManager.returnToSelectMode();
			break;
		case ClickType.backToCarte:
			nguiManager.activateCarte();
			nguiManager.returnCarte();
			break;
		case ClickType.backOption:
			nguiManager.returnToTitleMenuOption();
			break;
		case ClickType.None:
			break;
		case ClickType.credit:
			nguiManager.activateCredit();
			break;
		case ClickType.backcredit:
			nguiManager.backTOption();
			break;
		case ClickType.tutorial:
			// The tutorial panel is looked up by name two levels above this button, so the button
			// must sit at exactly that depth in the hierarchy.
			transform.parent.parent.Find("Panel_Tuto").gameObject.SetActive(true);
			break;
		case ClickType.backTuto:
			// FindWithTag returns only active objects, so this hides the tutorial panel that is
			// currently shown.
			GameObject.FindWithTag("tuto").gameObject.SetActive(false);
			break;
		}
	}

	/// <summary>
	/// The "None" entry is ignored. Any other value is saved even if the localization system does
	/// not have that language, but the current language changes only when it does.
	/// </summary>
	public void OnValueChangeLangage()
	{
		if(GetComponent<UIPopupList>().value != "None")
		{
			PlayerPrefs.SetString("LangageSelect",GetComponent<UIPopupList>().value);
			if (I2.Loc.LocalizationManager.HasLanguage(GetComponent<UIPopupList>().value))
			{
				I2.Loc.LocalizationManager.CurrentLanguage = GetComponent<UIPopupList>().value;
			}
		}
	}
	/// <summary>
	/// UIToggle.current refers to the toggle raising the NGUI change event, so this method is
	/// meaningful only as a toggle callback. The state is stored as the strings "oui" or "non".
	/// </summary>
	public void OnValueChangeSoundB()
	{
		if(UIToggle.current.value)
		{
			PlayerPrefs.SetString("bruitage","oui");
		}
		else
		{
			PlayerPrefs.SetString("bruitage","non");
		}

	}
	/// <summary>
	/// Same pattern as the sound effects toggle, but stored under the key Musique.
	/// </summary>
	public void OnValueChangeSoundM()
	{
		if(UIToggle.current.value)
		{
			PlayerPrefs.SetString("Musique","oui");
		}
		else
		{
			PlayerPrefs.SetString("Musique","non");
		}
		
	}
	/// <summary>
	/// Same pattern again, stored under the key Vibreur.
	/// </summary>
	public void OnValueChangeVibror()
	{
		if(UIToggle.current.value)
		{
			PlayerPrefs.SetString("Vibreur","oui");
		}
		else
		{
			PlayerPrefs.SetString("Vibreur","non");
		}
		
	}
}
