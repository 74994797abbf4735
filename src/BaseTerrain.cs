/*
 * At Start, clears the object's old children and fills it with an hCount by vCount grid of prefab
 * copies.
 */
using UnityEngine;

public class BaseTerrain : BaseObject
{
    public GameObject prefab;
    public int hCount = 1;
    public int vCount = 1;
    public float cellSize = 1;

    protected override void OnStart()
    {
        base.OnStart();
        OnCreateHandle();
        for (int i = 0; i < hCount; i++)
        {
            for (int j = 0; j < vCount; j++)
            {
                CreatTerrain(i, j);
            }
        }
    }

    protected virtual void OnCreateHandle()
    {
        EgoTool.CleanChildren(transform);
    }

    protected virtual GameObject CreatTerrain(int i, int j)
    {
        GameObject obj = EgoTool.Instance(prefab, transform);
        obj.transform.position = GetPosByIndex(new EgoPoint2(i, j));
        return obj;
    }

    public Vector3 GetPosByIndex(EgoPoint2 index)
    {
        // Index b steps right and a steps down by cellSize: with cellSize 2, index (1, 3) sits at
        // position plus (6, -2).
        return transform.position + new Vector3(index.b * cellSize, -index.a * cellSize);
    }
}
