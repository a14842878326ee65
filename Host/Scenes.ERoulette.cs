// Scene "ERoulette": the European roulette table (NERGameLogic). Spots are named by their position within their group
// (Straight/0..36, Split/1..57, Street/1..12, Corner/1..22, Line/1..11, and the outside bets RED/1, BLACK/2, EVEN/3,
// ODD/4, 1to18/5, 19to36/6, 1st12/1..3rd12/3, Column1/1..Column3/3, and the bets beside zero Five/2, 3, 5, 6, 8, 9:
// click Straight/17); the ball drops into the wheel with `trigger Wheel Ball`. History and Rules open their windows
// (CloseHistory, CloseRules close them); Refresh takes a top-up in; AutoSpinPlus and AutoSpinMinus step the auto-spin
// count.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public static partial class Scenes
{
    static void ERoulette()
    {
        var g = Obj("GameLogic", null, "GameController", typeof(AudioSource), typeof(Camera), typeof(NERCloseCam), typeof(NERGameLogic));
        var gl = g.GetComponent<NERGameLogic>();
        g.GetComponent<NERCloseCam>().camPosition = Obj("CloseCamera", null, null, typeof(Camera)).transform;
        gl.m_CUICamera = g;
        gl.otherScript = Obj("OtherScript", null, null, typeof(BingoAtlas));
        gl.spinButton = Btn("Spin", null, gl.sendBetsInfo);
        gl.clearButton = Btn("Clear", null, gl.ClearAllBet);
        gl.doubleButton = Btn("Double", null, gl.DoubleBet);
        gl.doubleButton.AddComponent<BlinkEffect>();
        gl.doubleButton.AddComponent<tweenButton>();
        gl.rebetButton = Btn("Rebet", null, gl.Rebet);
        gl.StopButton = Btn("Stop", null, gl.stopautoplay);
        Btn("Close", null, gl.LevelSelect);
        gl.RefreshButton = Btn("Refresh", null, gl.RefreshChips);
        ERSet(gl, "autoSpinPlusBtn", Btn("AutoSpinPlus", null, gl.autoSpinPlus).GetComponent<Button>());
        ERSet(gl, "autoSpinMinusBtn", Btn("AutoSpinMinus", null, gl.autoSpinMinus).GetComponent<Button>());
        RouletteWindows(gl);
        var chips = new UnityEngine.Events.UnityAction[] { gl.AddChip2, gl.AddChip5, gl.AddChip10, gl.AddChip50, gl.AddChip100, gl.AddChip500, gl.AddChip1k, gl.AddChip3k };
        string[] values = { "2", "5", "10", "50", "100", "500", "1000", "3000" };
        gl.betChips = values.Select((v, i) => Btn("Chip" + v, null, chips[i]).GetComponent<Button>()).ToArray();
        gl.SpriteChips = values.Select(v => new Sprite { name = v }).ToList();
        gl.pfChipPlaced = EngineLoop.Prefab(Obj("pfChipPlaced", null, null, typeof(Image))).transform;
        Obj("Toggle", null, null, typeof(Toggle));
        Obj("BetRegion", null, null);
        gl.AlertBox = Obj("AlertBox", null, null);
        Obj("AlertMsg", gl.AlertBox.transform, null, typeof(Text));

        // The wheel (trigger of the ball) with its pockets, and the ball carried by the ball manager; the result label's
        // NERShowResults is the wheel's placeholder.
        var wheel = Obj("Wheel", null, null, typeof(NERBaseRotation));
        Obj("Object004", null, null);
        var bm = Obj("BallManager", null, null, typeof(Rigidbody), typeof(NERBallSpeedManager)).GetComponent<NERBallSpeedManager>();
        bm.innerWheel = wheel.transform;
        bm._ball = gl.ballPosition = Obj("Ball", bm.transform, "Player", typeof(Rigidbody), typeof(SphereCollider)).transform;
        for (int i = 0; i <= 36; i++) Obj(i.ToString(), wheel.transform, null, typeof(NERBallCollisionForce));

        // The bet spots: inside bets get their server codes from NERouletteObjectRename (in list order); an outside bet's
        // code is the numbers it covers, as the game logic counts them (getnos).
        var rename = Obj("ObjectRename", null, null, typeof(NERouletteObjectRename)).GetComponent<NERouletteObjectRename>();
        List<NERAllBets> Spots(string group, NERAllBets.BetType type, int first, int count)
        {
            Transform parent = (GameObject.Find(group) ?? Obj(group, null, null)).transform;
            return Enumerable.Range(first, count).Select(n =>
            {
                var s = Obj(n.ToString(), parent, null, typeof(Image), typeof(Button), typeof(NERAllBets)).GetComponent<NERAllBets>();
                s.GetComponent<Button>().onClick.AddListener(s.OnClick);
                s.betType = type;
                s.minBetLimit = 2;
                s.maxBetLimit = 10000;
                if (type == NERAllBets.BetType.OTHER || type == NERAllBets.BetType.ZERO || type >= NERAllBets.BetType.DOZEN) ERSet(s, "serverBetPos", string.Join("-", gl.getnos((int)type, n)));
                return s;
            }).ToList();
        }
        rename.numberObjects = Spots("Straight", NERAllBets.BetType.STRAIGHT, 0, 37);
        rename.SPLIT1stObjects = Spots("Split", NERAllBets.BetType.SPLIT, 1, 33);
        rename.SPLIT2ndObjects = Spots("Split", NERAllBets.BetType.SPLIT, 34, 24);
        rename.STREETObjects = Spots("Street", NERAllBets.BetType.STREET, 1, 12);
        rename.CORNERObjects = Spots("Corner", NERAllBets.BetType.CORNER, 1, 22);
        rename.LINEObjects = Spots("Line", NERAllBets.BetType.LINE, 1, 11);
        string[] outside = { "RED", "BLACK", "EVEN", "ODD", "1to18", "19to36" };
        for (int i = 0; i < 6; i++) Spots(outside[i], NERAllBets.BetType.OTHER, i + 1, 1);
        for (int i = 1; i <= 3; i++) Spots(new[] { "", "1st12", "2nd12", "3rd12" }[i], NERAllBets.BetType.DOZEN, i, 1);
        for (int i = 1; i <= 3; i++) Spots("Column" + i, NERAllBets.BetType.COLUMN, i, 1);
        foreach (int n in new[] { 2, 3, 5, 6, 8, 9 }) Spots("Five", NERAllBets.BetType.ZERO, n, 1);
    }

    // The roulette tables' History and Rules, by the names their scripts use: History and Rules (ButtonHistory,
    // ButtonRules where the script has them) open HistoryWindow (m_gHistory), which holds the history columns the script
    // fills and CloseHistory, and RulesWindow (m_gRulesWindow), which holds CloseRules. Returns the rules window.
    static GameObject RouletteWindows(MonoBehaviour gl)
    {
        UnityAction Call(string method) => (UnityAction)Delegate.CreateDelegate(typeof(UnityAction), gl, method);
        void Set(string field, object value)
        {
            if (gl.GetType().GetField(field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic) != null) ERSet(gl, field, value);
        }
        var history = Obj("HistoryWindow", null, null);
        foreach (string column in new[] { "m_lNoLabel", "m_lBallPosLabel", "m_lPlayLabel", "m_lWonLabel", "m_lHandIDLabel" })
            ERSet(gl, column, Obj(column, history.transform, null, typeof(Text)).GetComponent<Text>());
        Btn("CloseHistory", history.transform, Call("HideHistory"));
        Set("m_gHistory", history);
        var rules = Obj("RulesWindow", null, null);
        Btn("CloseRules", rules.transform, Call("HideRules"));
        ERSet(gl, "m_gRulesWindow", rules);
        Set("ButtonHistory", Btn("History", null, Call("ShowHistory")).GetComponent<Button>());
        Set("ButtonRules", Btn("Rules", null, Call("ShowRules")).GetComponent<Button>());
        return rules;
    }
}
