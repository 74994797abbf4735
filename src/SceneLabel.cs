/*
 * Shows localized text for dialogId. It refreshes on start, on enable and on every language change
 * while enabled. ChangeText sets raw text, which the next refresh replaces unless dialogId is
 * none.
 */
using System;
using UnityEngine;

public class SceneLabel : BaseObject
{
    public DialogId dialogId;
    public UILabel label;

    protected override void OnStart()
    {
        base.OnStart();
        UpdateLanguage();
    }

    protected override void OnEnable()
    {
        base.OnEnable();

        ConfigManager.On_LanguageChanged += OnLanguageChanged;

        UpdateLanguage();
    }

    protected override void OnDisable()
    {
        base.OnDisable();
        ConfigManager.On_LanguageChanged -= OnLanguageChanged;
    }

    private void OnLanguageChanged()
    {
        UpdateLanguage();
    }

    private void UpdateLanguage()
    {
        // none marks a label that holds raw text, so language changes leave it untouched.
        if (dialogId.Equals(DialogId.none))
        {
            return;
        }
        DialogVO dialog = ConfigManager.GetDialogConfig(dialogId);
        ChangeText(dialog.dialog);
    }

    public void ChangeDialog(DialogId id)
    {
        dialogId = id;
        UpdateLanguage();
    }

    public void ChangeText(string text)
    {
        label.text = text;
    }

    public string CurrentText
    {
        get
        {
            return label.text;
        }
    }
}
