/*
 * Boots the game through the GameTest base and checks three parts of the shop. The first test
 * checks how a shop item shows its config's count, price, discount and tag. The second checks
 * which event lines the shop window writes to the shared Log when it opens and closes. The third
 * checks how the payment object's callbacks change UserData.TotalTapeCount and the
 * ShopStateUI.Current popup, and that they do so only while a purchase is under way.
 */
using UnityEngine;
using Xunit;

public class ShopTests : GameTest
{
    [Fact]
    public void ShopItemShowsThePriceDiscountAndTagOfTheConfig()
    {
        MainControl control = Boot();
        GUIControl.OpenWindow(WindowState.ShopWindow, true, null);
        // The shop window is read from windowList[2]; its first ShopItem is the one the asserts
        // below expect to carry a discount.
        ShopItem discounted = control.windowList[2].GetComponentsInChildren<ShopItem>()[0];
        Assert.Equal("x15", discounted.countLabel.text);
        Assert.Equal("tape1", discounted.tapeIcon.mainTexture.name);
        Assert.Equal("特价24元", discounted.priceLabel.CurrentText);
        Assert.Equal("原价30元", discounted.oldPriceLabel.CurrentText);
        // 24 against an original 30 is 80 percent, which the item shows as the 8折 label.
        Assert.Equal("8折", discounted.priceOffLabel.CurrentText);
        Assert.Equal(discounted.discountColor, discounted.priceLabel.label.color);
        Assert.True(discounted.discountTag.activeSelf);
        Assert.False(discounted.tagObj.activeSelf);

        // Built outside the window from the tape30 config, this item has no discount, so the old
        // price and discount tag hide and the config's tag shows instead.
        ShopItem plain = Program.BuildShopItem("tape30", null);
        Assert.Equal("60元", plain.priceLabel.CurrentText);
        Assert.False(plain.oldPriceLabel.gameObject.activeSelf);
        Assert.False(plain.discountTag.activeSelf);
        Assert.Equal("超值", plain.tagLabel.CurrentText);
        Assert.True(plain.tagObj.activeSelf);
    }

    [Fact]
    public void ShopWindowSendsItsEventsOnOpenAndClose()
    {
        Boot();
        GUIControl.OpenWindow(WindowState.ShopWindow, true, null);
        Assert.Contains("EgoCountly: jinrucidaidian", Log);
        GUIControl.CloseWindow(WindowState.ShopWindow);
        Assert.Contains("EgoCountly: tuichucidaidian", Log);
    }

    [Fact]
    public void BuyingTapesFailsUnpaidAndOnlyAPurchaseUnderWayCompletes()
    {
        Application.platform = RuntimePlatform.Android;
        MainControl control = Boot();
        GameObject pay = GameObject.Find("AndroidPayObject");
        ShopStateUI state = ShopStateUI.Current;
        // A success callback with no purchase started leaves the tape count at 0.
        pay.SendMessage("BuySuccess", "");
        Assert.Equal(0, UserData.TotalTapeCount);

        GUIControl.OpenWindow(WindowState.ShopWindow, true, null);
        // On Android this purchase fails as not paid: the fail half of the popup shows, and after
        // Run(2) the popup target is hidden again.
        control.windowList[2].GetComponentsInChildren<ShopItem>()[0].BuyBtnHandle();
        Assert.True(state.failObj.activeSelf);
        Assert.False(state.successObj.activeSelf);
        Assert.Equal("购买失败(not paid)", state.failLabel.CurrentText);
        Run(2);
        Assert.False(state.target.activeSelf);

        // Off Android the billing never answers, so the purchase stays under way for the callbacks.
        Application.platform = RuntimePlatform.LinuxPlayer;
        AndroidPayControl.BuyItem("tape15");
        pay.SendMessage("BuySuccess", "");
        // The second success for one tape15 purchase adds nothing, so the count is 15 rather than
        // 30.
        pay.SendMessage("BuySuccess", "");
        Assert.Equal(15, UserData.TotalTapeCount);
        Assert.True(state.successObj.activeSelf);
        Assert.Equal("购买成功", state.successLabel.CurrentText);
        AndroidPayControl.BuyItem("tape5");
        // A cancel ends the tape5 purchase, so the later success adds no tapes.
        pay.SendMessage("BuyCancle", "");
        pay.SendMessage("BuySuccess", "");
        Assert.Equal(15, UserData.TotalTapeCount);
    }
}
