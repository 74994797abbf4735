/*
 * Player progress: the current level, the tape count and the prop counts, kept in one text file
 * under persistentDataPath. Load replaces what is in memory with the file. Every change through
 * the setters or the delete methods saves the whole set at once.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public static class UserData
{
    private const string FILE_NAME = "userdata.txt";

    private static string currentLevel = string.Empty;
    private static int totalTapeCount;
    private static Dictionary<PropId, int> props = new Dictionary<PropId, int>();

    public static event Action<PropId, int, int> On_PropChanged;
    public static event Action On_UserDataChanged;
    public static event Action On_UnSelectPropHandle;

    public static PropId SelectedProp { get; private set; }

    public static void Load()
    {
        // Resetting first means a null result from LoadFile leaves empty defaults.
        currentLevel = string.Empty;
        totalTapeCount = 0;
        props.Clear();
        ArrayList lines = FileControll.LoadFile(Application.persistentDataPath, FILE_NAME);
        if (lines == null)
        {
            return;
        }
        currentLevel = (string)lines[0];
        totalTapeCount = int.Parse((string)lines[1]);
        for (int i = 2; i < lines.Count; i++)
        {
            string[] prop = ((string)lines[i]).Split(':');
            props[(PropId)int.Parse(prop[0])] = int.Parse(prop[1]);
        }
    }

    private static void Save()
    {
        ArrayList lines = new ArrayList();
        lines.Add(currentLevel);
        lines.Add(totalTapeCount.ToString());
        foreach (KeyValuePair<PropId, int> prop in props)
        {
            lines.Add((int)prop.Key + ":" + prop.Value);
        }
        FileControll.CreatFile(Application.persistentDataPath, FILE_NAME, false, lines);
    }

    public static string CurrentLevel
    {
        get { return currentLevel; }
        set
        {
            currentLevel = value;
            Save();
        }
    }

    public static bool HasData
    {
        // HasData depends only on the level, not on tapes or props.
        get { return !string.IsNullOrEmpty(currentLevel); }
    }

    public static int TotalTapeCount
    {
        get { return totalTapeCount; }
        set
        {
            totalTapeCount = value;
            Save();
        }
    }

    public static PropId[] GetPropList(bool owned)
    {
        List<PropId> list = new List<PropId>();
        foreach (KeyValuePair<PropId, int> prop in props)
        {
            // With owned false every stored id is listed, zero counts included; with owned true
            // only counts above zero are.
            if (!owned || prop.Value > 0)
            {
                list.Add(prop.Key);
            }
        }
        return list.ToArray();
    }

    public static void SelectProp(PropId propId)
    {
        // Selecting raises no event; only CleanSelectProp raises On_UnSelectPropHandle.
        SelectedProp = propId;
    }

    public static void CleanSelectProp()
    {
        SelectProp(PropId.PROP_NONE);
        if (On_UnSelectPropHandle != null)
        {
            On_UnSelectPropHandle();
        }
    }

    public static void DeleteGameData()
    {
        // Game data here means the level and the props, so the tape count survives;
        // DeleteAccountInfo does the reverse.
        currentLevel = string.Empty;
        props.Clear();
        Save();
        DataChanged();
    }

    public static void DeleteAccountInfo()
    {
        totalTapeCount = 0;
        Save();
        DataChanged();
    }

    private static void DataChanged()
    {
        if (On_UserDataChanged != null)
        {
            On_UserDataChanged();
        }
    }
}
