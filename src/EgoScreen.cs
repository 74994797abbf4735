/*
 * Base for windows. Show stores args and activates before ShowIng runs, and Close runs Closing
 * before deactivating.
 */
using UnityEngine;

public class EgoScreen : BaseObject
{
    protected object[] args;

    public void Show(object[] args)
    {
        this.args = args;
        gameObject.SetActive(true);
        ShowIng();
    }

    public void Close()
    {
        Closing();
        gameObject.SetActive(false);
    }

    protected virtual void ShowIng()
    {
    }

    protected virtual void Closing()
    {
    }
}
