/*
 * Builds UI components by hand through Make and the Program helpers, then drives them with Run and
 * PlayerLoop.Frame to check the prop bar, dialog labels and tweens. Save writes the data that
 * UserData.Load reads before the prop bar is made. The prop bar later reacts to
 * UserData.DeleteGameData. The tween tests sample values partway through timed runs, so their
 * ranges leave room for frame steps.
 */
using UnityEngine;
using Xunit;

public class UITests : GameTest
{
    /// <summary>
    /// Exposes TweenValue's curValue so the tests can assert how far a tween has run.
    /// </summary>
    class Value : TweenValue
    {
        public float Current { get { return curValue; } }
    }

    [Fact]
    public void PropBarShowsOwnedPropsWrapsAroundAndSelects()
    {
        Save("1-1", "0", "1:2", "2:1", "3:0");
        UserData.Load();
        PropUI bar = Make<PropUI>("PropBar", p =>
        {
            p.widget = p.gameObject.AddComponent<UIWidget>();
            p.texture = p.gameObject.AddComponent<UITexture>();
            p.playTween = p.gameObject.AddComponent<PlayUITweens>();
            p.bgToggle = p.gameObject.AddComponent<UIToggle>();
            // The toggle is wired by hand here so its changes reach the bar's SelectedChange.
            p.bgToggle.onChange = p.SelectedChange;
            p.leftBtn = p.gameObject.AddComponent<UIButton>();
            p.rightBtn = p.gameObject.AddComponent<UIButton>();
            p.bgBtn = p.gameObject.AddComponent<UIButton>();
            p.selectAudio = new AudioClip { name = "select" };
            // The use item needs a Collider; its propId follows the prop the bar shows.
            p.useItem = Program.Make<DragToUseItem>("UseItem", p.transform, d => d.gameObject.AddComponent<Collider>());
            p.propNameLabel = Program.Label("Name", p.transform);
            p.propNameTween = p.propNameLabel.gameObject.AddComponent<UIPlayTween>();
        });
        Assert.True(bar.leftBtn.isEnabled);
        Assert.Equal("1", bar.texture.mainTexture.name);
        Assert.Equal("放大镜", bar.propNameLabel.CurrentText);
        // Prop 1 shows first and moving left wraps to prop 2, then right returns to 1, so only two
        // saved props are in the bar's cycle.
        bar.MoveLeft();
        Assert.Equal((PropId)2, bar.useItem.propId);
        Assert.Equal("2", bar.texture.mainTexture.name);
        bar.MoveRight();
        Assert.Equal((PropId)1, bar.useItem.propId);
        bar.SelectProp();
        Assert.Equal((PropId)1, UserData.SelectedProp);
        // Selecting plays selectAudio, which the test sees as "play select" in the Log.
        Assert.Contains("play select", Log);

        // Deleting game data empties the bar: alpha 0, no texture, buttons disabled and the
        // selection reset to PROP_NONE.
        UserData.DeleteGameData();
        Assert.Equal(0f, bar.widget.alpha);
        Assert.Null(bar.texture.mainTexture);
        Assert.False(bar.bgBtn.isEnabled);
        Assert.False(bar.leftBtn.isEnabled);
        Assert.Equal(PropId.PROP_NONE, UserData.SelectedProp);
    }

    [Fact]
    public void LabelsShowTheDialogsOfTheConfigInSequence()
    {
        Assert.Equal("磁带", Program.Label("Label", null, DialogId.Tape).CurrentText);
        SequenceChangeDialog seq = Make<SequenceChangeDialog>("Sequence", s =>
        {
            s.label = Program.Label("Text", s.transform);
            s.dialogs = new[] { DialogId.Tape, DialogId.BuyFail };
        });
        // One frame lets the sequence set its label to the first dialog.
        PlayerLoop.Frame();
        Assert.Equal("磁带", seq.label.CurrentText);
        // With looping on, TurnOn steps forward and wraps past the last dialog, and TurnOff steps
        // back.
        seq.TurnOn();
        Assert.Equal("购买失败", seq.label.CurrentText);
        seq.TurnOn();
        Assert.Equal("磁带", seq.label.CurrentText);
        seq.TurnOff();
        Assert.Equal("购买失败", seq.label.CurrentText);
        // With looping off, TurnOn at the last dialog stays there, and the second TurnOff stays on
        // the first dialog instead of wrapping.
        seq.loopPlay = false;
        seq.TurnOn();
        Assert.Equal("购买失败", seq.label.CurrentText);
        seq.TurnOff();
        seq.TurnOff();
        Assert.Equal("磁带", seq.label.CurrentText);
    }

    [Fact]
    public void TweenAlphaFadesItsChildrenAndSkeletons()
    {
        TweenAlpha2 fade = Make<TweenAlpha2>("Fade", t =>
        {
            Program.Make<SpriteRenderer>("Sprite", t.transform);
            t.gameObject.AddComponent<SkeletonAnimation>();
        });
        // Halfway through the fade both the child sprite's and the skeleton's alpha sit near 0.5,
        // so one tween drives both.
        Run(0.5f);
        Assert.InRange(fade.GetComponentsInChildren<SpriteRenderer>()[0].color.a, 0.45f, 0.55f);
        Assert.InRange(fade.GetComponent<SkeletonAnimation>().skeleton.A, 0.45f, 0.55f);
    }

    [Fact]
    public void PlayTweensPlaysBackStopsTogglesAndReplaysOnActive()
    {
        Value value = Make<Value>("Tweens", t =>
        {
            t.to = 10;
            t.gameObject.AddComponent<PlayTweenOnActive>();
        });
        PlayTweenOnActive tweens = value.GetComponent<PlayTweenOnActive>();
        // PlayTweenOnActive starts the tween by itself, and after 0.5 seconds the value is near 5
        // of its 0 to 10 range.
        Run(0.5f);
        Assert.InRange(value.Current, 4.5f, 5.5f);
        tweens.PlayTweens(false);
        Run(0.2f);
        Assert.InRange(value.Current, 7.5f, 8.5f);
        // CloseTweens holds the value where it stopped; the later ToggleTweens(false) carries it
        // to about 10.
        tweens.CloseTweens();
        Run(0.2f);
        Assert.InRange(value.Current, 7.5f, 8.5f);
        tweens.ToggleTweens(false);
        Run(0.2f);
        Assert.InRange(value.Current, 9.5f, 10);
        // Reactivating replays from the start: 0.1 seconds at about 10 per second gives a value
        // near 1.
        value.gameObject.SetActive(false);
        value.gameObject.SetActive(true);
        Run(0.1f);
        Assert.InRange(value.Current, 0.5f, 1.5f);
    }
}
