using UnityEngine;

/// <summary>
/// Touch helpers shared by the drag, button, swipe and scratch scripts.
/// </summary>
public static class Utility
{
    // Canceled when there is no such touch, so callers can ask every frame.
    public static TouchPhase getTouched_Phase2D(int index = 0)
    {
        if (Input.touchCount > index)
        {
            return Input.GetTouch(index).phase;
        }
        return TouchPhase.Canceled;
    }

    public static Vector2 getPositionVector2()
    {
        return Camera.main.ScreenToWorldPoint(Input.mousePosition);
    }

    public static bool isClicked_2D(BoxCollider2D collider)
    {
        return collider.OverlapPoint(getPositionVector2());
    }
}
