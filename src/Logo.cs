/*
 * Plays the logo sequence on a fixed timeline. The camera fades in at 0 s and fades out at 2 s,
 * and scene index 1 loads at 3.5 s.
 */
using UnityEngine;

public class Logo : MonoBehaviour
{
    public CameraFade cameraFade;
    private void Start()
    {
        DarkToLight();
        Invoke("Dismiss", 2f);
    }

    private void Dismiss()
    {
        Invoke("StartGame", 1.5f);
        LightToDark();
    }

    private void StartGame()
    {
        Application.LoadLevel(1);
    }

    private void DarkToLight()
    {
        cameraFade.CameraFadeIn(1);
    }

    private void LightToDark()
    {
        cameraFade.CameraFadeOut(1);
    }
}
