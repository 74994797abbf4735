/*
 * Runs one in-app purchase at a time and applies its result. BuyItem stores the shop entry in the
 * static currentVO and asks PayAndroid to start the native purchase. The native side reports back
 * through AndroidPayObject, which calls PayComplete, PayCancel or PayFail. Each of these ends in
 * PayFinish, which clears currentVO.inited.
 */
using UnityEngine;

public class AndroidPayControl
{
    private static ShopVO currentVO;

    public static void BuyItem(string id)
    {
        Debug.Log("购买道具:" + id);
        currentVO = ConfigManager.GetShopConfig(id);
        string dialog = ConfigManager.GetDialogText(DialogId.Tape) + "X" + currentVO.count;
        int price = currentVO.price;
        PayAndroid.getInstance().BuyProduct(currentVO.id, 1, price, dialog, dialog);
    }

    public static void PayComplete(object arg)
    {
        // A result that arrives after PayFinish has already cleared inited returns here, so a
        // repeated success callback adds no second batch of tapes.
        if(!currentVO.inited)
        {
            return;
        }
        // Worked example: count 10 with a PayInfo whose buyNum is 3 grants 30 tapes. Any other
        // argument type grants count once.
        int buyNumber = currentVO.count;
        if (arg is PayInfo)
        {
            buyNumber = ((PayInfo)arg).buyNum * buyNumber;
        }
        UserData.TotalTapeCount += buyNumber;
        ShopStateUI.Current.Show(true);
        PayFinish();
        Debug.Log("购买成功:" + buyNumber);
    }

    public static void PayCancel(object arg)
    {
        Debug.Log("购买取消");
        PayFinish();
    }

    public static void PayFail(object arg)
    {
        Debug.Log("购买失败");
        string desc = ConfigManager.GetDialogText(DialogId.BuyFail);
        if(!string.IsNullOrEmpty(arg.ToString()))
        {
            desc = desc + "(" + arg.ToString() + ")"; 
        }
        ShopStateUI.Current.Show(false, desc);
        PayFinish();
    }

    private static void PayFinish()
    {
        currentVO.inited = false;
    }
}
