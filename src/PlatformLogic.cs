/*
 * Holds references to the logout button. Its start step and Logout do no work beyond the base
 * class.
 */
using LitJson;
using UnityEngine;

public class PlatformLogic : BaseObject
{
    public GameObject logoutBtn;
    public Transform logoutBtnParent;

    protected override void OnStart()
    {
        base.OnStart();
    }

    public void Logout()
    {
    }
}
