/*
 * Sends an analytics event through EgoCountly when the shop window opens and another when it
 * closes.
 */
using UnityEngine;

public class ShopWindow : EgoScreen
{
    protected override void ShowIng()
    {
        base.ShowIng();

        EgoCountly.SendEvent("jinrucidaidian");
    }

    protected override void Closing()
    {
        base.Closing();
        EgoCountly.SendEvent("tuichucidaidian");
    }
}
