/*
 * A BaseObject with a private flag that Marked sets and ResetState clears.
 */
using UnityEngine;

public class EgoObject : BaseObject
{
    private bool isMarked;

    public virtual void ResetState()
    {
        isMarked = false;
    }

    protected void Marked()
    {
        isMarked = true;
    }
}
