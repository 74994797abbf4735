/*
 * Holds handlers for menu buttons. NewGame shows the Start scene and fades in; 2 s later it
 * deletes game data and fades out, and 1.5 s after that it enters level "0". ContinueGame resumes
 * the saved current level.
 */
using UnityEngine;

public class SimpleButton : MonoBehaviour
{
    // Use this for initialization
    private void Start()
    {
    }

    // Update is called once per frame
    private void Update()
    {
    }

    public void NewGame()
    {
        GUIControl.CloseAllWindow();
        // Pending timers from an earlier click are cancelled, so repeated clicks never stack.
        CancelInvoke("StartUIDismiss");
        CancelInvoke("StartGame");
        GUIControl.ChangeSceneUI(SceneState.Start);
        Ego.DarkToLight(1);
        Invoke("StartUIDismiss", 2f);
    }

    public void Restore()
    {
        IAPManager.RestoreProduct();
    }

    private void StartUIDismiss()
    {
        // Game data is only deleted here, 2 s after the click, not when the button is pressed.
        UserData.DeleteGameData();
        Ego.LightToDark(1);
        Invoke("StartGame", 1.5f);
    }

    public void ShowPropHintWindow()
    {
        // The 1 or 2 passed in the array tells the same TVHintWindow which hint to show.
        GUIControl.OpenWindow(WindowState.TVHintWindow, true, new object[] { 1 });
    }

    public void ShowGameHintWindow()
    {
        GUIControl.OpenWindow(WindowState.TVHintWindow, true, new object[] { 2 });
    }

    private void StartGame()
    {
        Ego.GotoLevel("0");
    }

    public void ContinueGame()
    {
        Ego.GotoLevel(UserData.CurrentLevel);
    }

    public void BacktoMainScene()
    {
        Ego.GotoMainScene();
    }
}
