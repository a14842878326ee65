/// <summary>
/// The countdown zones a timer game reacts to; a zone's name in TimerControllerModule's zone list is
/// compared with these names.
/// </summary>
public enum ZoneType
{
    NormalZone,
    RedZone
}
