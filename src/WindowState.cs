/// <summary>
/// Window keys; GUIControl finds each window object by this name, and None means no window.
/// </summary>
public enum WindowState
{
    None,
    TVHintWindow,
    AlertWindow,
    ShopWindow,
    MapWindow,
    OptionWindow,
    NewGameWindow
}
