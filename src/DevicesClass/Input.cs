/// <summary>
/// Names four cascaded input pairs, from ONE_TWO through SEVEN_EIGHT.
/// </summary>
public enum CascadedInputs
{
    ONE_TWO,
    THREE_FOUR,
    FIVE_SIX,
    SEVEN_EIGHT
}
