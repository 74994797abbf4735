/// <summary>
/// Holds a single int, buyNum, and nothing else.
/// </summary>
public class PayInfo
{
    public int buyNum;
}
