/// <summary>
/// Holds a player's ids, name, credentials, chip totals and table id; the constructor starts
/// strings empty and amounts at zero.
/// </summary>
public class UserData
{
    public string Id;
    public string Name;
    public double TotalChips;
    public double WonChips;
    public string CurrentTableId;
    public string UID;
    public string UPASS;

    public UserData()
    {
        Id = "";
        Name = "";
        UID = "";
        UPASS = "";
        TotalChips = 0;
        WonChips = 0;
        CurrentTableId = "";
    }
}
