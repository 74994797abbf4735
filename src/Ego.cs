/*
 * Game-wide entry points. Init loads config and user data and then raises On_InitedHandle, and
 * level changes remember which UI scene LevelLoaded should show.
 */
using System;
using UnityEngine;

public static class Ego
{
    public static bool inited;

    public static event Action On_InitedHandle;

    /// <summary>
    /// Set by GotoLevel or GotoMainScene and read by LevelLoaded after the load.
    /// </summary>
    private static SceneState levelScene = SceneState.Main;

    public static void Init()
    {
        ConfigManager.Init();
        UserData.Load();
        inited = true;
        if (On_InitedHandle != null)
        {
            On_InitedHandle();
        }
    }

    public static bool IsAdShowing()
    {
        return false;
    }

    public static void GotoLevel(string level)
    {
        // The CurrentLevel setter saves at once, so the level is kept even before it loads.
        UserData.CurrentLevel = level;
        levelScene = SceneState.Game;
        Application.LoadLevel(level);
    }

    public static void GotoMainScene()
    {
        levelScene = SceneState.Main;
        Application.LoadLevel(1);
    }

    public static void LevelLoaded()
    {
        GUIControl.CloseAllWindow();
        GUIControl.ChangeSceneUI(levelScene);
        // Fades the camera in over 1 s, with alpha going from 1 to 0.
        DarkToLight(1);
    }

    public static void DarkToLight(float time)
    {
        MainControl.current.GetComponent<MainControl>().cameraFade.CameraFadeIn(time);
    }

    public static void LightToDark(float time)
    {
        MainControl.current.GetComponent<MainControl>().cameraFade.CameraFadeOut(time);
    }
}
