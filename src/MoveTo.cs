/// <summary>
/// NextLevelController holds one and uses nothing of it.
/// </summary>
public class MoveTo {
}
