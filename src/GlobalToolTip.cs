/*
 * Shows one shared tooltip with a bet region's total amount at a screen position, then keeps it
 * under the mouse until it is hidden. The tooltip is created once in Start from the "tooltip"
 * resource as a hidden child of the canvas, so showToolTip relies on Start having run. bToolStatus
 * records whether it is showing and gates both the per-frame follow and hideToolTip.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

public class GlobalToolTip : MonoBehaviour
{
    [SerializeField]
    private Canvas _canvas;
    private Camera _worldCamera;
    private static GlobalToolTip _instance;

    private GameObject gToolTip;
    private bool bToolStatus = false;
    private Vector3 toolTipPosition;
    /// <summary>
    /// Loads the prefab again on each access; only InstantiateToolTipForLaterUse reads it.
    /// </summary>
    private GameObject _tooltip
    {
        get
        {
            return Resources.Load("tooltip") as GameObject;
        }
    }

    /// <summary>
    /// Falls back to the first Canvas found in the scene when none is assigned, and caches it.
    /// </summary>
    private Canvas canvas
    {
        get 
        {
            if (_canvas == null)
            {
                _canvas = FindObjectOfType<Canvas>();
            }
            return _canvas;
        }
    }

    private Camera worldCamera
    {
        get 
        {
            if (_worldCamera == null)
            {
                _worldCamera = FindObjectOfType<Camera>();
            }
            return _worldCamera;
        }
    }

    /// <summary>
    /// Looks the component up in the scene on first use, and logs an error and returns null when
    /// none exists.
    /// </summary>
    public static GlobalToolTip instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = FindObjectOfType<GlobalToolTip>();
                if (_instance == null)
                {
                    Debug.LogError("Global Tool Tip Object is not loaded in the scene");
                    return null;
                }
                else
                {
                    return _instance;
                }
            }
            else
            {
                return _instance;
            }
        }
    }

    private void Start()
    {
        InstantiateToolTipForLaterUse();
    }

    public void InstantiateToolTipForLaterUse()
    {
        gToolTip = Instantiate(_tooltip, new Vector3(0f, 0f, 0f), Quaternion.identity, canvas.transform);
        gToolTip.transform.localPosition = Vector3.zero;
        gToolTip.SetActive(false);
    }

    private Vector2 pos;

    private void Update()
    {
        followMouseWhenShowing();
    }

    public void followMouseWhenShowing()
    {
        if (bToolStatus)
        {
            // Maps the mouse position into the canvas's local space with the canvas camera, then
            // back to world space, so the tooltip sits under the cursor.
            RectTransformUtility.ScreenPointToLocalPointInRectangle(canvas.transform as RectTransform,
                Input.mousePosition, canvas.worldCamera, out pos);
            gToolTip.transform.position = canvas.transform.TransformPoint(pos);
                
        }
    }
    public void showToolTip(IBetRegion bet, int _betType, string _betPos, Vector3 position)
    {
        double n = bet.getTotalBetAmount();

        // Totals of 1 or less show nothing, so a region holding 0 or 1 gets no tooltip.
        if (n > 1)
        {
            position.z = gToolTip.transform.position.z;
            gToolTip.SetActive(true);
            RectTransformUtility.ScreenPointToLocalPointInRectangle(canvas.transform as RectTransform,
                position, canvas.worldCamera, out pos);
	    	gToolTip.transform.position = canvas.transform.TransformPoint(pos);
        
            // The total uses default double formatting, so 25 shows as "25".
            gToolTip.GetComponentInChildren<Text>().text = n + "";
            bToolStatus = true;
        }

    }
    public void hideToolTip()
    {
        if (bToolStatus)
        {
            gToolTip.SetActive(false);
            gToolTip.GetComponentInChildren<Text>().text = "";
            bToolStatus = false;
        }
    }
}
