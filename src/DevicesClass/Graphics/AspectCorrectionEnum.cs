/// <summary>
/// Lists the aspect-correction modes, with NONE as the zero default.
/// </summary>
public enum AspectCorrection
{
    NONE,
    BOX,
    FOURTEEN_BY_NINE,
    CROP,
    CUSTOM
}
