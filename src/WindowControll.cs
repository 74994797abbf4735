/*
 * Opens its window alone, closing all others, with no args.
 */
using UnityEngine;

public class WindowControll : MonoBehaviour
{
    public WindowState window;

    public void Show()
    {
        GUIControl.OpenWindow(window, true, null);
    }
}
