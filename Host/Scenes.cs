// The build's scene list and what each scene holds: only the objects the scripts find by tag or name and the
// shapes of the prefabs they instantiate; every other reference gets a blank placeholder (see EngineLoop).
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public static partial class Scenes
{
    public static int ServerPort = 9933;
    public static readonly List<string> Names = new List<string>();

    public static void Register()
    {
        // Resources/tooltip: the bet total's tooltip (GlobalToolTip), a text in a box.
        var tooltip = Obj("tooltip", null, null, typeof(Image));
        Obj("Text", tooltip.transform, null, typeof(Text));
        Resources.Add("tooltip", EngineLoop.Prefab(tooltip));
        Add("EntryPoint", () => Obj("EntryPoint", null, null, typeof(EntryPoint)));
        Add("Loading", Loading);
        Add("MainMenu", MainMenu);
        // The game scenes, each built by the method of its name (Host/Scenes.NAME.cs).
        foreach (string game in new[] { "ERouletteMiniTimer", "ERouletteTimer", "ERoulette", "FunRoulette", "Roulate_0", "SingleChanceTimer", "FunTarget", "AndarBaharTimer",
            "RouletteNeighboursTimer", "RouletteNeighboursMiniTimer", "FunRouletteTimer", "SpecialAmRouletteTimer",
            "CardRoulette", "CardRouletteTimer", "LuckyCricket", "LuckyCricketTimer", "RashiWheel", "RashiWheelTimer", "WheelOfRiches",
            "TripleWheel", "TripleWheelTimer", "DoubleChance", "DoubleChanceTimer",
            "Bingo", "DiceColor", "CasinoWar", "Blackjack", "DiceTwister", "DiceTwisterTimer", "SicBo", "SicBoTimer", "FunTargetTimer", "ThreeReelSlots", "SingleChance", "LegacyLogin", "Downloads", "OldLobby", "SpecialRoulette12", "CRoulette" })
        {
            var build = typeof(Scenes).GetMethod(game, System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.NonPublic);
            Add(game, build == null ? () => { } : (Action)Delegate.CreateDelegate(typeof(Action), build));
        }
    }

    // Login. The socket root is kept across scenes (SocketHandler keeps the first one made).
    static void Loading()
    {
        var root = Obj("SocketManager", null, null, typeof(SocketHandler), typeof(SocketEventManager), typeof(SocketEventReceiver),
            typeof(GS), typeof(Casino_Config), typeof(FunTargetResponce), typeof(FunRouletteResponce), typeof(FunRouletteZeroResponce));
        root.GetComponent<SocketHandler>().serverPort = ServerPort;
        var nm = Obj("NetworkManager", null, "NetworkManager", typeof(NetworkManager)).GetComponent<NetworkManager>();
        Obj("UpdatePanel", null, "Disable");
        Btn("LoginButton", null, nm.RememberMe, nm.LoginUser).tag = "Ticket";
        Obj("InputNavigator", null, null, typeof(InputNavigator));
    }

    // The lobby, with the shapes of the category and game tile prefabs LobbyScript instantiates.
    static void MainMenu()
    {
        var lobby = Obj("Lobby", null, null, typeof(LobbyScript)).GetComponent<LobbyScript>();
        var cat = Obj("pfCategory", null, null, typeof(Image), typeof(CategoryBtnScript));
        Obj("catIcon", cat.transform, null, typeof(Image));
        Obj("Text", cat.transform, null, typeof(Text));
        lobby.pfCategory = EngineLoop.Prefab(cat);
        var game = Obj("pfGame", null, null, typeof(Image));
        Obj("Text", game.transform, null, typeof(Text));
        Obj("Play", game.transform, null, typeof(Image));
        lobby.pfGame = EngineLoop.Prefab(game);
        var list = Obj("GameList", null, null);
        lobby.gameGrid = Obj("GameGrid", list.transform, null, typeof(GridLayoutGroup)).GetComponent<GridLayoutGroup>();
        lobby.catLayout = Obj("Categories", null, null, typeof(VerticalLayoutGroup)).GetComponent<VerticalLayoutGroup>();
        Btn("Exit", null, lobby.Exit);
        Btn("ChangePassword", null, lobby.changePassword);
        var panel = Obj("changepass", null, null);
        lobby.changepass = panel;
        lobby.currentpassword = Obj("currentpassword", panel.transform, null, typeof(InputField)).GetComponent<InputField>();
        lobby.newpassword = Obj("newpassword", panel.transform, null, typeof(InputField)).GetComponent<InputField>();
        lobby.confirmnewpassword = Obj("confirmnewpassword", panel.transform, null, typeof(InputField)).GetComponent<InputField>();
        lobby.passupdatetext = Obj("passupdatetext", panel.transform, null, typeof(Text)).GetComponent<Text>();
        Btn("UpdatePassword", panel.transform, lobby.updatePassword);
        Btn("CancelPassword", panel.transform, lobby.cancelPass);
        panel.SetActive(false);
        var sfx = Obj("LobbySfxManager", null, null, typeof(LobbySfxManager)).GetComponent<LobbySfxManager>();
        typeof(LobbySfxManager).GetField("Btn", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
            .SetValue(sfx, Btn("SoundButton", null, sfx.TurnAudioOnOrOff).GetComponent<Image>());
        // The rule videos' player, with a rule icon; its table logic field refers to no running table here.
        var rules = Obj("GlobalRulePlayer", null, null, typeof(GlobalRulePlayer)).GetComponent<GlobalRulePlayer>();
        var table = Obj("SpAmGameLogicTimer", null, null);
        table.SetActive(false);
        table.AddComponent<SpAmGameLogicTimer>().baseWheel = table.AddComponent<SpAmBaseRotationTimer>();
        table.GetComponent<SpAmBaseRotationTimer>().results = table.AddComponent<SpAmShowResultsTimer>();
        typeof(GlobalRulePlayer).GetField("spmLogic", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).SetValue(rules, table.GetComponent<SpAmGameLogicTimer>());
        var rule = Btn("RuleIcon", null).AddComponent<JoinRoom>();
        rule.isRuleIcon = true;
        rule.roomName = "AndarBaharTimer";
        rule.GetComponent<Button>().onClick.AddListener(rule.OnClick);
    }

    static void Add(string name, Action build)
    {
        Names.Add(name);
        EngineLoop.RegisterScene(name, () => { Common(); build(); });
    }

    // Every scene has a main camera and an event system.
    static void Common()
    {
        Obj("Main Camera", null, "MainCamera", typeof(Camera), typeof(AudioListener));
        Obj("EventSystem", null, null, typeof(EventSystem));
    }

    // A button wired as the scene would wire it.
    static GameObject Btn(string name, Transform parent, params UnityEngine.Events.UnityAction[] onClick)
    {
        var g = Obj(name, parent, null, typeof(Image), typeof(Button));
        foreach (var a in onClick) g.GetComponent<Button>().onClick.AddListener(a);
        return g;
    }

    // The dice tables' rules panel (GameRules): under payoutDetails a text of element type E for each payout the table
    // lists, named in payout order (Payout01, Payout02, ...), and CloseRules, which hides the panel.
    static GameRules DiceRules<E>(int payouts, UnityEngine.Events.UnityAction close) where E : Component
    {
        var rules = Obj("GameRules", null, null, typeof(GameRules)).GetComponent<GameRules>();
        rules.payoutDetails = Obj("PayoutDetails", rules.transform, null).transform;
        for (int i = 1; i <= payouts; i++) Obj("Payout" + i.ToString("00"), rules.payoutDetails, null, typeof(Text), typeof(E));
        Btn("CloseRules", rules.transform, close);
        return rules;
    }

    public static GameObject Obj(string name, Transform parent, string tag, params Type[] components)
    {
        var g = new GameObject(name);
        if (tag != null) g.tag = tag;
        if (parent != null) g.transform.SetParent(parent, false);
        foreach (Type t in components) g.AddComponent(t);
        return g;
    }
}
