// The build's scene list and what each scene holds: only the objects the scripts find by tag or name and the
// shapes of the prefabs they instantiate; every other reference gets a blank placeholder (see EngineLoop).
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;

public static class Scenes
{
    public static int ServerPort = 9933;
    public static readonly List<string> Names = new List<string>();

    public static void Register()
    {
        Add("EntryPoint", () => Obj("EntryPoint", null, null, typeof(EntryPoint)));
        Add("Loading", () => { });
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

    public static GameObject Obj(string name, Transform parent, string tag, params Type[] components)
    {
        var g = new GameObject(name);
        if (tag != null) g.tag = tag;
        if (parent != null) g.transform.SetParent(parent, false);
        foreach (Type t in components) g.AddComponent(t);
        return g;
    }
}
