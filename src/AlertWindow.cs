/*
 * A modal alert. Show opens it above the other windows with a dialog id and a callback, and
 * Confirm closes it before calling back.
 */
using System;
using UnityEngine;

public class AlertWindow : EgoScreen
{
    public SceneLabel descLabel;

    private Action onConfirm;

    public static void Show(DialogId desc, Action onConfirm)
    {
        GUIControl.OpenWindow(WindowState.AlertWindow, false, new object[] { desc, onConfirm });
    }

    protected override void ShowIng()
    {
        base.ShowIng();
        descLabel.ChangeDialog((DialogId)args[0]);
        onConfirm = (Action)args[1];
    }

    public void Confirm()
    {
        GUIControl.CloseWindow(WindowState.AlertWindow);
        if (onConfirm != null)
        {
            onConfirm();
        }
    }
}
