/// <summary>
/// Dialog keys; ConfigManager looks each one up by its name under "dialogs".
/// </summary>
public enum DialogId
{
    none,
    Tape,
    BuyFail,
    PriceDesc,
    DiscountPriceDesc,
    OldPriceDesc,
    DiscountDesc,
    quitGameDesc,
    backToMenuDesc
}
