/*
 * Moves a public alpha linearly between 0 and 1 over a set time, one Update at a time.
 */
using UnityEngine;

public class CameraFade : MonoBehaviour
{
    public float alpha;

    private float fromAlpha;
    private float toAlpha;
    private float duration;
    private float passTime;

    public void CameraFadeIn(float time)
    {
        Fade(1, 0, time);
    }

    public void CameraFadeOut(float time)
    {
        Fade(0, 1, time);
    }

    private void Fade(float from, float to, float time)
    {
        fromAlpha = from;
        toAlpha = to;
        duration = time;
        passTime = 0;
        alpha = from;
    }

    private void Update()
    {
        if (alpha == toAlpha)
        {
            return;
        }
        passTime += Time.deltaTime;
        // A fade-in over 1 s gives alpha 0.75 after 0.25 s. The clamp lands exactly on toAlpha,
        // and reaching it stops further updates.
        alpha = fromAlpha + (toAlpha - fromAlpha) * Mathf.Clamp01(passTime / duration);
    }
}
