/// <summary>
/// The player of the session and the choices made for the game.
/// </summary>
public class SessionPlayer
{
    public DifficultyLevel DifficultyLevel = DifficultyLevel.Normal;
}
