/*
 * Shows a success or failure popup after a purchase. OnAwake publishes the instance as the static
 * Current, which AndroidPayControl uses. After the show tween, PlayShowFinish waits closeDelay
 * seconds and plays the close tween, and PlayCloseFinish hides the target.
 */
using UnityEngine;

public class ShopStateUI : BaseObject
{
    public static ShopStateUI Current;

    public UIPlayTween playShowTween;

    public UIPlayTween playCloseTween;

    public GameObject target;

    public GameObject successObj;

    public SceneLabel successLabel;

    public GameObject failObj;

    public SceneLabel failLabel;

    protected override void OnAwake()
    {
        base.OnAwake();
        Current = this;

        // Cached once; Clean disables these tweens each time Show runs.
        totalTweens = target.GetComponents<UITweener>();
    }

    private UITweener[] totalTweens;

    public float closeDelay = 0.5f;

    public void Show(bool complete)
    {
        Show(complete, string.Empty);
    }

    public void Show(bool complete, string desc)
    {
        SceneLabel label = complete ? successLabel : failLabel;
        if(!string.IsNullOrEmpty(desc))
        {
            // Setting dialogId to none keeps SceneLabel's language refresh from overwriting the
            // custom text, such as a failure message with its reason.
            label.dialogId = DialogId.none;
            label.ChangeText(desc);
        }
        else
        {
            // With no desc, the label shows the text for its configured dialogId again.
            label.ChangeDialog(label.dialogId);
        }
        successObj.SetActive(complete);
        failObj.SetActive(!complete);
        // Cancels a pending close and stops any running tween, so a result that arrives
        // mid-animation starts over cleanly.
        Clean();
        target.SetActive(true);
        playShowTween.Play(true);
    }

    public void PlayShowFinish()
    {
        Invoke("PlayClose", closeDelay);
    }

    private void Clean()
    {
        CancelInvoke("PlayClose");
        foreach(UITweener tween in totalTweens)
        {
            tween.enabled = false;
        }
    }

    private void PlayClose()
    {
        playCloseTween.Play(true);
    }

    public void PlayCloseFinish()
    {
        target.SetActive(false);
    }
}
