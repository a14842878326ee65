/*
 * Stores its GameObject's name at Awake and exposes the most recently awakened instance through
 * Inst.
 */
using UnityEngine;
using UnityEngine.UI;

public class Roullate_0_LinkerNumber : MonoBehaviour
{
    public static Roullate_0_LinkerNumber Inst;
    public string MyName;

    void Awake()
    {
        Inst = this;
        MyName = gameObject.name;
    }

    public string Link_Json_Data()
    {
        string str ="";
        return str;
    }
}
