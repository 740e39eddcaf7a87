// The game's scenes, built in code (scenes are not written as files).
public static class Scenes
{
	public static void Register() { }
	public static string Show() { return ""; }
}
