/// <summary>
/// Lists seven button colors, with WHITE as the zero default.
/// </summary>
public enum ButtonColors
{
    WHITE,
    ORANGE,
    RED,
    GREEN,
    PURPLE,
    BLUE,
    YELLOW,
}
