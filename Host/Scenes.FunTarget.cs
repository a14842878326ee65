// The FunTarget scene: the ten digit boxes betNumber_<d> with their stake labels, the digits' server keys, the reward
// logos, and the objects the mouse ray picks by name: chips Coin_<value> (each with its highlight as first child), the
// betOk/Take/Exit buttons, CancelBetButton (takes every stake back) and CancelSpecificBetButton (the last digit's
// stake).
using System.Linq;
using System.Reflection;
using UnityEngine;

public static partial class Scenes
{
    static void FunTarget()
    {
        var ft = Obj("FunTarget", null, null, typeof(FunTargetScript)).GetComponent<FunTargetScript>();
        ft.singleBetCollider = Enumerable.Range(0, 10).Select(d => Obj("betNumber_" + d, null, null, typeof(SpriteRenderer), typeof(BoxCollider)).transform).ToArray();
        ft.singleBetTextMesh = Enumerable.Range(0, 10).Select(d => Obj("betValue" + d, ft.singleBetCollider[d], null, typeof(TextMesh)).GetComponent<TextMesh>()).ToArray();
        typeof(FunTargetScript).GetField("singleBetValue_0_To_9_String", BindingFlags.Instance | BindingFlags.NonPublic)
            .SetValue(ft, Enumerable.Range(0, 10).Select(d => d.ToString()).ToArray());
        // The logo of a plain spin and of reward 1 (2X).
        ft.logoList = new[] { new Sprite { name = "logo" }, new Sprite { name = "logo2X" } };
        var coins = new[] { 1, 5, 10, 50, 100, 500, 1000 }.Select(v => Obj("Coin_" + v, null, null, typeof(BoxCollider))).ToList();
        foreach (GameObject coin in coins) Obj("Highlight", coin.transform, null, typeof(SpriteRenderer));
        ft.currentHighlighted = coins[0].transform.GetChild(0);
        foreach (string b in new[] { "betOkButton", "TakeButton", "ExitButton", "CancelBetButton", "CancelSpecificBetButton" }) Obj(b, null, null, typeof(BoxCollider));
    }
}
