/// <summary>
/// The Andar Bahar table's buttons that UiManager turns on and off; All means every one of them.
/// </summary>
public enum Buttons
{
    All,
    Rebet,
    Clear,
    History,
    Rules,
    Exit
}
