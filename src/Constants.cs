/// <summary>
/// Game state shared by the menus and the level; it lives as long as the game runs.
/// </summary>
public class Constants {
	// Stars won in each of the 20 levels, 0 to 3.
	public static int[] starsPerLevel = new int[20];
	public static int selectedLevel;
	// Build index that the loading screen loads.
	public static int scenetoload;
	public static float score;
	public static bool isGameOver;
	public static bool isParkingComplete;
	public static bool seatbelt;
}
