/*
 * Checks the scene components one at a time. Each test creates objects with Make or At, which
 * places an object at world x on y = 0 before the caller's setup runs. It then runs frames or
 * feeds finger events straight to FingerGestures, and checks positions, flags, sprites and log
 * lines. The nested subclasses open protected members to the tests: Dragged keeps the drop target,
 * Area exposes ratios and clamping, Receiver keeps what an area click or a finished follow passes,
 * and After counts plays.
 */
using System.Collections;
using UnityEngine;
using Xunit;

public class SceneTests : GameTest
{
    class Dragged : EgoDragAndDrop
    {
        public GameObject dropped;
        protected override void DragEnd(GameObject from, GameObject to) { dropped = to; }
    }

    class Area : EgoDragArea
    {
        public EgoPoint2 Ratio(Vector2 pos, bool restric) { RefreshRestric(); return GetRatioByPos(pos, restric); }
        public Vector2 Restric(Vector2 pos) { RestricInRect(ref pos); return pos; }
    }

    class Receiver : MonoBehaviour
    {
        public object received;
        void OnAreaClick(GameObject area) { received = area; }
        void FollowFinish(GameObject target) { received = target; }
    }

    class After : PlayAfter
    {
        public int played;
        protected override void PlayHandle() { played++; }
    }

    // The camera sits at the origin: a world unit is 72 pixels and (640, 360) is the middle of the screen.
    static readonly Vector2 middle = new Vector2(640, 360), threeRight = new Vector2(856, 360), threeLeft = new Vector2(424, 360);

    static T At<T>(string name, float x, System.Action<T> set = null) where T : Component
    {
        return Make<T>(name, c => { c.transform.position = new Vector3(x, 0); if (set != null) set(c); });
    }

    [Fact]
    public void TriggerFlipsAndControllSwitchesAfterItsDelays()
    {
        // Off is flipped on first so the controller has something to switch off.
        TriggerObject on = At<TriggerObject>("On", 0), off = At<TriggerObject>("Off", 0);
        off.Flip();
        Assert.True(off.IsTurnOn);
        TriggerControll once = At<TriggerControll>("Once", 0, t =>
        {
            t.turnOns = new[] { on };
            t.turnOffs = new[] { off };
            t.turnOnDelay = 0.5f;
            t.closeTime = 1;
            t.resetWhenRevive = true;
        });
        TriggerObject multiOn = At<TriggerObject>("MultiOn", 0);
        TriggerControll multi = At<TriggerControll>("Multi", 0, t =>
        {
            t.turnOns = new[] { multiOn };
            t.turnOffs = new TriggerObject[0];
            t.turnOnDelay = 0.5f;
            t.multiTrigger = true;
        });
        // Each controller is turned on twice, 0.3 s (15 frames) apart. At 0.6 s once has switched
        // on its target, so the second call did not restart the 0.5 s delay. Multi has not yet
        // switched on: with multiTrigger the second call starts the delay again, so it lands at
        // 0.8 s. By 1.6 s once has closed and its turnOffs target is off.
        once.TurnOn();
        multi.TurnOn();
        Run(0.3f);
        once.TurnOn();
        multi.TurnOn();
        Run(0.3f);
        Assert.True(on.IsTurnOn);
        Assert.False(multiOn.IsTurnOn);
        Assert.True(off.IsTurnOn);
        Run(1);
        Assert.False(once.IsTurnOn);
        Assert.False(off.IsTurnOn);
        Assert.True(multiOn.IsTurnOn);
        once.ResetState();
        Assert.False(on.IsTurnOn);
    }

    [Fact]
    public void DragStartsOnItsObjectFollowsTheFingerAndDropsOnTheTarget()
    {
        At<Camera>("Camera", 0);
        Dragged item = At<Dragged>("Item", 0, d => { d.is2D = true; d.gameObject.AddComponent<BoxCollider2D>(); });
        GameObject target = At<BoxCollider2D>("Target", 3).gameObject;
        // At 72 pixels a unit, threeLeft and threeRight are 216 pixels, or three units, either
        // side of the middle. A drag begun at x = -3 finds nothing. One begun on the item carries
        // it to x = 3 and drops it on the target there.
        FingerGestures.OnFingerDragBegin(0, threeLeft, threeLeft);
        Assert.Null(EgoDragAndDrop.currentDrag);
        FingerGestures.OnFingerDragBegin(0, middle, middle);
        FingerGestures.OnFingerDragMove(0, threeRight, threeRight);
        Assert.Equal(3, item.transform.position.x, 3);
        FingerGestures.OnFingerDragEnd(0, threeRight);
        Assert.Same(target, item.dropped);
        Assert.Null(EgoDragAndDrop.currentDrag);
    }

