// Card roulette (CRGameLogic; no scene name in the code, so "CRoulette"): the table object the bets find by tag; the ball
// (tag Player) under its manager, and the pockets "0".."36"; the board's straight bets on "Board"; the Spin button; the
// rebet button, hidden as at the start of a round; the Android link's tooltip spot.
using UnityEngine;

public static partial class Scenes
{
    static void CRoulette()
    {
        var logic = Obj("GameLogic", null, "GameController", typeof(CRGameLogic)).GetComponent<CRGameLogic>();
        var rebet = Obj("Rebet", null, null);
        rebet.SetActive(false);
        logic.rebetButton = rebet;
        var wheel = Obj("Wheel", null, null, typeof(CRBallSpeedManager));
        Obj("Ball", wheel.transform, "Player", typeof(Rigidbody), typeof(SphereCollider));
        var inner = Obj("InnerWheel", wheel.transform, null);
        for (int n = 0; n <= 36; n++) Obj(n.ToString(), inner.transform, null, typeof(BoxCollider), typeof(CRBallCollisionForce)).GetComponent<BoxCollider>().isTrigger = true;
        logic.ballManager = wheel.GetComponent<CRBallSpeedManager>();
        var board = Obj("Board", null, null);
        for (int n = 0; n <= 36; n++)
        {
            var spot = Btn(n.ToString(), board.transform).AddComponent<CRAllBets>();
            spot.betType = CRAllBets.BetType.STRAIGHT;
            spot.minBetLimit = 10;
            spot.maxBetLimit = 100;
            spot.GetComponent<UnityEngine.UI.Button>().onClick.AddListener(spot.OnClick);
        }
        Btn("Spin", null, logic.Spin);
        Obj("AndroidAppLink", null, null, typeof(UnityEngine.UI.Image), typeof(CRAndroidAppLink));
    }
}
