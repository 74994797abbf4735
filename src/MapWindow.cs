/*
 * Places the map marker for the current level. The level name is cut at the first '-', so "3-2"
 * becomes "3". The marker moves to pointParent's child with that name, or is hidden when no such
 * child exists.
 */
using System;
using UnityEngine;

public class MapWindow : EgoScreen
{
    public Transform mapPoint;

    public Transform pointParent;

    protected override void ShowIng()
    {
        base.ShowIng();
        string level = UserData.CurrentLevel;
        // A level name without '-' is used whole.
        string pointName = level.Split('-')[0];
        Transform point = pointParent.FindChild(pointName);
        if(point != null)
        {
            mapPoint.position = point.position;
            mapPoint.gameObject.SetActive(true);
        }
        else
        {
            mapPoint.gameObject.SetActive(false);
        }
        
        Debug.Log("map:" + pointName);
    }
}
