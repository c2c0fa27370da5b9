/*
 * Always rejects UI raycasts, so clicks pass through this graphic beneath.
 */
using UnityEngine;

public class GraphicIgnoreRaycast : MonoBehaviour, ICanvasRaycastFilter
{
    public bool IsRaycastLocationValid(Vector2 screenPoint, Camera eventCamera)
    {
        // Ignore the Graphic
        return false;
    }


}
