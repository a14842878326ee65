/*
 * Holds inspector references to the Casino War player model, controller and view.
 */
using UnityEngine;

public class CasinoWarApplication : MonoBehaviour
{
    public CasinoWarPlayerModel playerModel;

    public CasinoWarController controller;

    public CasinoWarView view;
}
