// Stand-in for NGUI, the game's UI plug-in: only the members the scripts call. Nothing is drawn;
// tweeners move their factor over time and widgets keep their values.
using System;
using System.Linq;
using UnityEngine;

public abstract class UITweener : MonoBehaviour
{
    public float duration = 1;
    float factor;
    int direction = 1;

    public void Play(bool forward)
    {
        direction = forward ? 1 : -1;
        enabled = true;
    }

    public void ResetToBeginning()
    {
        factor = direction > 0 ? 0 : 1;
        OnUpdate(factor, false);
    }

    public void Toggle() { Play(direction < 0); }

    void Update()
    {
        factor = Mathf.Clamp01(factor + direction * Time.deltaTime / duration);
        bool finished = factor == (direction > 0 ? 1 : 0);
        OnUpdate(factor, finished);
        if (finished) enabled = false;
    }

    protected abstract void OnUpdate(float factor, bool isFinished);
}

public class UIPlayTween : MonoBehaviour
{
    public GameObject tweenTarget;
    public Action onFinished;
    UITweener[] playing;

    public void Play(bool forward)
    {
        GameObject target = tweenTarget != null ? tweenTarget : gameObject;
        target.SetActive(true);
        playing = target.GetComponents<UITweener>();
        foreach (UITweener tween in playing)
        {
            tween.Play(forward);
            tween.ResetToBeginning();
        }
    }

    void Update()
    {
        if (playing == null || playing.Any(t => t.enabled)) return;
        playing = null;
        if (onFinished != null) onFinished();
    }
}

public class UIWidget : MonoBehaviour
{
    public Color color = Color.white;
    public float alpha { get { return color.a; } set { color.a = value; } }
}

public class UILabel : UIWidget { public string text; }

public class UITexture : UIWidget
{
    public Texture mainTexture;
    /// <summary>
    /// Does nothing in this stub, unlike NGUI, which resizes the widget to its texture's size.
    /// </summary>
    public void MakePixelPerfect() { }
}

public class UIButton : MonoBehaviour { public bool isEnabled = true; }

public class UIToggle : MonoBehaviour
{
    bool m_value;
    public Action onChange;
    public bool value { get { return m_value; } set { if (m_value == value) return; m_value = value; if (onChange != null) onChange(); } }
}

public class UIProgressBar : MonoBehaviour
{
    public static UIProgressBar current;
    float m_value = 1;
    /// <summary>
    /// onChange is a single Action in this stub, while NGUI keeps a list of event delegates.
    /// </summary>
    public Action onChange;

    public float value
    {
        get { return m_value; }
        set
        {
            if (m_value == value) return;
            m_value = value;
            current = this;
            if (onChange != null) onChange();
            current = null;
        }
    }
}

public class UISlider : UIProgressBar { }
