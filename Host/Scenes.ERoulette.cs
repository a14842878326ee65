// Scene "ERoulette": the European roulette table (NERGameLogic). Spots are named by their position within their group
// (Straight/0..36, Split/1..57, Street/1..12, Corner/1..22, Line/1..11: call Straight/17 OnClick); the ball drops
// into the wheel with `trigger Wheel Ball`.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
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
        var chips = new UnityEngine.Events.UnityAction[] { gl.AddChip2, gl.AddChip5, gl.AddChip10, gl.AddChip50, gl.AddChip100, gl.AddChip500, gl.AddChip1k, gl.AddChip3k };
        string[] values = { "2", "5", "10", "50", "100", "500", "1000", "3000" };
        gl.betChips = values.Select((v, i) => Btn("Chip" + v, null, chips[i]).GetComponent<Button>()).ToArray();
        gl.SpriteChips = values.Select(v => new Sprite { name = v }).ToList();
        gl.pfChipPlaced = EngineLoop.Prefab(Obj("pfChipPlaced", null, null, typeof(Image))).transform;
        Obj("Toggle", null, null, typeof(Toggle));
        Obj("HistoryWindow", null, null);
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

        // The inside bets, their server codes given by NERouletteObjectRename in list order.
        var rename = Obj("ObjectRename", null, null, typeof(NERouletteObjectRename)).GetComponent<NERouletteObjectRename>();
        List<NERAllBets> Spots(string group, NERAllBets.BetType type, int first, int count)
        {
            Transform parent = (GameObject.Find(group) ?? Obj(group, null, null)).transform;
            return Enumerable.Range(first, count).Select(n =>
            {
                var s = Obj(n.ToString(), parent, null, typeof(Image), typeof(NERAllBets)).GetComponent<NERAllBets>();
                s.betType = type;
                s.minBetLimit = 2;
                s.maxBetLimit = 10000;
                return s;
            }).ToList();
        }
        rename.numberObjects = Spots("Straight", NERAllBets.BetType.STRAIGHT, 0, 37);
        rename.SPLIT1stObjects = Spots("Split", NERAllBets.BetType.SPLIT, 1, 33);
        rename.SPLIT2ndObjects = Spots("Split", NERAllBets.BetType.SPLIT, 34, 24);
        rename.STREETObjects = Spots("Street", NERAllBets.BetType.STREET, 1, 12);
        rename.CORNERObjects = Spots("Corner", NERAllBets.BetType.CORNER, 1, 22);
        rename.LINEObjects = Spots("Line", NERAllBets.BetType.LINE, 1, 11);
    }
}
