/// <summary>
/// One dialog's text, as ConfigManager.GetDialogConfig fills it.
/// </summary>
public struct DialogVO
{
    public string dialog;
}
