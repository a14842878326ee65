/// <summary>
/// Base for the Lucky 36 mini timer table manager (socket game): the same bet totals, limits and
/// chip references as the timer table's base.
/// </summary>
public abstract class ERGameManagerMiniTimer : ERGameManagerTimer
{
}
