// Scene "SpecialAmRouletteTimer": the American roulette table on the server's clock, SpAmGameLogicTimer with the
// SpAm*Timer helpers. A bet: `click Chip10`, `click Numbers/17`, taken off with `click Numbers/17 right`, and so on
// the other bets (SpAmOtherBets in Scenes.FunRouletteTimer.cs: Split/5, Dozen/2, Outside/1 ...); the bets go
// when betting closes; the wheel stops after `trigger BaseWheel Ball`; `click Leave`. History and Rules open their
// windows (CloseHistory, CloseRules); Refresh takes a top-up in.
using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
    static void SpecialAmRouletteTimer()
    {
        var logic = Obj("GameLogic", null, "GameController", typeof(AudioSource), typeof(SpAmCloseCamTimer), typeof(SpAmGameLogicTimer)).GetComponent<SpAmGameLogicTimer>();
        // The wheel: the ball under the speed manager, the pockets "0".."37" ("00") on its inner wheel.
        var balls = Obj("BallManager", null, null, typeof(Rigidbody), typeof(SpAmBallSpeedManagerTimer)).GetComponent<SpAmBallSpeedManagerTimer>();
        balls.bIsSpAmRoulette = true;
        balls._ball = Obj("Ball", balls.transform, "Player", typeof(Rigidbody), typeof(SphereCollider)).transform;
        balls.innerWheel = Obj("InnerWheel", balls.transform, null).transform;
        for (int i = 0; i < 38; i++) Obj(i.ToString(), balls.innerWheel, null, typeof(SpAmBallCollisionForceTimer));
        Obj("BaseWheel", null, null, typeof(SpAmBaseRotationTimer)).GetComponent<SpAmBaseRotationTimer>().speed = 20;
        Obj("Object004", null, null);
        // The board: the straight-up spots are the result cells, each with its number's clip.
        var results = Obj("Results", null, null, typeof(AudioSource), typeof(SpAmShowResultsTimer)).GetComponent<SpAmShowResultsTimer>();
        results.numParent = Obj("Numbers", null, null).transform;
        string[] numbers = new string[38];
        for (int i = 0; i < 38; i++)
        {
            var spot = Obj(numbers[i] = i.ToString(), results.numParent, null, typeof(Image), typeof(Button), typeof(SpAmAllBetsTimer)).GetComponent<SpAmAllBetsTimer>();
            spot.GetComponent<Button>().onClick.AddListener(spot.OnClick);
            spot.betType = SpAmAllBetsTimer.BetType.STRAIGHT;
            spot.maxBetLimit = 5000;
        }
        Resources.AddFolder("AudioClips", numbers);
        SpAmOtherBets(typeof(SpAmAllBetsTimer));
        Obj("BetRegion", null, null);
        var chip = Obj("Chip", null, null);
        Obj("Text", chip.transform, null, typeof(Text));
        logic.chipPlacedPrefab = EngineLoop.Prefab(chip).transform;
        logic.betChips = SpAmChips(logic.AddChip2, logic.AddChip5, logic.AddChip10, logic.AddChip50, logic.AddChip100, logic.AddChip500, logic.AddChip1k, logic.AddChip3k);
        logic.clearButton = Btn("Clear", null, logic.ClearAllBet);
        logic.doubleButton = Btn("Double", null, logic.DoubleBet);
        logic.rebetButton = Btn("Rebet", null, logic.Rebet);
        logic.RefreshButton = Btn("Refresh", null, logic.RefreshChips);
        Btn("Leave", null, logic.LevelSelect);
        RouletteWindows(logic);
    }
}
