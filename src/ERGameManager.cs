using Sfs2X;
using Sfs2X.Core;

/// <summary>
/// Base for the Lucky 36 table manager on SmartFox (ERGameLogic): the bet totals, limits and chip
/// references of the timer table's base, plus the program's SmartFox connection and its replies.
/// </summary>
public abstract class ERGameManager : ERGameManagerTimer
{
    protected SmartFox sfxServer = NetworkManager.sfs;

    protected abstract void OnGameMoveResponse(BaseEvent evt);
}
