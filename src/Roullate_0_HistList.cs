/*
 * Controls one history-list cell: Awake caches its Text and the Image two levels below its first
 * child, and the public methods show or hide that child by scale.
 */
using UnityEngine;
using UnityEngine.UI;
public class Roullate_0_HistList : MonoBehaviour
{
    public static Roullate_0_HistList Inst;
    public Text TxtMyNumber;
    [SerializeField] private Image MyXImage;
    private void Awake()
    {
        Inst = this;
        TxtMyNumber = GetComponent<Text>();
        MyXImage = transform.GetChild(0).GetChild(0).GetComponent<Image>();
    }

    public void OPEN_X_IMAGE(Sprite sprite_IMG)
    {
        transform.GetChild(0).localScale = Vector3.one;
        MyXImage.sprite = sprite_IMG;
    }
    public void HIDE_X_IMAGE()
    {
        transform.GetChild(0).localScale = Vector3.zero;
    }
}
