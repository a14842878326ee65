/// <summary>
/// Shows the winning number of the mini timer table, as the timer table's results do.
/// </summary>
public class ERShowResultsMiniTimer : ERShowResultsTimer
{
}
