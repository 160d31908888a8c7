// Stand-in for EasyTouch (HedgehogTeam.EasyTouch): no device is read. The start raises the gestures
// with Drag and Pinch, which fire the static events in the order a finger or two would, with screen
// positions in pixels (the camera's pixelWidth x pixelHeight, 1080 x 1920 by default).
using UnityEngine;

namespace HedgehogTeam.EasyTouch
{
    public class Gesture
    {
        public int touchCount;
        /// <summary>Screen position in pixels (the two fingers' centre for two-finger gestures).</summary>
        public Vector2 position;
        /// <summary>Pixels from where the drag started.</summary>
        public float swipeLength;
        /// <summary>Pixels the fingers' distance changed by, always positive (the event tells the direction).</summary>
        public float deltaPinch;
    }

    public class EasyTouch
    {
        public delegate void TouchStartHandler(Gesture gesture);
        public delegate void DragStartHandler(Gesture gesture);
        public delegate void DragHandler(Gesture gesture);
        public delegate void DragEndHandler(Gesture gesture);
        public delegate void TouchStart2FingersHandler(Gesture gesture);
        public delegate void TouchDown2FingersHandler(Gesture gesture);
        public delegate void Cancel2FingersHandler(Gesture gesture);
        public delegate void PinchInHandler(Gesture gesture);
        public delegate void PinchOutHandler(Gesture gesture);

        public static event TouchStartHandler On_TouchStart;
        public static event DragStartHandler On_DragStart;
        public static event DragHandler On_Drag;
        public static event DragEndHandler On_DragEnd;
        public static event TouchStart2FingersHandler On_TouchStart2Fingers;
        public static event TouchDown2FingersHandler On_TouchDown2Fingers;
        public static event Cancel2FingersHandler On_Cancel2Fingers;
        public static event PinchInHandler On_PinchIn;
        public static event PinchOutHandler On_PinchOut;

        /// <summary>
        /// One finger goes down at `from`, drags to `to` in `steps` moves and lifts: On_TouchStart,
        /// On_DragStart, On_Drag per step, On_DragEnd (swipeLength = pixels from `from` to `to`).
        /// </summary>
        public static void Drag(Vector2 from, Vector2 to, int steps = 5)
        {
            On_TouchStart?.Invoke(new Gesture { touchCount = 1, position = from });
            On_DragStart?.Invoke(new Gesture { touchCount = 1, position = from });
            if (steps < 1) steps = 1;
            for (var i = 1; i <= steps; i++)
            {
                var p = from + (to - from) * ((float)i / steps);
                On_Drag?.Invoke(new Gesture { touchCount = 1, position = p, swipeLength = Length(p - from) });
            }
            On_DragEnd?.Invoke(new Gesture { touchCount = 1, position = to, swipeLength = Length(to - from) });
        }

        /// <summary>
        /// Two fingers go down around `at` (the screen centre by default), change their distance by
        /// `delta` pixels and lift: On_TouchStart2Fingers, On_TouchDown2Fingers, then On_PinchIn for a
        /// negative delta (fingers closer) or On_PinchOut for a positive one, then On_Cancel2Fingers
        /// with no finger left.
        /// </summary>
        public static void Pinch(float delta, Vector2? at = null)
        {
            var p = at ?? new Vector2(540, 960);
            On_TouchStart2Fingers?.Invoke(new Gesture { touchCount = 2, position = p });
            On_TouchDown2Fingers?.Invoke(new Gesture { touchCount = 2, position = p });
            var g = new Gesture { touchCount = 2, position = p, deltaPinch = System.Math.Abs(delta) };
            if (delta < 0) On_PinchIn?.Invoke(g);
            else if (delta > 0) On_PinchOut?.Invoke(g);
            On_Cancel2Fingers?.Invoke(new Gesture { touchCount = 0, position = p });
        }

        static float Length(Vector2 v) { return (float)System.Math.Sqrt(v.x * v.x + v.y * v.y); }
    }
}
