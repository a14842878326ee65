/// <summary>
/// Shows the winning number of the neighbours mini timer table, as the timer table's results do.
/// </summary>
public class NERShowResultsMiniTimer : NERShowResultsTimer
{
}
