/// <summary>
/// Room custom property keys; callers use their names (ToString) as the Hashtable keys.
/// </summary>
public enum RoomKeys
{
    Password,
    GameMode,
    State
}

/// <summary>
/// Player custom property keys; callers use their names (ToString) as the Hashtable keys.
/// </summary>
public enum PlayerKeys
{
    PlayerAvatar,
    PlayerToken,
    PlayerLogo
}
