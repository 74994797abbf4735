/*
 * Forwards Unity's private Awake and Start to overridable OnAwake and OnStart, and sets isStarted
 * only after OnStart returns.
 */
using UnityEngine;

public class BaseObject : MonoBehaviour
{
    protected bool isStarted;

    private void Awake()
    {
        OnAwake();
    }

    private void Start()
    {
        OnStart();
        isStarted = true;
    }

    protected virtual void OnAwake()
    {
    }

    protected virtual void OnStart()
    {
    }

    protected virtual void OnEnable()
    {
    }

    protected virtual void OnDisable()
    {
    }
}
