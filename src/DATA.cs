/// <summary>
/// The game's static values, handed between scenes.
/// </summary>
[System.Serializable]
public class DATA
{
	// The scene that the "levelload" scene is to load.
	public static string levelToLoad;
	// Options: 1 = steering buttons in the corners; 1 = tilt control.
	public static int optSteerPos;
	public static int optControlType;
}
