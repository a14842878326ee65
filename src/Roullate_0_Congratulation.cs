/*
 * Shows a win amount, opens the panel through GS after a one-second delay, and on close clears the
 * text and closes the panel over 0.3.
 */
using UnityEngine;
using UnityEngine.UI;

public class Roullate_0_Congratulation : MonoBehaviour
{
    public static Roullate_0_Congratulation Inst;
    [SerializeField]
    private Text TXT_WON_AMOUNT;
    private void Start()
    {
        Inst = this;
    }
    public void OPEN_CONGRATS(string amount)
    {
        TXT_WON_AMOUNT.text = amount.ToString();
        // Invoke looks up the method by its string name, so renaming OPEN_CONGO would silently
        // stop the panel from opening.
        Invoke("OPEN_CONGO", 1f);
    }

    void OPEN_CONGO()
    {
        GS.Inst.iTwin_Open(this.gameObject);
    }

    public void CLOSE_CONGRATS()
    {
        TXT_WON_AMOUNT.text = "";
        GS.Inst.iTwin_Close(this.gameObject,0.3f);
    }
}
