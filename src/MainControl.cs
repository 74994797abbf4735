/*
 * Acts as the persistent root controller. Awake publishes the object as the static current, keeps
 * it across scene loads, hooks the Ego and DataManager events and then starts Ego.Init. When
 * initialisation reports back, InitHandle closes all UI and shows the Main scene. Update maps the
 * Escape key to closing the top window or to a scene-specific action. The serialized version
 * string is compared through EqualVersion.
 */
using System;
using LitJson;
using UnityEngine;

public class MainControl : MonoBehaviour
{
    public static GameObject current;
    public GameObject[] totalScene;
    public GameObject[] windowList;
    public CameraFade cameraFade;
    public AudioClip changeSceneAudio;
    public DialogUI dialogUI;
    public PropUI propUI;

    [SerializeField]
    private string m_version;

    private void Awake()
    {
        current = gameObject;
        // Without this the controller and its event subscriptions would be destroyed by the next
        // Application.LoadLevel.
        DontDestroyOnLoad(gameObject);
        // The handlers are attached before Ego.Init runs, so InitHandle is already subscribed when
        // initialisation starts.
        Ego.On_InitedHandle += InitHandle;
        DataManager.On_UserIdChangedHandle += OnUserChangeHandle;
        Ego.Init();
    }

    private void OnUserChangeHandle()
    {
        // A change of user id discards the stored account info.
        UserData.DeleteAccountInfo();
    }

    private void Start()
    {
    }

    private void InitHandle()
    {
        GUIControl.CloseAllWindow(true);
        GUIControl.CloseAllScene();
        GUIControl.ChangeSceneUI(SceneState.Main);
    }

    // Update is called once per frame
    private void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            // Escape is ignored while an ad is showing, so it cannot close windows or open dialogs
            // behind the ad.
            if (Ego.IsAdShowing())
            {
                return;
            }
            switch (GUIControl.currentWindow)
            {
                case WindowState.None:
                    break;
                default:
                    // Any open window is closed and the method returns, so one press closes one
                    // window and never reaches the scene handling below.
                    GUIControl.CloseWindow(GUIControl.currentWindow);
                    return;
            }
            // Main asks before quitting, Game asks before returning to the menu, and the four info
            // scenes go straight back. Every other scene ignores Escape.
            switch (GUIControl.currentScene)
            {
                case SceneState.Main:
                    AlertWindow.Show(DialogId.quitGameDesc, Exit);
                    break;
                case SceneState.Game:
                    AlertWindow.Show(DialogId.backToMenuDesc, BackToMain);
                    break;
                case SceneState.About:
                case SceneState.Instrution:
                case SceneState.Option:
                case SceneState.Achievement:
                    BackToMain();
                    break;
                default:
                    break;
            }
        }
    }

    private void BackToMain()
    {
        Ego.GotoMainScene();
    }

    private void Exit()
    {
        Application.Quit();
    }

    private void OnLevelWasLoaded()
    {
        // Levels loaded before Ego has finished initialising are not reported to it.
        if (!Ego.inited)
        {
            return;
        }
        Ego.LevelLoaded();
    }

    public void SetVersion(string version)
    {
        m_version = version;
    }

    public bool EqualVersion(string version)
    {
        // A null or empty stored version never counts as equal, not even to an empty argument.
        return (!string.IsNullOrEmpty(m_version) && m_version.Equals(version));
    }

    public string CurrentVersion
    {
        get { return m_version; }
    }
}
