/// <summary>
/// One shop entry; inited stays false for an id that is not in the config.
/// </summary>
public struct ShopVO
{
    public string id;
    public int count;
    public int price;
    public int icon;
    public DialogId tagDialog;
    public bool inited;
}
