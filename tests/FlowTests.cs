/*
 * Drives the menu flow end to end. Each test builds the main scene with Boot, sometimes after
 * writing a save, then acts through the window and scene controls, the Escape key or the menu
 * buttons. It then checks the resulting scene, window, loaded level and saved data. Escape presses
 * the key and runs one frame so the press is handled. Alert reads the alert window at index 1 of
 * the window list, to check its text or confirm it.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class FlowTests : GameTest
{
    static void Escape()
    {
        PlayerLoop.PressKey(KeyCode.Escape);
        PlayerLoop.Frame();
    }

    static AlertWindow Alert(MainControl control)
    {
        return control.windowList[1].GetComponent<AlertWindow>();
    }

    [Fact]
    public void SplashFadesInThenOutAndLoadsTheMenuScene()
    {
        CameraFade fade = Program.BuildLogoScene();
        // Run(1.1f) is 55 frames, and the fade is fully clear by then. By 2.6 s it is partly faded
        // again while level 0 is still loaded, and by 3.6 s level 1 is loaded and the splash
        // camera is gone.
        Run(1.1f);
        Assert.Equal(0f, fade.alpha);
        Run(1.5f);
        Assert.InRange(fade.alpha, 0.3f, 0.8f);
        Assert.Equal(0, Application.loadedLevel);
        Run(1);
        Assert.Equal(1, Application.loadedLevel);
        Assert.Null(GameObject.Find("Camera"));
    }

    [Fact]
    public void BootLoadsTheSaveHidesTheWindowsAndShowsMain()
    {
        // The two save lines are the current level and the tape count, so booting must read 7
        // tapes.
        Save("2-1", "7");
        MainControl control = Boot();
        Assert.True(Ego.inited);
        Assert.Equal(7, UserData.TotalTapeCount);
        Assert.DoesNotContain(control.windowList, w => w.activeSelf);
        Assert.Equal(new[] { "Main" }, control.totalScene.Where(s => s.activeSelf).Select(s => s.name));
        Assert.Equal(WindowState.None, GUIControl.currentWindow);
    }

    [Fact]
    public void EscapeClosesTheWindowThenOnMainAsksToQuit()
    {
        MainControl control = Boot();
        // The first Escape closes the open shop window at index 2. The next one, with no window
        // open on Main, opens the quit prompt. A third closes the prompt without quitting, and
        // only confirming a reopened prompt quits.
        GUIControl.OpenWindow(WindowState.ShopWindow, true, null);
        Escape();
        Assert.False(control.windowList[2].activeSelf);
        Escape();
        Assert.Equal(WindowState.AlertWindow, GUIControl.currentWindow);
        Assert.Equal("确定要退出游戏吗？", Alert(control).descLabel.CurrentText);
        Escape();
        Assert.Equal(WindowState.None, GUIControl.currentWindow);
        Assert.False(Application.hasQuit);
        Escape();
        Alert(control).Confirm();
        Assert.True(Application.hasQuit);
    }

    [Fact]
    public void EscapeInGameAsksThenGoesBackToTheMenu()
    {
        MainControl control = Boot();
        // In the game scene Escape asks to return rather than to quit. Confirming loads level 1,
        // switches the UI to Main and hides the alert.
        Ego.GotoLevel("1-1");
        Assert.Equal(SceneState.Game, GUIControl.currentScene);
        Escape();
        Assert.Equal("确定要返回主菜单吗？", Alert(control).descLabel.CurrentText);
        Alert(control).Confirm();
        Assert.Equal(1, Application.loadedLevel);
        Assert.Equal(SceneState.Main, GUIControl.currentScene);
        Assert.False(control.windowList[1].activeSelf);
    }

    [Fact]
    public void EscapeFromAnOtherSceneGoesStraightBack()
    {
        Boot();
        // Other scenes, such as Option, go back to Main at once with no prompt.
        GUIControl.ChangeSceneUI(SceneState.Option);
        Escape();
        Assert.Equal(SceneState.Main, GUIControl.currentScene);
        Assert.Equal(WindowState.None, GUIControl.currentWindow);
    }

    [Fact]
    public void VersionIsEqualOnlyWhenSetAndTheSame()
    {
        MainControl control = Boot();
        // An empty version never matches, not even another empty string.
        control.SetVersion("");
        Assert.False(control.EqualVersion(""));
        control.SetVersion("1.2");
        Assert.True(control.EqualVersion("1.2"));
        Assert.False(control.EqualVersion("1.3"));
        Assert.Equal("1.2", control.CurrentVersion);
    }

    [Fact]
    public void ContinueNeedsASaveAndNewGameAsksOnlyWhenThereIsOne()
    {
        MainUI menu = Boot().totalScene[0].GetComponent<MainUI>();
        // With no save, Continue is disabled and NewGame skips the prompt. The button only updates
        // when Main is shown again, which is why the scene is changed after the level is set.
        Assert.False(menu.continueBtn.isEnabled);
        menu.NewGame();
        Assert.Equal(SceneState.Instrution, GUIControl.currentScene);
        UserData.CurrentLevel = "1-1";
        GUIControl.ChangeSceneUI(SceneState.Main);
        Assert.True(menu.continueBtn.isEnabled);
        menu.NewGame();
        Assert.Equal(WindowState.NewGameWindow, GUIControl.currentWindow);
    }

    [Fact]
    public void NewGameShowsStartThenClearsTheGameAndLoadsTheFirstLevel()
    {
        // Starting over clears the level and the third line's props but keeps the 5 tapes. The
        // level named 0 loads only after 3.6 s, not at 2.1 s.
        Save("2-1", "5", "1:2");
        MainControl control = Boot();
        control.totalScene[0].GetComponent<SimpleButton>().NewGame();
        Assert.Equal(SceneState.Start, GUIControl.currentScene);
        Run(2.1f);
        Assert.False(UserData.HasData);
        Assert.Empty(UserData.GetPropList(false));
        Assert.Equal(5, UserData.TotalTapeCount);
        Assert.Null(Application.loadedLevelName);
        Run(1.5f);
        Assert.Equal("0", Application.loadedLevelName);
        Assert.Equal(SceneState.Game, GUIControl.currentScene);
    }

    [Fact]
    public void MenuButtonsContinueHintGoBackAndRestore()
    {
        Save("3-2", "0");
        SimpleButton buttons = Boot().totalScene[0].GetComponent<SimpleButton>();
        buttons.ShowGameHintWindow();
        Assert.Equal(WindowState.TVHintWindow, GUIControl.currentWindow);
        buttons.ContinueGame();
        Assert.Equal("3-2", Application.loadedLevelName);
        Assert.Equal(SceneState.Game, GUIControl.currentScene);
        Assert.Equal(WindowState.None, GUIControl.currentWindow);
        buttons.BacktoMainScene();
        Assert.Equal(SceneState.Main, GUIControl.currentScene);
        buttons.Restore();
        Assert.Contains("no purchase to restore", Log);
    }

    [Fact]
    public void MapShowsThePointOfTheCurrentChapter()
    {
        MainControl control = Boot();
        MapWindow map = control.windowList[3].GetComponent<MapWindow>();
        // Level 2-3 places the point on the pointParent child named 2. With no saved level the
        // point is hidden.
        UserData.CurrentLevel = "2-3";
        GUIControl.OpenWindow(WindowState.MapWindow, true, null);
        Assert.True(map.mapPoint.gameObject.activeSelf);
        Assert.Equal(map.pointParent.FindChild("2").position, map.mapPoint.position);
        UserData.DeleteGameData();
        GUIControl.OpenWindow(WindowState.MapWindow, true, null);
        Assert.False(map.mapPoint.gameObject.activeSelf);
    }

    [Fact]
    public void MusicSliderSetsTheVolumeThatMusicFollows()
    {
        MainControl control = Boot();
        GUIControl.OpenWindow(WindowState.OptionWindow, true, null);
        PlayerLoop.Frame();
        MusicVolFix music = Make<MusicVolFix>("Music", m => m.ratio = 0.5f);
        // Music volume is the global setting times the ratio: 0.4 × 0.5 gives 0.2. After the
        // component is turned off and on again it reads the new setting, so 0.8 × 0.5 gives 0.4.
        control.windowList[4].GetComponent<OptionWindow>().musicSlider.value = 0.4f;
        Assert.Equal(0.4f, EgoTool.musicVolume);
        Assert.Equal(0.2f, music.GetComponent<AudioSource>().volume);
        music.enabled = false;
        EgoTool.musicVolume = 0.8f;
        music.enabled = true;
        Assert.Equal(0.4f, music.GetComponent<AudioSource>().volume);
    }
}
