/*
 * Base class for screens: Awake finds a Camera on the same object and a Canvas among its children,
 * and ShowUI and HideUI enable or disable both and then force a canvas update. Subclasses that
 * override Awake must call base.Awake, or the fields stay null.
 */
using Games.nortevo;
using UnityEngine;

public class UI_View : MonoBehaviour
{
    private Camera CanvasCamera;
    private Canvas UICanvas;
    
    public virtual void Awake()
    {
        CanvasCamera = GetComponent<Camera>(); //Get Camera component
        UICanvas = GetComponentInChildren<Canvas>(); //get Canvas
    }


    public virtual void ShowUI()
    {
        CanvasCamera.enabled = true; // Camera
        UICanvas.enabled = true; //Canvas
        Canvas.ForceUpdateCanvases();
    }

    public virtual void HideUI()
    {
        CanvasCamera.enabled = false; // Camera
        UICanvas.enabled = false; // Canvas
        Canvas.ForceUpdateCanvases();
    }
}
