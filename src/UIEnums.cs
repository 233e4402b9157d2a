/// <summary>
/// What a popup is for: the connecting notice, or a message shown for a moment.
/// </summary>
public enum PopupState
{
    Connect,
    Show
}

/// <summary>
/// The menu page UIManager is on.
/// </summary>
public enum UIPages
{
    mainmenu,
    rooms,
    inroom
}
