/*
 * Routes FingerGestures events to this object's OnTap, OnTapDown and OnTapUp. An event gets
 * through only when its flag is on and the finger picks this very object. It subscribes in
 * OnEnable and unsubscribes in OnDisable, so a disabled or destroyed object gets no events.
 */
using UnityEngine;

public class EgoInput : BaseObject
{
    public bool tap;
    public bool tapDown;
    public bool tapUp;
    public bool is2D;

    protected override void OnEnable()
    {
        base.OnEnable();
        InitEvents();
    }

    protected override void OnDisable()
    {
        base.OnDisable();
        CleanEvents();
    }

    protected virtual void InitEvents()
    {
        FingerGestures.OnFingerTap += FingerGestures_OnFingerTap;
        FingerGestures.OnFingerDown += FingerGestures_OnFingerDown;
        FingerGestures.OnFingerUp += FingerGestures_OnFingerUp;
    }

    protected virtual void CleanEvents()
    {
        FingerGestures.OnFingerTap -= FingerGestures_OnFingerTap;
        FingerGestures.OnFingerDown -= FingerGestures_OnFingerDown;
        FingerGestures.OnFingerUp -= FingerGestures_OnFingerUp;
    }

    private void FingerGestures_OnFingerTap(int fingerIndex, Vector2 fingerPos)
    {
        if (tap && CheckPick(fingerPos))
        {
            OnTap(fingerPos);
        }
    }

    private void FingerGestures_OnFingerDown(int fingerIndex, Vector2 fingerPos)
    {
        if (tapDown && CheckPick(fingerPos))
        {
            OnTapDown(fingerPos);
        }
    }

    private void FingerGestures_OnFingerUp(int fingerIndex, Vector2 fingerPos)
    {
        if (tapUp && CheckPick(fingerPos))
        {
            OnTapUp(fingerPos);
        }
    }

    protected virtual void OnTap(Vector2 fingerPos)
    {
    }

    protected virtual void OnTapDown(Vector2 fingerPos)
    {
    }

    protected virtual void OnTapUp(Vector2 fingerPos)
    {
    }

    protected Vector2 GetWorldPos(Vector2 screenPos)
    {
        // The z of the world point is dropped here, so the code after it works at z = 0.
        return Camera.main.ScreenToWorldPoint(screenPos);
    }

    protected GameObject GetPickByFinger(Vector2 screenPos)
    {
        Vector2 pos = GetWorldPos(screenPos);
        if (is2D)
        {
            Collider2D collider = Physics2D.OverlapPoint(pos);
            return collider != null ? collider.gameObject : null;
        }
        // In 3D the ray starts at the world point and runs toward +z, and the object of the
        // collider it hits is returned.
        RaycastHit hit;
        if (Physics.Raycast(new Ray(pos, Vector3.forward), out hit))
        {
            return hit.collider.gameObject;
        }
        return null;
    }

    protected bool CheckPick(Vector2 screenPos)
    {
        // A finger over a collider on a child or on another object does not count as this object.
        return GetPickByFinger(screenPos) == gameObject;
    }
}
