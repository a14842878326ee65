// Special roulette 12 (Roulette12GameLogic): the table object the bets and pockets find by tag, with the close camera the
// ball manager finds by name; the wheel with the ball (tag Player) and its pockets "0".."36"; the board's straight
// bets on "Board"; the Spin button; the rebet button, hidden as at the start of a round.
using UnityEngine;

public static partial class Scenes
{
    static void SpecialRoulette12()
    {
        var logic = Obj("GameLogic", null, "GameController", typeof(Roulette12GameLogic), typeof(Roulette12CloseCam), typeof(AudioSource)).GetComponent<Roulette12GameLogic>();
        var rebet = Obj("Rebet", null, null);
        rebet.SetActive(false);
        logic.rebetButton = rebet;
        var wheel = Obj("Wheel", null, null, typeof(Rigidbody));
        var ball = Obj("Ball", wheel.transform, "Player", typeof(Rigidbody), typeof(SphereCollider));
        var inner = Obj("InnerWheel", wheel.transform, null);
        for (int n = 0; n <= 36; n++) Obj(n.ToString(), inner.transform, null, typeof(BoxCollider), typeof(Roulette12BallCollisionForce)).GetComponent<BoxCollider>().isTrigger = true;
        var balls = wheel.AddComponent<Roulette12BallSpeedManager>();
        balls._ball = ball.transform;
        balls.innerWheel = inner.transform;
        logic.ballManager = balls;
        var board = Obj("Board", null, null);
        for (int n = 0; n <= 36; n++)
        {
            var spot = Btn(n.ToString(), board.transform).AddComponent<Roulette12AllBets>();
            spot.betType = Roulette12AllBets.BetType.STRAIGHT;
            spot.minBetLimit = 10;
            spot.maxBetLimit = 100;
            spot.GetComponent<UnityEngine.UI.Button>().onClick.AddListener(spot.OnClick);
        }
        Btn("Spin", null, logic.Spin);
    }
}
