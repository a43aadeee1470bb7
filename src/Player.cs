/// <summary>
/// The player held by GameManager.
/// </summary>
public class Player
{
}
