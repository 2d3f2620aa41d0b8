/// <summary>
/// Settings and state shared by the scenes.
/// </summary>
public static class MyDefine {
	public static float volumn = 1;
	/// <summary>
	/// The game is paused (exit panel open, level over).
	/// </summary>
	public static bool isStoped;
	/// <summary>
	/// The menu panel to open: 0 map, 1 setting, 2 more, 3 rank.
	/// </summary>
	public static int panelID;
	public static bool sceneMusicOn;
	public static bool isBack;
	public static int mapID;
	public static int nowLevel;
	public static bool menuPanelIsMoving;
	public static bool isBackToWelcome;

	/// <summary>
	/// A new visit to the welcome scene starts unpaused.
	/// </summary>
	public static void Init () {
		isStoped = false;
		menuPanelIsMoving = false;
	}
}