    [Fact]
    public void CloneOnDragLeavesTheOriginalAndRefusesASecondDrag()
    {
        At<Camera>("Camera", 0);
        Dragged item = At<Dragged>("Item", 0, d => { d.cloneOnDrag = true; d.gameObject.AddComponent<Collider>(); });
        Dragged other = At<Dragged>("Other", -3, d => d.gameObject.AddComponent<Collider>());
        // Finger 1 first drags other on its own. Then finger 0 starts on item, which moves a clone
        // and leaves the original at 0. Finger 1 is refused while that drag is current, so other
        // stays at -3.
        FingerGestures.OnFingerDragBegin(1, threeLeft, threeLeft);
        FingerGestures.OnFingerDragEnd(1, threeLeft);
        FingerGestures.OnFingerDragBegin(0, middle, middle);
        FingerGestures.OnFingerDragBegin(1, threeLeft, threeLeft);
        FingerGestures.OnFingerDragMove(0, threeRight, threeRight);
        FingerGestures.OnFingerDragMove(1, middle, middle);
        Assert.Equal(3, GameObject.Find("Item(Clone)").transform.position.x, 3);
        Assert.Equal(0, item.transform.position.x);
        Assert.Equal(-3, other.transform.position.x);
        FingerGestures.OnFingerDragEnd(1, middle);
        // Ending the refused finger does not end the drag, and the current drag is the original
        // item, not its clone. The clone is gone one frame after the real end.
        Assert.Same(item.gameObject, EgoDragAndDrop.currentDrag);
        FingerGestures.OnFingerDragEnd(0, threeRight);
        PlayerLoop.Frame();
        Assert.Null(GameObject.Find("Item(Clone)"));
        Assert.Null(EgoDragAndDrop.currentDrag);
    }

    [Fact]
    public void DragAreaGivesTheRatioInItsBoundsAndRestrics()
    {
        // The 2 by 2 box spans -1 to 1. For (0.5, 0.5), a = (0.5 + 1) / 2 = 0.75 from the left and
        // b = (1 - 0.5) / 2 = 0.25 from the top. At x = 3 the ratio is 2 unless restricted, which
        // clamps it to 1.
        Area area = At<Area>("Area", 0, a => a.GetComponent<BoxCollider2D>().size = new Vector2(2, 2));
        PlayerLoop.Frame();
        EgoPoint2 ratio = area.Ratio(new Vector2(0.5f, 0.5f), true);
        Assert.Equal(0.75f, ratio.a);
        Assert.Equal(0.25f, ratio.b);
        Assert.Equal(2, area.Ratio(new Vector2(3, 0), false).a);
        Assert.Equal(1, area.Ratio(new Vector2(3, 0), true).a);
        Vector2 restricted = area.Restric(new Vector2(3, -5));
        Assert.Equal(new Vector2(1, -1), restricted);
    }

    [Fact]
    public void TapOnAnAreaTellsItsParent()
    {
        At<Camera>("Camera", 0);
        Receiver parent = Make<Receiver>("Parent");
        // The area is a child of parent. A tap at x = 3 misses it; a tap at the middle hands the
        // area's object to the parent and plays the click clip.
        MouseArea area = Program.Make<MouseArea>("Area", parent.transform, m =>
        {
            m.tapDown = true;
            m.clickAudio = new AudioClip { name = "click" };
            m.gameObject.AddComponent<Collider>();
        });
        FingerGestures.OnFingerDown(0, threeRight);
        Assert.Null(parent.received);
        FingerGestures.OnFingerDown(0, middle);
        Assert.Same(area.gameObject, parent.received);
        Assert.Contains("play click", Log);
    }

