/*
 * Receives purchase results as Unity messages and forwards each one to AndroidPayControl. Messages
 * are delivered by method name to the object named in OnAwake, so neither the object name nor the
 * method names can change without breaking delivery.
 */
using UnityEngine;

public class AndroidPayObject : BaseObject
{
    public static string SPLIT_SYMBOL = "#ego#";

    protected override void OnAwake()
    {
        base.OnAwake();
        // PayAndroid.FakieMessage finds this object with GameObject.Find("AndroidPayObject").
        gameObject.name = "AndroidPayObject";
    }

    private void LoginSuccess(string arg)
    {
    }

    private void UserLogout(string arg)
    {
    }

    private void BuySuccess(string arg)
    {
        AndroidPayControl.PayComplete(arg);
    }

    private void BuyCancle(string arg)
    {
        AndroidPayControl.PayCancel(arg);
    }

    private void BuyFail(string arg)
    {
        AndroidPayControl.PayFail(arg);
    }
}
