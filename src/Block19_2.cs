/*
 * A grid block showing its value's sprite; Contain matches only a point equal to its index in both
 * coordinates.
 */
using UnityEngine;

public class Block19_2 : BaseObject
{
    public BlockValue19_2 value;
    public EgoPoint2 index;

    public void UpdatePropety()
    {
        GetComponent<SpriteRenderer>().sprite = value.sprite;
    }

    public bool Contain(EgoPoint2 point)
    {
        return index.a == point.a && index.b == point.b;
    }

    public void MoveTo(Vector3 pos)
    {
        transform.position = pos;
    }
}
