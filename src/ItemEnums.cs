/// <summary>
/// What a shop or display item shows: the player's avatar, logo, token, or something else.
/// </summary>
public enum ItemType
{
    Avatar,
    Logo,
    Token,
    Others
}

/// <summary>
/// A shop item's state: not owned, owned, or the one in use.
/// </summary>
public enum ItemState
{
    disabled,
    enabled,
    selected
}

/// <summary>
/// Where an item is shown: in the main menu (UI image) or on the match board (sprite).
/// </summary>
public enum ItemPlace
{
    MainMenu,
    Game
}
