// The start: does Unity's part for the game's first two scenes, which are not written. It builds
// the splash (scene 0), then the main menu (scene 1) when the splash loads it, as a designer set
// them, and runs frames until the main menu shows.
using System;
using UnityEngine;

public static class Program
{
    public static int Main()
    {
        Debug.Log("scene 0: splash");
        CameraFade fade = BuildLogoScene();
        // Each pass runs one 0.05 s frame. The loop stops once level 1 is loaded, or after 199
        // frames (about 9.95 s of game time) if it never is. Every tenth frame, each 0.5 s, it
        // logs the clock and the fade's alpha.
        for (int frame = 1; Application.loadedLevel != 1 && frame < 200; frame++)
        {
            PlayerLoop.Frame(0.05f);
            if (frame % 10 == 0) Debug.Log(string.Format("{0:0.0}s splash fade {1:0.00}", Time.time, fade.alpha));
        }
        Debug.Log("scene 1: main menu");
        BuildMainScene();
        // One frame lets the new scripts get Start, which PlayerLoop.Frame sends only to enabled
        // scripts that have not started yet.
        PlayerLoop.Frame();
        // Find returns only active objects, so Main must be the shown scene object. currentScene
        // starts as Main, its zero value, so that half fails only if the UI was switched
        // elsewhere.
        bool shown = GameObject.Find("Main") != null && GUIControl.currentScene == SceneState.Main;
        Debug.Log(shown ? "main menu shown" : "main menu not shown");
        return shown ? 0 : 1;
    }

    // Builds an object as a scene load does: inactive, its script added and set, then activated.
    public static T Make<T>(string name, Transform parent, Action<T> set = null) where T : Component
    {
        GameObject obj = Child(name, parent);
        // Deactivating first holds back Awake and OnEnable, which AddComponent would otherwise
        // send at once, until set has filled the fields. Under an inactive parent they wait
        // longer, until that parent turns on.
        obj.SetActive(false);
        T script = obj.AddComponent<T>();
        if (set != null) set(script);
        obj.SetActive(true);
        return script;
    }

    public static GameObject Child(string name, Transform parent)
    {
        GameObject obj = new GameObject(name);
        // Setting parent keeps the world position, so the new object stays at the world origin
        // wherever its parent is.
        obj.transform.parent = parent;
        return obj;
    }

    public static SceneLabel Label(string name, Transform parent, DialogId dialog = DialogId.none)
    {
        // The SceneLabel and the UILabel it points to share one object. Both are set before
        // activation, so its Awake already sees label and dialogId.
        return Make<SceneLabel>(name, parent, s => { s.label = s.gameObject.AddComponent<UILabel>(); s.dialogId = dialog; });
    }

    public static CameraFade BuildLogoScene()
    {
        // A root object with no parent. Camera and CameraFade are added while it is inactive, so
        // Logo wakes with cameraFade set, and the fade is returned so Main can log its alpha.
        return Make<Logo>("Camera", null, l =>
        {
            l.gameObject.AddComponent<Camera>();
            l.cameraFade = l.gameObject.AddComponent<CameraFade>();
        }).cameraFade;
    }

    public static ShopItem BuildShopItem(string itemId, Transform parent)
    {
        return Make<ShopItem>("ShopItem", parent, s =>
        {
            s.itemId = itemId;
            // The children are made inside this callback while ShopItem is still inactive, so they
            // all wake together with it.
            s.tapeIcon = Make<UITexture>("Icon", s.transform);
            s.countLabel = Make<UILabel>("Count", s.transform);
            s.priceLabel = Label("Price", s.transform);
            s.oldPriceLabel = Label("OldPrice", s.transform);
            s.line = Child("Line", s.oldPriceLabel.transform);
            s.discountTag = Child("Discount", s.transform);
            s.priceOffLabel = Label("PriceOff", s.discountTag.transform);
            s.tagObj = Child("Tag", s.transform);
            s.tagLabel = Label("TagLabel", s.tagObj.transform);
            s.tapes = new[] { new Texture2D { name = "tape0" }, new Texture2D { name = "tape1" }, new Texture2D { name = "tape2" } };
        });
    }

