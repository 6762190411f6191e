/// <summary>
/// The game's static values, handed between scenes.
/// </summary>
[System.Serializable]
public class DATA
{
	// The scene that the "levelload" scene is to load.
	public static string levelToLoad;
	// Option 1 puts the steering buttons in the corners.
	public static int optSteerPos;
	// Option 1 is tilt control.
	public static int optControlType;
}
