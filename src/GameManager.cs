/// <summary>
/// One instance for the whole game. a1 is true while a scoop in the bowl scene waits to be delivered.
/// </summary>
public class GameManager {
	public static GameManager Instance = new GameManager ();
	public bool a1;
}
