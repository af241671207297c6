using UnityEngine;

/// <summary>
/// Touch helpers for the 2D scripts: the phase and world position of a touch, and hit tests on box
/// colliders.
/// </summary>
public class Utility
{
    /// <summary>
    /// This frame's phase of touch i: Began only in the frame it starts, Ended only in the frame it
    /// lifts; Canceled, neither of the two, when no such touch is down.
    /// </summary>
    public static TouchPhase getTouched_Phase2D(int i)
    {
        return Input.touchCount > i ? Input.GetTouch(i).phase : TouchPhase.Canceled;
    }

    public static bool isTouched()
    {
        return Input.touchCount > 0;
    }

    /// <summary>
    /// The world position of the first touch, through the main camera.
    /// </summary>
    public static Vector2 getPositionVector2()
    {
        return Camera.main.ScreenToWorldPoint(Input.GetTouch(0).position);
    }

    /// <summary>
    /// True when the touch lies in the collider; never for a disabled collider or an inactive object.
    /// </summary>
    public static bool isClicked_2D(BoxCollider2D box)
    {
        return box && box.enabled && box.gameObject.activeInHierarchy && box.OverlapPoint(getPositionVector2());
    }
}
