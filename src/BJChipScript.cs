/*
 * Forwards this chip's ChipValue to the BJGameLogic on the object tagged GameController when
 * clicked, and drives an Animator hover flag.
 */
using UnityEngine;

public class BJChipScript : MonoBehaviour {

    public double ChipValue;

    private BJGameLogic gameLogic;

    void Start() {
        gameLogic = GameObject.FindWithTag("GameController").GetComponent<BJGameLogic>();
    }
    void Update()
    {
        
    }

    public void OnClicked() {
        gameLogic.OnChipClicked(ChipValue);
    }
    public void OnMouseHover(bool hover) {
        GetComponent<Animator>().SetBool("MouseHover", hover);
    }
}
