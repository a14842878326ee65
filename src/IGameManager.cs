/// <summary>
/// What the timer modules (TimerGameModule, TimerControllerModule) need from a timer game's
/// manager: the round's elapsed time from the server, the zone callbacks and the way out.
/// </summary>
public interface IGameManager
{
    // Raised by the manager once the server has answered GetTime with a fresh elapsed time.
    bool bUpdateTheTimer { get; set; }

    // Asks the server for the round's elapsed time (the *_TIMER_INFO request).
    void GetTime();

    // The elapsed seconds the next countdown starts from.
    float SetTime();

    // Called when a new round's countdown starts.
    void Reset();

    // Called every tick with the zone name ("RedZone", "NormalZone", ...) and the seconds left.
    void SetUpZoneRelatedProcess(string name, float timeValue);

    void CloseApp();

    // Shows the "something went wrong" alert.
    void ShowAlert();
}
