/*
 * A click shows the UI scene set in scene.
 */
using UnityEngine;

public class SceneControll : MonoBehaviour
{
    public SceneState scene;

    public void OnClick()
    {
        GUIControl.ChangeSceneUI(scene);
    }
}
