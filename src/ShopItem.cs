/*
 * Displays one shop entry, looked up by itemId, and starts its purchase. On enable, once Ego is
 * initialised, it loads the ShopVO and fills the tag, count, icon and price labels. The full price
 * is taken as 2 per unit, and any other configured price is shown as a discount.
 */
using System;
using UnityEngine;

public class ShopItem : BaseObject
{
    public UITexture tapeIcon;

    public SceneLabel priceLabel;

    public SceneLabel oldPriceLabel;

    public SceneLabel priceOffLabel;

    public UILabel countLabel;

    public GameObject tagObj;

    public SceneLabel tagLabel;

    public GameObject line;

    public GameObject discountTag;

    public Texture2D[] tapes;

    public string itemId;
    public Color discountColor = Color.yellow;
    public Color normalColor = Color.white;

    private ShopVO shopVO;

    protected override void OnEnable()
    {
        base.OnEnable();

        // Before initialisation the config lookup is skipped and the labels keep whatever they
        // showed before.
        if (!Ego.inited)
        {
            return;
        }

        shopVO = ConfigManager.GetShopConfig(itemId);

        UpdateInfos();
    }

    private void UpdateInfos()
    {
        if (!shopVO.inited)
        {
            return;
        }
        DialogId tagDialog = shopVO.tagDialog;
        int price = shopVO.price;
        int count = shopVO.count;
        int icon = shopVO.icon;
        if (tagDialog.Equals(DialogId.none))
        {
            tagObj.SetActive(false);
        }
        else
        {
            tagLabel.ChangeDialog(tagDialog);
            tagObj.SetActive(true);
        }

        // Example: count 10 and price 15 give oldPrice 20 and discount 0.75, shown as "7.5". Price
        // 20 equals oldPrice and takes the normal branch.
        int oldPrice = 2 * count;
        float discount = ((float)price) / oldPrice;
        bool hasDiscount = !oldPrice.Equals(price);
        countLabel.text = "x" + count;
        // icon must be a valid index into tapes.
        tapeIcon.mainTexture = tapes[icon];
        tapeIcon.MakePixelPerfect();
        if (hasDiscount)
        {
            string priceDesc = ConfigManager.GetDialogText(DialogId.DiscountPriceDesc);
            priceDesc = string.Format(priceDesc, price);
            priceLabel.ChangeText(priceDesc);
            priceLabel.label.color = discountColor;
            oldPriceLabel.gameObject.SetActive(true);

            string oldPriceDesc = ConfigManager.GetDialogText(DialogId.OldPriceDesc);
            oldPriceDesc = string.Format(oldPriceDesc, oldPrice);
            oldPriceLabel.ChangeText(oldPriceDesc);

            line.SetActive(true);
            discountTag.SetActive(true);
            string discountDesc = ConfigManager.GetDialogText(DialogId.DiscountDesc);
            string discountPrice = (discount * 10).ToString("0.0");
            // Parsing and printing again drops a trailing ".0", so discount 0.5 is shown as "5"
            // rather than "5.0".
            discountPrice = float.Parse(discountPrice).ToString();
            discountDesc = string.Format(discountDesc, discountPrice);
            priceOffLabel.ChangeText(discountDesc);
        }
        else
        {
            string priceDesc = ConfigManager.GetDialogText(DialogId.PriceDesc);
            priceDesc = string.Format(priceDesc, price);
            priceLabel.ChangeText(priceDesc);
            priceLabel.label.color = normalColor;
            line.SetActive(false);
            discountTag.SetActive(false);
            oldPriceLabel.gameObject.SetActive(false);
        }
    }

    public void BuyBtnHandle()
    {
        AndroidPayControl.BuyItem(itemId);
    }
}
