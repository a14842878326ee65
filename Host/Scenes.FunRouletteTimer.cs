// Scene "FunRouletteTimer": the American roulette table on a timer, SpAmGameLogicTimer2 with the SpAm*Timer2 helpers.
// A bet: `click Chip10`, `click Numbers/17` (`click Numbers/17 right` takes a chip off); `click BetOK` sends the bets;
// the wheel stops after `trigger BaseWheel Ball`; `click TakeWin`; `click LeaveTable`. History and Rules (the payouts)
// open their windows (CloseHistory, CloseRules); Refresh takes a top-up in.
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

    // The chip buttons Chip2 .. Chip3k, each choosing its chip.
    static Button[] SpAmChips(params UnityAction[] choose)
    {
        string[] names = { "2", "5", "10", "50", "100", "500", "1k", "3k" };
        var chips = new Button[names.Length];
        for (int i = 0; i < names.Length; i++) chips[i] = Btn("Chip" + names[i], null, choose[i]).GetComponent<Button>();
        return chips;
    }
}
