// Stand-in for FingerGestures, the touch plug-in: its static gesture events, which the host raises
// since there is no touch screen.
using System;
using UnityEngine;

public static class FingerGestures
{
    public enum SwipeDirection { Right, Left, Up, Down }

    public static Action<int, Vector2> OnFingerDown, OnFingerUp, OnFingerTap, OnFingerDragEnd;
    public static Action<int, Vector2, Vector2> OnFingerDragBegin, OnFingerDragMove;
    public static Action<int, Vector2, SwipeDirection, float> OnFingerSwipe;
}
