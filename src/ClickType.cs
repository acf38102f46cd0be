/// <summary>
/// What a GUIClickEventReceiver does when clicked, in the order of its OnClick cases.
/// </summary>
public enum ClickType
{
	StartGame, EndGame, Restart, MainMenu, Menu, Pause, Resume, SwitchCam, Play, easy, medium, hard,
	download, Garage, Option, Back, Shop, A12, Paris, PeriphS, PeriphN, A14, A3, A4, sameWay, Missions,
	Infini, MissionsGui, nextMission, backSelect, backToCarte, backOption, None, credit, backcredit,
	tutorial, backTuto
}
