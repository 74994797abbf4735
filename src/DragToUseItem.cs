/*
 * An EgoDragAndDrop that also carries a PropId.
 */
using UnityEngine;

public class DragToUseItem : EgoDragAndDrop
{
    public PropId propId;
}
