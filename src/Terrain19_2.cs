/*
 * Builds a grid of Block19_2 cells and moves blocks on it. CreatTerrain is called once per cell
 * and counts the calls in index. A block is made only when a value's index matches the call
 * number, and each block made is kept in itemList. OnCreateHandle resets the counter and the list,
 * and moves update a block's grid index and optionally its position.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class Terrain19_2 : BaseTerrain
{
    #region field
    public BlockValue19_2[] values;
    private int index = 0;
    private List<Block19_2> itemList = new List<Block19_2>();
    #endregion

    #region override
    protected override void OnCreateHandle()
    {
        base.OnCreateHandle();
        index = 0;
        itemList.Clear();
    }

    protected override GameObject CreatTerrain(int i, int j)
    {
        GameObject obj = null;

        foreach (BlockValue19_2 value in values)
        {
            // The first matching value wins. The counter grows on every call, so with values at
            // indexes 0 and 2, the first and third calls create blocks and the second returns
            // null.
            if (value.index.Equals(index))
            {
                obj = base.CreatTerrain(i, j);
                obj.name = i + ":" + j;
                Block19_2 block = obj.GetComponent<Block19_2>();
                block.value = value;
                block.index = new EgoPoint2(i, j);
                // UpdatePropety runs only after value and index are set on the block.
                block.UpdatePropety();
                itemList.Add(block);
                break;
            }
        }
        index++;

        return obj;
    }
    #endregion

    #region operation
    /// <summary>
    /// Returns false only when fromItem is null.
    /// </summary>
    public bool MoveFromTo(Block19_2 fromItem, EgoPoint2 to, bool refreshPos)
    {
        if (fromItem != null)
        {
            UpdateTo(fromItem, to, refreshPos);
            return true;
        }
        return false;
    }

    public Block19_2 GetItemByIndex(EgoPoint2 index)
    {
        foreach (Block19_2 item in itemList)
        {
            // Matching uses Contain rather than equality, so the first block that covers the cell
            // is returned.
            if (item.Contain(index))
            {
                return item;
            }
        }
        return null;
    }

    private void UpdateTo(Block19_2 item, EgoPoint2 to)
    {
        UpdateTo(item, to, true);
    }

    private void UpdateTo(Block19_2 item, EgoPoint2 to, bool refreshPos)
    {
        item.index = to;
        // With refreshPos false only the logical index changes; UpdatePos syncs the position
        // later.
        if (refreshPos)
        {
            UpdatePos(item);
        }
    }

    public void UpdatePos(Block19_2 item)
    {
        item.MoveTo(GetPosByIndex(item.index));
    }
    #endregion

    /// <summary>
    /// Returns the live list itself, so callers see later additions and their changes affect the
    /// terrain.
    /// </summary>
    public List<Block19_2> ItemList
    {
        get
        {
            return itemList;
        }
    }
}
