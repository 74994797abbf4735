/// <summary>
/// UI scenes; GUIControl shows the totalScene object named after the value.
/// </summary>
public enum SceneState
{
    Main,
    Game,
    About,
    Instrution,
    Option,
    Achievement,
    Start
}
