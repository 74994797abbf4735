/*
 * Shows the player's props as a carousel. On enable it subscribes to UserData events and rebuilds
 * the list, and arrow buttons step through it with wraparound. Showing a prop swaps the icon,
 * clears the selection and briefly flashes the prop's name. The background toggle selects or
 * deselects the shown prop in UserData.
 */
using System;
using UnityEngine;
using LitJson;

public class PropUI : BaseObject
{
    public UIWidget widget;
    public UITexture texture;
    public PlayUITweens playTween;
    public UIToggle bgToggle;
    public AudioClip selectAudio;
    public AudioClip unSelectAudio;
    public AudioClip changePropAudio;
    public UIButton leftBtn;
    public UIButton rightBtn;
    public UIButton bgBtn;
    public DragToUseItem useItem;

    public SceneLabel propNameLabel;

    public UIPlayTween propNameTween;

    public float propNameStayTime = 2.0f;

    /// <summary>
    /// A snapshot from UserData.GetPropList(true), rebuilt on every prop or data change; index
    /// points into it.
    /// </summary>
    private PropId[] propList;

    /// <summary>
    /// Can hold an out-of-range value for a moment; ShowBy wraps it before use.
    /// </summary>
    private int index;

    /// <summary>
    /// The prop currently displayed. ChangeTexture compares against it to skip redundant refreshes.
    /// </summary>
    private PropId curPropId;

    protected override void OnStart()
    {
        base.OnStart();
        useItem.GetComponent<Collider>().enabled = false;

        CloseName();
    }

    protected override void OnEnable()
    {
        base.OnEnable();
        UserData.On_PropChanged += OnPropChanged;
        UserData.On_UserDataChanged += OnDataChanged;
        UserData.On_UnSelectPropHandle += CleanSelectedProp;
        // Re-syncs right away, because changes made while the component was disabled raised no
        // events here.
        OnDataChanged();
       
    }

    protected override void OnDisable()
    {
        base.OnDisable();
        // Each handler added in OnEnable is removed here, so re-enabling never stacks duplicate
        // subscriptions.
        UserData.On_PropChanged -= OnPropChanged;
        UserData.On_UserDataChanged -= OnDataChanged;
        UserData.On_UnSelectPropHandle -= CleanSelectedProp;
    }

    private void OnPropChanged(PropId propId, int oldCount, int newCount)
    {
        UpdatePropList();
        // Stays on the changed prop if it is still listed; otherwise it keeps the old index.
        // Example: with [A,B,C] at index 2, C drops out, the list becomes [A,B], IndexOf gives -1,
        // and index 2 wraps to 0.
        int displayIndex = Array.IndexOf(propList, propId);
        if(displayIndex == -1)
        {
            displayIndex = index;
        }
        ShowBy(displayIndex);
    }

    private void OnDataChanged()
    {
        UpdatePropList();
        ShowBy(index);
    }

    private void UpdatePropList()
    {
        propList = UserData.GetPropList(true);
        UpdateBtnStates();
    }

    /// <summary>
    /// Called when the toggle changes. With no prop shown, the toggle is disabled and PROP_NONE is
    /// selected. Otherwise a check shows the name, and the chosen prop or none is sent to UserData.
    /// </summary>
    public void SelectedChange()
    {
        bool value = bgToggle.value;
        if(curPropId == PropId.PROP_NONE)
        {
            bgToggle.enabled = false;
        }
        else if(value)
        {
            ShowName(curPropId);
        }
        EgoTool.PlayAudio(value ? selectAudio : unSelectAudio);
        UserData.SelectProp(value ? curPropId : PropId.PROP_NONE);
    }

    public void SelectProp()
    {
        bgToggle.value = true;
    }

    private void CleanSelectedProp()
    {
        bgToggle.value = false;
    }

    public void MoveLeft()
    {
        ShowBy(index - 1);
        EgoTool.PlayAudio(changePropAudio);
    }

    public void MoveRight()
    {
        ShowBy(index + 1);
        EgoTool.PlayAudio(changePropAudio);
    }

    /// <summary>
    /// Wraps by position. With 3 props, n=3 becomes 0 and n=-1 becomes 2. An empty list forces
    /// PROP_NONE with strong=true, so the blank state is applied even when curPropId is already
    /// PROP_NONE.
    /// </summary>
    private void ShowBy(int n)
    {
        index = n;
        if (propList.Length > 0)
        {
            if (index > (propList.Length - 1))
            {
                index = 0;
            }
            else if (index < 0)
            {
                index = propList.Length - 1;
            }
            PropId propTemplateId = propList[index];
            ChangeTexture(propTemplateId);
        }
        else
        {
            ChangeTexture(PropId.PROP_NONE, true);
        }
    }

    private void ChangeTexture(PropId propId)
    {
        ChangeTexture(propId, false);
    }

    private void UpdateBtnStates()
    {
        // The arrows only make sense with at least two props to cycle through.
        if(propList.Length > 1)
        {
            leftBtn.isEnabled = true;
            rightBtn.isEnabled = true;
        }
        else
        {
            leftBtn.isEnabled = false;
            rightBtn.isEnabled = false;
        }
    }

    #region 道具名称闪动
    private void ShowName(PropId propId)
    {
        if (propId.Equals(PropId.PROP_NONE))
        {
            CloseName();
        }
        else
        {
            // The earlier name is closed first, so its pending TweenCloseName cannot hide the new
            // name early.
            CloseName();
            propNameLabel.ChangeDialog(ConfigManager.GetPropName(propId));
            propNameTween.Play(true);
            // After propNameStayTime seconds (2 by default) the name tween plays backwards.
            Invoke("TweenCloseName", propNameStayTime);
        }
    }

    private void TweenCloseName()
    {
        propNameTween.Play(false);
    }

    private void CloseName()
    {
        // Cancelling the timer together with deactivating the label keeps a stale close from
        // firing on the next name.
        CancelInvoke("TweenCloseName");
        propNameTween.gameObject.SetActive(false);
    }
    #endregion

    private void ChangeTexture(PropId propId, bool strong)
    {
        // Re-showing the same prop is a no-op unless strong forces it.
        if (curPropId == propId && !strong)
        {
            return;
        }
        curPropId = propId;
        ShowName(propId);

        useItem.propId = curPropId;
        // Whenever the displayed prop changes, the prop selected in UserData is cleared.
        UserData.CleanSelectProp();
        if (propId.Equals(PropId.PROP_NONE))
        {
            texture.mainTexture = null;
            bgBtn.isEnabled = false;
            widget.alpha = 0;
        }
        else
        {
            widget.alpha = 1;
            bgBtn.isEnabled = true;
            // The toggle is re-enabled here because SelectedChange disables it while no prop is
            // shown.
            bgToggle.enabled = true;
            texture.mainTexture = ConfigManager.GetPropUIIcon<Texture2D>(propId);
            // Falls back to the general prop icon when no UI-specific icon exists.
            if (texture.mainTexture == null)
            {
                texture.mainTexture = ConfigManager.GetPropIcon<Texture2D>(propId);
            }
            texture.MakePixelPerfect();
            playTween.PlayTweens();
        }
    }
}
