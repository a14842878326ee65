// Scene "FunRouletteTimer": the American roulette table on a timer, SpAmGameLogicTimer2 with the SpAm*Timer2 helpers.
// A bet: `click Chip10`, `click Numbers/17` (`click Numbers/17 right` takes a chip off), and so on the other bets
// (SpAmOtherBets: Split/5, Dozen/2, Outside/1 ...); `click BetOK` sends the bets;
// the wheel stops after `trigger BaseWheel Ball`; `click TakeWin`; `click LeaveTable`. History and Rules (the payouts)
// open their windows (CloseHistory, CloseRules); Refresh takes a top-up in.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public static partial class Scenes
{
    static void FunRouletteTimer()
    {
        var logic = Obj("GameLogic", null, "GameController", typeof(AudioSource), typeof(SpAmCloseCamTimer2), typeof(SpAmGameLogicTimer2)).GetComponent<SpAmGameLogicTimer2>();
        // The wheel: the ball under the speed manager, the pockets "0".."37" ("00") on its inner wheel.
        var balls = Obj("BallManager", null, null, typeof(Rigidbody), typeof(SpAmBallSpeedManagerTimer2)).GetComponent<SpAmBallSpeedManagerTimer2>();
        balls.bIsSpAmRoulette = true;
        balls._ball = logic.ballPosition = Obj("Ball", balls.transform, "Player", typeof(Rigidbody), typeof(SphereCollider)).transform;
        balls.innerWheel = Obj("InnerWheel", balls.transform, null).transform;
        for (int i = 0; i < 38; i++) Obj(i.ToString(), balls.innerWheel, null, typeof(SpAmBallCollisionForceTimer2));
        Obj("BaseWheel", null, null, typeof(SpAmBaseRotationTimer2)).GetComponent<SpAmBaseRotationTimer2>().speed = 20;
        Obj("Object004", null, null);
        // The board: the straight-up spots are the result cells, each with its number's clip.
        var results = Obj("Results", null, null, typeof(AudioSource), typeof(SpAmShowResultsTimer2)).GetComponent<SpAmShowResultsTimer2>();
        results.numParent = Obj("Numbers", null, null).transform;
        string[] numbers = new string[38];
        for (int i = 0; i < 38; i++)
        {
            var spot = Obj(numbers[i] = i.ToString(), results.numParent, null, typeof(BoxCollider), typeof(Image), typeof(Button), typeof(SpAmAllBetsTimer2)).GetComponent<SpAmAllBetsTimer2>();
            spot.GetComponent<Button>().onClick.AddListener(spot.OnClick);
            spot.betType = SpAmAllBetsTimer2.BetType.STRAIGHT;
            spot.maxBetLimit = 5000;
        }
        Resources.AddFolder("AudioClips", numbers);
        SpAmOtherBets(typeof(SpAmAllBetsTimer2), typeof(BoxCollider));
        Obj("BetRegion", null, null);
        Obj("GlobalToolTip", null, null, typeof(GlobalToolTip));
        var chip = Obj("Chip", null, null);
        Obj("Text", chip.transform, null, typeof(Text));
        logic.ChipObj = EngineLoop.Prefab(chip).transform;
        logic.betChips = SpAmChips(logic.AddChip2, logic.AddChip5, logic.AddChip10, logic.AddChip50, logic.AddChip100, logic.AddChip500, logic.AddChip1k, logic.AddChip3k);
        logic.betOkButton = Btn("BetOK", null, logic.OnClickBet);
        logic.takeWinButton = Btn("TakeWin", null, logic.OnWinTaken);
        logic.clearButton = Btn("Clear", null, logic.ClearAllBet);
        logic.doubleButton = Btn("Double", null, logic.DoubleBet);
        logic.rebetButton = Btn("Rebet", null, logic.Rebet);
        logic.leaveTable = Btn("LeaveTable", null, logic.LevelSelect).GetComponent<Button>();
        logic.RefreshButton = Btn("Refresh", null, logic.RefreshChips);
        logic.m_CUICamera = Obj("UICamera", null, null, typeof(Camera));
        // The rules window shows the payouts the script writes as it opens.
        var rules = RouletteWindows(logic).transform;
        foreach (string bet in new[] { "straight", "split", "street", "corner", "dozen", "evenodd", "six", "zerofivebets" })
            ERSet(logic, "payoutfor" + bet, Obj("payoutfor" + bet, rules, null, typeof(Text)).GetComponent<Text>());
        // The menu button's fourth child is its icon, tinted each round.
        logic.Menubutton = Obj("Menubutton", null, null, typeof(Button)).GetComponent<Button>();
        for (int i = 0; i < 4; i++) Obj("MenuItem" + i, logic.Menubutton.transform, null, typeof(Image));
        Obj("pink_circle", null, null, typeof(Image));
        Obj("AlertMsg", Obj("AlertBox", null, null).transform, null, typeof(Text));
    }

    // The board's other bets by group, each spot named by its position in it as getnos counts them: Split/1..57,
    // Street/1..12, Corner/1..22, Five/1..9, Line/1..11, Dozen/1..3, Column/1..3 and Outside/1..6 (red, black, even,
    // odd, 1to18, 19to36).
    static readonly (string group, int type, int count)[] OtherBets =
        { ("Split", 2, 57), ("Street", 3, 12), ("Corner", 4, 22), ("Five", 5, 9), ("Line", 6, 11), ("Dozen", 7, 3), ("Column", 8, 3), ("Outside", 0, 6) };

    // The American tables' other bets: spots of the given class, a click betting and a right click taking the stake off
    // as on Numbers.
    static void SpAmOtherBets(Type spot, params Type[] with)
    {
        foreach (var (group, type, count) in OtherBets)
        {
            var parent = Obj(group, null, null).transform;
            for (int n = 1; n <= count; n++)
            {
                var s = Obj(n.ToString(), parent, null, with.Concat(new[] { typeof(Image), typeof(Button), spot }).ToArray()).GetComponent(spot);
                s.GetComponent<Button>().onClick.AddListener((UnityAction)Delegate.CreateDelegate(typeof(UnityAction), s, "OnClick"));
                ERSet(s, "betType", Enum.ToObject(spot.GetField("betType").FieldType, type));
                ERSet(s, "maxBetLimit", 5000);
            }
        }
    }

    // The chip buttons Chip2 .. Chip3k, each choosing its chip.
    static Button[] SpAmChips(params UnityAction[] choose)
    {
        string[] names = { "2", "5", "10", "50", "100", "500", "1k", "3k" };
        var chips = new Button[names.Length];
        for (int i = 0; i < names.Length; i++) chips[i] = Btn("Chip" + names[i], null, choose[i]).GetComponent<Button>();
        return chips;
    }
}
