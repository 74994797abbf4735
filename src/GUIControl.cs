/*
 * Switches the shown UI scene and keeps a stack of open windows. It finds scene and window objects
 * by name in MainControl's lists, and the last window opened is currentWindow.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public static class GUIControl
{
    public static SceneState currentScene;

    private static List<WindowState> openWindows = new List<WindowState>();

    public static WindowState currentWindow
    {
        get { return openWindows.Count > 0 ? openWindows[openWindows.Count - 1] : WindowState.None; }
    }

    private static MainControl Control
    {
        get { return MainControl.current.GetComponent<MainControl>(); }
    }

    private static EgoScreen GetWindow(WindowState window)
    {
        // Needs an object in windowList whose name is exactly window.ToString().
        return Array.Find(Control.windowList, obj => obj.name == window.ToString()).GetComponent<EgoScreen>();
    }

    public static void ChangeSceneUI(SceneState scene)
    {
        currentScene = scene;
        foreach (GameObject obj in Control.totalScene)
        {
            obj.SetActive(obj.name == scene.ToString());
        }
    }

    public static void CloseAllScene()
    {
        foreach (GameObject obj in Control.totalScene)
        {
            obj.SetActive(false);
        }
    }

    public static void OpenWindow(WindowState window, bool closeOthers, object[] args)
    {
        if (closeOthers)
        {
            CloseAllWindow();
        }
        // Removing first keeps one entry per window and moves a reopened one to the top: opening
        // Shop, then Alert, then Shop again leaves Alert below Shop.
        openWindows.Remove(window);
        openWindows.Add(window);
        GetWindow(window).Show(args);
    }

    public static void CloseWindow(WindowState window)
    {
        openWindows.Remove(window);
        GetWindow(window).Close();
    }

    public static void CloseAllWindow(bool force = false)
    {
        // force also hides windows that are not in the list. Otherwise each open window closes top
        // first, so each one gets its Closing call.
        if (force)
        {
            openWindows.Clear();
            foreach (GameObject obj in Control.windowList)
            {
                obj.SetActive(false);
            }
        }
        while (openWindows.Count > 0)
        {
            CloseWindow(currentWindow);
        }
    }
}