    [Fact]
    public void TweenPositionPlaysOnceLoopsOrPingPongs()
    {
        EgoTweenPosition once = At<EgoTweenPosition>("Once", 0, t => t.targetPos = new Vector3(1, 0));
        EgoTweenPosition loop = At<EgoTweenPosition>("Loop", 0, t => { t.targetPos = new Vector3(1, 0); t.style = EgoTweenPosition.PlayStyle.Loop; });
        EgoTweenPosition pingPong = At<EgoTweenPosition>("PingPong", 0, t => { t.targetPos = new Vector3(1, 0); t.style = EgoTweenPosition.PlayStyle.PingPong; });
        // At 0.5 s loop is near 0.5. At 1.2 s once rests at 1, loop has restarted and is near 0.2,
        // and pingPong is on its way back near 0.8. At 2.2 s pingPong is on its second way out,
        // near 0.2.
        Run(0.5f);
        Assert.InRange(loop.transform.localPosition.x, 0.45f, 0.55f);
        Run(0.7f);
        Assert.Equal(1, once.transform.localPosition.x);
        Assert.InRange(loop.transform.localPosition.x, 0.15f, 0.25f);
        Assert.InRange(pingPong.transform.localPosition.x, 0.75f, 0.85f);
        Run(1);
        Assert.Equal(1, once.transform.localPosition.x);
        Assert.InRange(pingPong.transform.localPosition.x, 0.15f, 0.25f);
    }

    [Fact]
    public void MovieClipPlaysItsFramesLoopingReversedOrOnce()
    {
        // The clip wraps after two frames, 1 and 2, each shown for 0.1 s, and startIndex picks the
        // first frame shown. After 0.12 s it shows 2, and 0.1 s later it is back on 1. Reversed,
        // it wraps from 1 to 2. With isLoop off it stays on 2 and stops.
        MovieClip clip = Make<MovieClip>("Clip", c => { c.folderName = "Prop"; c.delay = 0.1f; });
        SpriteRenderer frame = clip.GetComponent<SpriteRenderer>();
        Assert.Equal("1", frame.sprite.name);
        MovieClip late = Make<MovieClip>("Late", c => { c.folderName = "Prop"; c.startIndex = 1; });
        Assert.Equal("2", late.GetComponent<SpriteRenderer>().sprite.name);
        Run(0.12f);
        Assert.Equal("2", frame.sprite.name);
        Run(0.1f);
        Assert.Equal("1", frame.sprite.name);
        clip.isReverse = true;
        Run(0.1f);
        Assert.Equal("2", frame.sprite.name);
        clip.isReverse = false;
        clip.isLoop = false;
        Run(0.2f);
        Assert.Equal("2", frame.sprite.name);
        Assert.False(clip.IsPlaying);
    }

    [Fact]
    public void CameraFitsTheWidthFollowReachesAndShakeStaysNear()
    {
        Camera camera = Make<Camera>("Camera", c => c.gameObject.AddComponent<FixCamera>());
        PlayerLoop.Frame();
        Assert.Equal(5.4f, camera.orthographicSize, 3);
        GameObject target = At<Receiver>("Target", 2).gameObject;
        FollowTarget follow = At<FollowTarget>("Follower", 0, f => f.gameObject.AddComponent<Receiver>());
        PlayerLoop.Frame();
        // Within one second the follower gets within 0.1 of x = 2, and FollowFinish has reached
        // its own Receiver with the target.
        follow.Follow(target);
        Run(1);
        Assert.InRange(follow.transform.position.x, 1.9f, 2);
        Assert.Same(target, follow.GetComponent<Receiver>().received);

        Shake shake = At<Shake>("Shake", 1, s => { s.amplitude = new Vector3(0.5f, 0, 0); s.shakeSnd = new AudioClip { name = "shake" }; });
        // For 20 frames the shake stays within its 0.5 x amplitude of x = 1 and never moves in y.
        for (int i = 0; i < 20; i++)
        {
            PlayerLoop.Frame();
            Assert.InRange(shake.transform.position.x, 0.5f, 1.5f);
            Assert.Equal(0, shake.transform.position.y);
        }
        Assert.Contains("play shake", Log);
    }

