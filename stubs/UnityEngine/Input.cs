// Stand-in for Unity's touch input (UnityEngine): the host sets touch 0 for the next frame.
namespace UnityEngine
{
    public enum TouchPhase
    {
        Began,
        Moved,
        Stationary,
        Ended,
        Canceled
    }

    public struct Touch
    {
        public TouchPhase phase;
        public Vector2 position;
    }

    public static class Input
    {
        static Touch? touch;

        public static int touchCount => touch.HasValue ? 1 : 0;

        // Follows touch 0, as on a phone.
        public static Vector3 mousePosition { get; private set; }

        public static Touch GetTouch(int index)
        {
            if (index >= touchCount)
            {
                throw new System.ArgumentException("Index out of bounds.");
            }
            return touch.Value;
        }

        public static void SetTouch(TouchPhase phase, Vector2 screenPosition)
        {
            touch = new Touch { phase = phase, position = screenPosition };
            mousePosition = screenPosition;
        }

        // A touch that ended is gone; any other stays still until the host moves it.
        internal static void NextFrame()
        {
            if (touch?.phase >= TouchPhase.Ended)
            {
                touch = null;
            }
            else if (touch.HasValue)
            {
                touch = new Touch { phase = TouchPhase.Stationary, position = touch.Value.position };
            }
        }
    }
}
