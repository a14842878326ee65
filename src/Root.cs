using System;
using System.Collections.Generic;

/// <summary>
/// The rule videos' list as GlobalRulePlayer reads it from the remote JSON: one entry per game.
/// </summary>
[Serializable]
public class Root
{
    public List<Game> games;
}