    [Fact]
    public void InstanceListPlacesItsGrid()
    {
        // The first index runs below hCount and the second below vCount, so (2, 0) and (0, -1)
        // fall outside the grid and give null.
        InstanceList list = At<InstanceList>("List", 1, l => { l.prefab = new GameObject("Cell"); l.hCount = 2; l.vCount = 3; });
        PlayerLoop.Frame();
        Vector3 cell = list.GetGameObject(1, 2).transform.position;
        Assert.Equal(3.2f, cell.x, 3);
        Assert.Equal(-1.1f, cell.y, 3);
        Assert.Null(list.GetGameObject(2, 0));
        Assert.Null(list.GetGameObject(0, -1));
    }

    [Fact]
    public void TerrainPlacesBlocksWhereTheValuesSayAndMovesThem()
    {
        GameObject prefab = new GameObject("Block");
        prefab.AddComponent<Block19_2>();
        prefab.AddComponent<SpriteRenderer>();
        Sprite sprite = new Sprite { name = "stone" };
        Terrain19_2 terrain = At<Terrain19_2>("Terrain", 0, t =>
        {
            t.prefab = prefab;
            t.hCount = 2;
            t.vCount = 3;
            t.values = new[] { new BlockValue19_2 { index = 0 }, new BlockValue19_2 { index = 4, sprite = sprite } };
        });
        PlayerLoop.Frame();
        // Only the two listed values get blocks. Index 4 lands at point (1, 1), world (1, -1), so
        // (0, 1) stays empty. A move updates both the lookup and the position, and moving null
        // fails.
        Assert.Equal(2, terrain.ItemList.Count);
        Block19_2 block = terrain.GetItemByIndex(new EgoPoint2(1, 1));
        Assert.Equal(new Vector3(1, -1), block.transform.position);
        Assert.Same(sprite, block.GetComponent<SpriteRenderer>().sprite);
        Assert.Null(terrain.GetItemByIndex(new EgoPoint2(0, 1)));
        Assert.True(terrain.MoveFromTo(block, new EgoPoint2(0, 2), true));
        Assert.Same(block, terrain.GetItemByIndex(new EgoPoint2(0, 2)));
        Assert.Equal(new Vector3(2, 0), block.transform.position);
        Assert.False(terrain.MoveFromTo(null, new EgoPoint2(0, 2), true));
    }

    [Fact]
    public void SpineEventPlaysItsClip()
    {
        SkAnimAudioEvent audio = Make<SkAnimAudioEvent>("Spine", s => s.events = new[] { new SkEventParam { eventName = "step", audio = new AudioClip { name = "step" }, volume = 0.5f } });
        PlayerLoop.Frame();
        Spine.AnimationState state = audio.GetComponent<SkeletonAnimation>().state;
        // An event with no matching name plays nothing; step plays its clip at its own volume.
        // Disabling the component clears the state's Event handler.
        state.Event(state, 0, new Spine.Event(new Spine.EventData("jump")));
        Assert.DoesNotContain("play step", Log);
        state.Event(state, 0, new Spine.Event(new Spine.EventData("step")));
        Assert.Contains("play step volume 0.5", Log);
        audio.enabled = false;
        Assert.Null(state.Event);
    }

    [Fact]
    public void PlayAfterPlaysAfterItsTimeUnlessDisabled()
    {
        // Both wait the same time. Disabling one at 0.5 s stops it, while the other plays once by
        // 1.1 s.
        After played = Make<After>("Played"), stopped = Make<After>("Stopped");
        Run(0.5f);
        stopped.enabled = false;
        Run(0.6f);
        Assert.Equal(1, played.played);
        Assert.Equal(0, stopped.played);
    }

    [Fact]
    public void FileIsWrittenAndReadBack()
    {
        string path = Application.persistentDataPath;
        // False writes a fresh file and true appends, giving a, b, c. A missing file loads as
        // null.
        FileControll.CreatFile(path, "f.txt", false, new ArrayList { "a", "b" });
        FileControll.CreatFile(path, "f.txt", true, new ArrayList { "c" });
        Assert.Equal(new ArrayList { "a", "b", "c" }, FileControll.LoadFile(path, "f.txt"));
        Assert.Null(FileControll.LoadFile(path, "none.txt"));
    }

    [Fact]
    public void EncodedTextDecodesBack()
    {
        // The round trip must keep both ASCII and non-ASCII characters.
        Assert.Equal("Level 1-2 磁带", EncryptTool.decode(EncryptTool.encode("Level 1-2 磁带")));
    }
}
