/// <summary>
/// Both enums here put NONE first, making it their zero default.
/// </summary>
public enum ButtonCommandIDs
{
    NONE
}

public enum ButtonCommands
{
    NONE,
    LOAD_MENU,
    SHOW_MORE,
    HOME,
    ENTER,
    NUMERIC,
    UP,
    NEXT,
    PREVIOUS
}
