/// <summary>
/// Whether a match is played over the network (Online) or on this device (offline).
/// Online stays first (value 0).
/// </summary>
public enum GameMode
{
    Online,
    offline
}

/// <summary>
/// Who plays a seat: the computer, the local player, a player on another device, or nobody.
/// </summary>
public enum PlayerType
{
    AI,
    Human,
    Net,
    NONE
}

/// <summary>
/// A seat's home base; the values are the player numbers 1 to 4 (the code casts between them).
/// </summary>
public enum Base
{
    base1 = 1,
    base2 = 2,
    base3 = 3,
    base4 = 4
}

/// <summary>
/// The two sides of team mode.
/// </summary>
public enum Team
{
    teamA,
    teamB
}