    public static MainControl BuildMainScene()
    {
        GameObject root = new GameObject("MainControl");
        root.SetActive(false);
        MainControl control = root.AddComponent<MainControl>();
        control.cameraFade = root.AddComponent<CameraFade>();
        control.dialogUI = Make<DialogUI>("DialogUI", root.transform);
        // There are seven slots, one per SceneState value, indexed by the enum's number. Main is
        // slot 0, and the loop fills Game (1) through Start (6) with empty objects named after
        // their value, because ChangeSceneUI picks by name.
        control.totalScene = new GameObject[7];
        control.totalScene[0] = Make<MainUI>("Main", root.transform, m =>
        {
            m.gameObject.AddComponent<SimpleButton>();
            m.continueBtn = Make<UIButton>("ContinueBtn", m.transform);
            m.newGameCtl = Make<WindowControll>("NewGameBtn", m.transform, w => w.window = WindowState.NewGameWindow);
            m.instrutionCtl = Make<SceneControll>("InstrutionBtn", m.transform, c => c.scene = SceneState.Instrution);
        }).gameObject;
        for (SceneState scene = SceneState.Game; scene <= SceneState.Start; scene++)
        {
            control.totalScene[(int)scene] = Child(scene.ToString(), root.transform);
        }
        // Each window object is named after its WindowState because GUIControl finds windows by
        // name, so the order here does not matter.
        control.windowList = new GameObject[]
        {
            Make<EgoScreen>("TVHintWindow", root.transform).gameObject,
            Make<AlertWindow>("AlertWindow", root.transform, a => a.descLabel = Label("Desc", a.transform)).gameObject,
            Make<ShopWindow>("ShopWindow", root.transform, s => BuildShopItem("tape15", s.transform)).gameObject,
            Make<MapWindow>("MapWindow", root.transform, m =>
            {
                m.mapPoint = Child("Point", m.transform).transform;
                m.pointParent = Child("Points", m.transform).transform;
                for (int i = 1; i <= 3; i++)
                {
                    // Points 1 to 3 land at (-2, 1), (0, 0) and (2, 1) in world space.
                    Child(i.ToString(), m.pointParent).transform.position = new Vector3(2 * i - 4, i % 2);
                }
            }).gameObject,
            Make<OptionWindow>("OptionWindow", root.transform, o =>
            {
                o.musicSlider = Make<UISlider>("Music", o.transform, s => s.onChange = o.MusicChanged);
                o.audioSlider = Make<UISlider>("Audio", o.transform);
            }).gameObject,
            Make<EgoScreen>("NewGameWindow", root.transform).gameObject,
        };
        Make<ShopStateUI>("ShopStateUI", root.transform, s =>
        {
            s.target = Child("State", s.transform);
            s.target.AddComponent<TweenValue>().duration = 0.3f;
            s.successObj = Child("Success", s.target.transform);
            s.successLabel = Label("SuccessLabel", s.successObj.transform, (DialogId)100);
            s.failObj = Child("Fail", s.target.transform);
            s.failLabel = Label("FailLabel", s.failObj.transform, DialogId.BuyFail);
            s.playShowTween = s.gameObject.AddComponent<UIPlayTween>();
            s.playShowTween.tweenTarget = s.target;
            s.playShowTween.onFinished = s.PlayShowFinish;
            s.playCloseTween = s.gameObject.AddComponent<UIPlayTween>();
            s.playCloseTween.tweenTarget = s.target;
            s.playCloseTween.onFinished = s.PlayCloseFinish;
            // The state object starts hidden; UIPlayTween.Play activates its target when a tween
            // plays.
            s.target.SetActive(false);
        });
        Make<AndroidPayObject>("PayObject", root.transform);
        // Activating the root last sends Awake and OnEnable to every script below it at once, with
        // every reference already wired.
        root.SetActive(true);
        return control;
    }
}
