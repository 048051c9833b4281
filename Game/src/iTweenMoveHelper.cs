using UnityEngine;

/// <summary>
/// Moves this object to EndPoint over time seconds each time it is enabled.
/// </summary>
public class iTweenMoveHelper : MonoBehaviour
{
    public Vector3 EndPoint;
    public float time = 1f;

    void OnEnable()
    {
        iTween.MoveTo(gameObject, iTween.Hash("position", EndPoint, "time", time));
    }
}
