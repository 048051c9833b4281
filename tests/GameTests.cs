using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;
using static UnityEngine.TouchPhase;
using static World;

// Sounds, particles, moving between scenes, saved choices, decorating, timed animations.
public class SceneTests
{
    /// <summary>
    /// The stub only records the name passed to LoadScene, so this is the last scene requested.
    /// </summary>
    static string Scene() => SceneManager.GetActiveScene().name;

    [Fact]
    public void SoundsTakeTheFirstIdleSourceThenTheDefault()
    {
        New();
        sound.srcloop.loop = true;
        // The first six SoundName values are expected to play drop, foam, water, flour, mixing and
        // movein, in that order.
        for (int i = 0; i < 6; i++)
        {
            sound.PlaySound((SoundName)i);
        }
        Assert.Equal(new[] { "drop", "foam", "water", "flour", "mixing", "movein" }, Playing());
        sound.playSpecificPlayer(SoundName.click);
        sound.PlaySound(SoundName.horse);
        sound.PlaySoundLoop(SoundName.fun);
        sound.StopSound(SoundName.foam);
        // foam is gone after StopSound, click is not listed, and horse and the looping fun follow
        // the four remaining one-shots.
        Assert.Equal(new[] { "drop", "water", "flour", "mixing", "horse", "fun" }, Playing());
        // After 1.5 seconds only fun, started by PlaySoundLoop, is expected to be sounding.
        Engine.Run(1.5f);
        Assert.Equal(new[] { "fun" }, Playing());

        // A PlaySound with PlaySoundOnStart and a 0.5-second delay: at 0.4 s only the direct drop
        // plays, and at 0.6 s a second drop joins.
        var voice = Make<PlaySound>("voice", p => (p.nameToPlay, p.PlaySoundOnStart, p.delay) = (SoundName.drop, true, 0.5f));
        sound.PlaySound(SoundName.drop);
        Engine.Run(0.4f);
        Assert.Equal(new[] { "drop", "fun" }, Playing());
        Engine.Run(0.2f);
        Assert.Equal(new[] { "drop", "drop", "fun" }, Playing());
        // Turning the voice object off is expected to silence its drop while the other drop
        // continues and src1 is idle.
        voice.gameObject.SetActive(false);
        Assert.Equal(new[] { "drop", "fun" }, Playing());
        Assert.False(sound.src1.isPlaying);
    }

    [Fact]
    public void ParticlesBurstAtTheTouchAndAtRandom()
    {
        New();
        Touch(Began, At(2, 1));
        particles.ClickedParticle();
        Assert.True(particles.clickParticle.transform.position == At(2, 1));
        particles.CollisonDoneParticle();
        particles.TaskDoneParticles1();
        // Expected: no sound yet, one active collision particle and one active task-done particle;
        // TaskDoneParticles then adds the doneTask clip.
        Assert.Equal((0, 1, 1), (Playing().Length, Active(particles.ColParticles), Active(particles.taskDone)));
        particles.TaskDoneParticles();
        Assert.Equal(new[] { "doneTask" }, Playing());
    }

    [Fact]
    public void ScenesLoadAfterTheirDelayAndKnowFirstVisits()
    {
        New("Home");
        // With a 0.5-second delay, 0.4 s leaves Home active, and 0.6 s loads Making and saves val
        // 3 under levelName.
        Make<SceneSwitcher>("switch", s => (s._delay, s.sceneName, s.val) = (0.5f, "Making", 3));
        Engine.Run(0.4f);
        Assert.Equal("Home", Scene());
        Engine.Run(0.2f);
        Assert.Equal(("Making", 3), (Scene(), PlayerPrefs.GetInt("levelName")));
        // With isfirst set false, the first MainPage call is expected to open Talking and the
        // second Selection.
        FunctionEvents.isfirst = false;
        Make<FunctionEvents>("events").MainPage();
        Assert.Equal("Talking", Scene());
        Make<FunctionEvents>("events").MainPage();
        Assert.Equal("Selection", Scene());

        // Each skip points at a switcher whose 60-second delay never fires during the test, so
        // Making can only come from Skiped; of two skips made a frame apart, only the later stays
        // active.
        skip Skip() => Make<skip>("skip", s => (s.ismaking, s.sendTo) = (true, Make<SceneSwitcher>("next", n => (n._delay, n.sceneName) = (60, "Making")).gameObject));
        skip first = Skip();
        Engine.Frame();
        skip later = Skip();
        Engine.Frame();
        Assert.Equal((false, true), (first.gameObject.activeSelf, later.gameObject.activeSelf));
        later.Skiped();
        Assert.Equal("Making", Scene());

        SelectorBack.valReload = 0;
        SelectorBack Selector() => Make<SelectorBack>("selector", s => (s.selectn, s.selectn1, s.mainselection, s.backbtn) = (Hidden("pets"), Hidden("toys"), Child("main"), Hidden("back")));
        Selector().TypeSelector(1);
        Engine.Frame();
        Selector().SceneReload1();
        SelectorBack selector = Selector();
        Engine.Frame();
        // After TypeSelector(1) and a reload, a new selector is expected to open with pets and the
        // main menu hidden and toys and back shown.
        Assert.Equal((false, true, false, true), (selector.selectn.activeSelf, selector.selectn1.activeSelf, selector.mainselection.activeSelf, selector.backbtn.activeSelf));

        var events = Make<FunctionEvents>("events", e => (e.floor, e.wall) = (Child("floor").AddComponent<SpriteRenderer>(), Child("wall").AddComponent<SpriteRenderer>()));
        Sprite floor = events.floor.sprite = new Sprite(), wall = events.wall.sprite = new Sprite();
        // ReloadScene is expected to keep the floor and wall sprites, so a LevelReset built
        // afterwards gets the same ones, turns jello on and options off, and leaves resetval at 0.
        events.ReloadScene();
        var reset = Make<LevelReset>("reset", r => (r.floor, r.walls, r.jelloOn, r.OptionsOff) = (Child("floor").AddComponent<SpriteRenderer>(), Child("wall").AddComponent<SpriteRenderer>(), Hidden("jello"), Child("options")));
        Engine.Frame();
        Assert.Equal((floor, wall, true, false, 0), (reset.floor.sprite, reset.walls.sprite, reset.jelloOn.activeSelf, reset.OptionsOff.activeSelf, FunctionEvents.resetval));
    }

    [Fact]
    public void SavedChoicesTurnOnTheMatchingObjectInTheNextScene()
    {
        New();
        var events = Make<FunctionEvents>("events");
        // The choices are saved before the load, and the objects that read them are made only
        // after LoadScene.
        events.SelectionAnim(1);
        events.SelectionType(2);
        PlayerPrefs.SetInt("horn", 2);
        PlayerPrefs.SetInt("bowl", 1);
        PlayerPrefs.SetInt("noads", 1);
        SceneManager.LoadScene("Play");
        GameObject[] Three(string name, Transform parent = null) => Enumerable.Range(0, 3).Select(i => Hidden(name + i, parent)).ToArray();
        Sprite[] back = { new Sprite(), new Sprite() }, front = { new Sprite(), new Sprite() };
        var anim = Make<WhichAnim>("anim", w => w.objs = Three("anim"));
        var level = Make<PlayingSelection>("level", p => p.objs = Three("level"));
        // The horns are children of the activeobjAnim object, named horn0 to horn2; with horn
        // saved as 2, the test expects the second one (index 1) on.
        var horns = Make<activeobjAnim>("horns", h => (h.namepref, _) = ("horn", Three("horn", h.transform)));
        var bowl = Make<bowlselection>("bowl", b => (b.back, b.front, _, _) = (back, front, b.gameObject.AddComponent<SpriteRenderer>(), Child("front", default, b.transform).AddComponent<SpriteRenderer>()));
        var removeAds = Make<buttonremoveads>("removeAds", b => b.prefabname = "noads");
        var other = Make<buttonremoveads>("other", b => b.prefabname = "none");
        Engine.Frame();
        Assert.Equal(new[] { false, true, false }, anim.objs.Select(o => o.activeSelf));
        Assert.Equal(new[] { false, false, true }, level.objs.Select(o => o.activeSelf));
        Assert.Equal(new[] { false, true, false }, Enumerable.Range(0, 3).Select(i => horns.transform.GetChild(i).gameObject.activeSelf));
        // bowl saved as 1 picks back[1] for the object's own renderer and front[1] for its first
        // child.
        Assert.Equal((back[1], front[1]), (bowl.GetComponent<SpriteRenderer>().sprite, bowl.transform.GetChild(0).GetComponent<SpriteRenderer>().sprite));
        Assert.Equal((false, true), (removeAds.gameObject.activeSelf, other.gameObject.activeSelf));
    }

    [Fact]
    public void DecoratingAppliesSavesAndTogglesPicks()
    {
        New();
        var events = Make<FunctionEvents>("events", e => (e.floor, e.wall, e.ref1, e.ind1) = (Hidden("horn").AddComponent<SpriteRenderer>(), Hidden("tail").AddComponent<SpriteRenderer>(), Hidden("hair").AddComponent<SpriteRenderer>(), Child("lock")));
        var image = Child("picked").AddComponent<Image>();
        var target = Child("target").AddComponent<SpriteRenderer>();
        image.sprite = new Sprite();
        events.SelectImage(image);
        events.ApplyToObject(target);
        Assert.Same(image.sprite, target.sprite);

        // The objects are named 3 and 4, and the saved horn, tail and hair values below are 3, 4
        // and 4, matching those names.
        GameObject horn = Child("3"), tail = Child("4");
        horn.AddComponent<SpriteRenderer>().sprite = new Sprite();
        tail.AddComponent<SpriteRenderer>();
        events.SelectHorn(horn);
        events.SelectTail(tail);
        events.SelectHair(tail);
        Assert.Equal((3, 4, 4), (PlayerPrefs.GetInt("horn"), PlayerPrefs.GetInt("tail"), PlayerPrefs.GetInt("hair")));
        // Selecting the horn also shows floor (the horn renderer here) with the horn's sprite, and
        // selecting hair shows ref1.
        Assert.True(events.floor.gameObject.activeSelf && events.ref1.gameObject.activeSelf && events.floor.sprite == horn.GetComponent<SpriteRenderer>().sprite);

        events.DeActiveObjUnlock(horn);
        events.ActiveGameObject(target.gameObject);
        Assert.Equal((false, false, true), (events.ind1.activeSelf, horn.activeSelf, target.gameObject.activeSelf));
        events.CloseGameObject(target.gameObject);
        Assert.False(target.gameObject.activeSelf);

        // The taps at the origin land on this object's 1x1 box collider; a frame runs before them.
        var toggle = Make<ButtonClicked>("toggle", b => (b.TragetObject, b.SendMessageToTraget, _, _, _) = (b.gameObject, "StopAnim", b.gameObject.AddComponent<PlaySound>(), b.gameObject.AddComponent<Animator>(), b.gameObject.AddComponent<BoxCollider2D>()));
        toggle.gameObject.AddComponent<FunctionEvents>().ind = Hidden("ind");
        Engine.Frame();
        // Select is lazy, so the three touches happen only when ToArray runs in the assertion, and
        // each tuple is read right after its tap.
        var results = Enumerable.Range(0, 3).Select(i =>
        {
            Touch(Began, Vector3.zero);
            return (toggle.GetComponent<Animator>().enabled, toggle.GetComponent<FunctionEvents>().ind.activeSelf, toggle.SendMessageToTraget);
        });
        // Each tap flips the animator, the ind object and the message between PlayAnim and
        // StopAnim, starting from StopAnim.
        Assert.Equal(new[] { (false, false, "PlayAnim"), (true, true, "StopAnim"), (false, false, "PlayAnim") }, results.ToArray());
    }

    [Fact]
    public void TimedAnimationsChangeWhatShowsAtTheirTimes()
    {
        New();
        var blink = Make<EyeBlinker>("blink", b => (b.eye, b.face) = (Hidden("eye"), Child("face")));
        var onOff = Make<SpriteOnOff>("onOff", s => (s.onOffAfterTime, s.loop, _) = (0.5f, true, s.gameObject.AddComponent<SpriteRenderer>()));
        var toggle = Make<ToggleSprites>("toggle", t => (t.spritesToToggle, _) = (new[] { new Sprite() }, t.gameObject.AddComponent<SpriteRenderer>()));
        var later = Make<ActiveGameObject>("later", a => (a._delay, a.objActive) = (1, Hidden("shown")));
        Engine.Frame();
        // After one frame the eye shows, the face hides and the on-off renderer is off; the toggle
        // shows its only sprite.
        Assert.Equal((true, false, false), (blink.eye.activeSelf, blink.face.activeSelf, onOff.GetComponent<SpriteRenderer>().enabled));
        Assert.Same(toggle.spritesToToggle[0], toggle.GetComponent<SpriteRenderer>().sprite);
        Engine.Run(0.5f);
        // At 0.5 s the eye and face swap and the renderer comes on, while the ActiveGameObject
        // with _delay 1 has not yet fired; by 1 s it has.
        Assert.Equal((false, true, true, false), (blink.eye.activeSelf, blink.face.activeSelf, onOff.GetComponent<SpriteRenderer>().enabled, later.objActive.activeSelf));
        Engine.Run(0.5f);
        Assert.Equal((true, false, true), (blink.eye.activeSelf, onOff.GetComponent<SpriteRenderer>().enabled, later.objActive.activeSelf));

        var done = Make<DoneFun>("done", d => (d.next, d.current, d.currentPony) = (Hidden("next"), Child("current"), Child("pony")));
        done.DoneAnim();
        // DoneAnim is expected to show next, hide current, the pony and itself, and turn on one
        // task-done particle.
        Assert.Equal((true, false, false, false), (done.next.activeSelf, done.current.activeSelf, done.currentPony.activeSelf, done.gameObject.activeSelf));
        Assert.Equal(1, Active(particles.taskDone));

        var events = Make<AnimEventController>("slime", e => (e.activeObj, e.imgs, _, _, _) = (Hidden("burst"), new[] { new Sprite() }, e.gameObject.AddComponent<Animator>(), e.gameObject.AddComponent<SpriteRenderer>(), e.gameObject.AddComponent<ButtonClicked>()));
        // This ActiveGameObject starts disabled, yet the final assertion expects its object to
        // show after ActiveAnim and a frame.
        var again = events.gameObject.AddComponent<ActiveGameObject>();
        (again.enabled, again.objActive) = (false, Hidden("again"));
        events.Blast();
        // Blast shows the burst, stops the animator, turns ButtonClicked off and sets the first
        // image; 0.35 s later ButtonClicked is back on.
        Assert.Equal((true, false, false), (events.activeObj.activeSelf, events.GetComponent<Animator>().enabled, events.GetComponent<ButtonClicked>().enabled));
        Assert.Same(events.imgs[0], events.GetComponent<SpriteRenderer>().sprite);
        Engine.Run(0.35f);
        Assert.True(events.GetComponent<ButtonClicked>().enabled);
        events.ActiveAnim();
        Engine.Frame();
        Assert.Equal((false, true, true), (events.activeObj.activeSelf, events.GetComponent<Animator>().enabled, again.objActive.activeSelf));
    }
}

// Dialogue, scratching, stretching, screen fit, ad test buttons, rewarded video prompt.
public class PlayTests
{
    [Fact]
    public void GreetingAlternatesSpeakersThenShowsCompleted()
    {
        New();
        Image[] Lines(string who, int count) => Enumerable.Range(0, count).Select(i => Child(who + i).AddComponent<Image>()).ToArray();
        var talk = Make<Dialgoues>("talk", d =>
        {
            (d.girlDialgoue, d.boyDialgoue, d.completed) = (Lines("girl", 6), Lines("boy", 5), Hidden("completed"));
            (d.girlTalking, d.boyTalking) = (Child("girl").AddComponent<Animator>(), Child("boy").AddComponent<Animator>());
            // All lines and animators start disabled, so the assertions see only what Dialgoues
            // turns on.
            foreach (Behaviour b in d.girlDialgoue.Concat<Behaviour>(d.boyDialgoue).Append(d.girlTalking).Append(d.boyTalking))
            {
                b.enabled = false;
            }
        });
        Engine.Frame();
        Assert.Equal((true, true, true, false), (talk.girlDialgoue[1].enabled, talk.girlTalking.enabled, talk.girlDialgoue[0].enabled, talk.boyTalking.enabled));
        Assert.Contains("hellojacob", Playing());
        Engine.Run(0.9f);
        Assert.Equal((false, true, true, false), (talk.girlDialgoue[1].enabled, talk.boyDialgoue[1].enabled, talk.boyTalking.enabled, talk.girlTalking.enabled));
        Engine.Run(12);
        // After 12 more seconds completed shows, both speakers' objects hide and no line stays
        // enabled.
        Assert.Equal((true, false, false), (talk.completed.activeSelf, talk.girlTalking.gameObject.activeSelf, talk.boyTalking.gameObject.activeSelf));
        Assert.DoesNotContain(talk.girlDialgoue.Concat(talk.boyDialgoue), line => line.enabled);
    }

    [Fact]
    public void ScratchingStampsMasksUntilThePartMovesToTheBowl()
    {
        New();
        // The slime gets a 4x4 box tagged strach: the drag at x 5 to 6 stamps nothing, and the
        // touch at (1, 1) does.
        GameObject slime = Child("slime"), mask = Child("mask", At(0, 6));
        (slime.tag, slime.AddComponent<BoxCollider2D>().size) = ("strach", new Vector2(4, 4));
        mask.AddComponent<SpriteRenderer>();
        var move = Make<PartsMoveToBowlAnim>("part", m =>
        {
            (m.enabled, m.moveObj, m.desPoint, m.visibleActive) = (false, m.gameObject, At(0, -3), Child("visible").AddComponent<SpriteRenderer>());
            (m.mask, m.layer, m.activeObj, m.NextObj) = (Child("maskLayer"), Child("layer"), Hidden("inBowl"), Hidden("next"));
            m.gameObject.AddComponent<SpriteRenderer>();
        });
        // maxObj is 3, so the touch and the two moves stamp three masks, after which scratching
        // ends.
        var scratch = Make<StrachingController>("scratch", s => (s.maskObj, s.maskParent, s.maxObj, s.obj, s.hand) = (mask, Child("masks"), 3, move, Child("hand")));
        scratch.afterDone = Child("after").AddComponent<SpriteRenderer>();
        scratch.afterDone.maskInteraction = SpriteMaskInteraction.VisibleInsideMask;
        Engine.Frame();

        Drag(At(5, 4), At(6, 4));
        Assert.Equal((0, true), (scratch.maskParent.transform.childCount, scratch.hand.activeSelf));
        Touch(Began, At(1, 1));
        Transform first = scratch.maskParent.transform.GetChild(0);
        Assert.True(first.position == new Vector3(1, 1, -2) && first.name == "mask(Clone)" && !scratch.hand.activeSelf);
        Assert.Contains("straching", Playing());
        Touch(Moved, At(1.5f, 1));
        Touch(Moved, At(1, 0.5f));
        // With the third mask, the scratch object turns itself off, enables the part's move and
        // lifts the afterDone mask.
        Assert.Equal((false, true, SpriteMaskInteraction.None), (scratch.gameObject.activeSelf, move.enabled, scratch.afterDone.maskInteraction));

        Engine.Frame();
        Assert.Equal((false, false, false, SpriteMaskInteraction.None), (move.mask.activeSelf, move.layer.activeSelf, move.GetComponent<SpriteRenderer>().enabled, move.visibleActive.maskInteraction));
        Engine.Run(0.25f);
        // At 0.25 s the scale has grown past 1; by 2.25 s the part sits at desPoint scaled to 0.6,
        // the bowl and next objects show, and the part hides.
        Assert.True(move.transform.localScale.x > 1);
        Engine.Run(2);
        Assert.True(move.transform.localPosition == move.desPoint && move.transform.localScale == new Vector3(0.6f, 0.6f, 1));
        Assert.Equal((true, true, false), (move.activeObj.activeSelf, move.NextObj.activeSelf, move.gameObject.activeSelf));
    }

    [Fact]
    public void SwipingUpStretchesTheSlimeAndDownLetsItBack()
    {
        New();
        Sprite[] frames = Enumerable.Range(0, 5).Select(i => new Sprite()).ToArray();
        // A 4x8 box, so the swipe must start within its width; the swipe at x 5 changes no sprite.
        var swipe = Make<SwipingAnim>("slime", s => (s.imgs, s.clickOff, _, s.gameObject.AddComponent<BoxCollider2D>().size) = (frames, Child("hint"), s.gameObject.AddComponent<SpriteRenderer>(), new Vector2(4, 8)));
        var renderer = swipe.GetComponent<SpriteRenderer>();
        Engine.Frame();
        Touch(Began, At(5, -3));
        Touch(Moved, At(5, 3));
        Touch(Ended, At(5, 3));
        Assert.Null(renderer.sprite);

        // Starting at y -3 hides the hint; moves to -2.9 and -1.5 still show no frame.
        Touch(Began, At(0, -3));
        Assert.False(swipe.clickOff.activeSelf);
        Touch(Moved, At(0, -2.9f));
        Touch(Moved, At(0, -1.5f));
        Assert.Null(renderer.sprite);
        // Each 0.1 step up from -0.8 shows the next frame: -0.8, -0.7, -0.6 and -0.5 give frames 0
        // to 3.
        foreach (int step in Enumerable.Range(0, 4))
        {
            Touch(Moved, At(0, -0.8f + step * 0.1f));
            Assert.Same(frames[step], renderer.sprite);
        }
        Assert.Equal(1, Active(particles.ColParticles));
        // Reaching y 0 shows the last frame and plays strechSlime on src5; moving back down
        // through -2.2 to -2.6 returns to frame 0.
        Touch(Moved, At(0, 0));
        Assert.Same(frames[4], renderer.sprite);
        Assert.Equal("strechSlime", sound.src5.clip.name);
        Touch(Moved, At(0, -0.1f));
        foreach (int step in Enumerable.Range(0, 5))
        {
            Touch(Moved, At(0, -2.2f - step * 0.1f));
        }
        Assert.Same(frames[0], renderer.sprite);
    }

    [Fact]
    public void EachAspectBandGetsItsCameraSize()
    {
        // Width, expected orthographic size and camera x for a height of 1000: aspect 1.25 gives
        // 4.7 with x 0.65, 1.5 gives 4.2, 1.85 gives 3.5, and 2.0 gives 3.6 with a canvas match of
        // 1.
        foreach (var (width, size, x) in new[] { (1250, 4.7f, 0.65f), (1330, 4.7f, 0), (1500, 4.2f, 0), (1600, 4f, 0), (1650, 3.8f, 0), (1780, 3.6f, 0), (1850, 3.5f, 0), (2000, 3.6f, 0) })
        {
            New();
            Screen.SetResolution(width, 1000, true);
            var rez = Make<MultiRez>("rez", m => m.canvasObj1 = Child("canvas").AddComponent<CanvasScaler>());
            Engine.Frame();
            Assert.Equal((size, x, width == 2000 ? 1 : 0), (Camera.main.orthographicSize, Camera.main.transform.position.x, rez.canvasObj1.matchWidthOrHeight));
        }
        Assert.Equal(1.7777778f, Camera.main.aspect);
        Camera.main.orthographicSize = 5;
        Camera.main.aspect = 2;
        // With notstreach set and the camera aspect at 2, the black layer is expected to show and
        // the size to stay at 5.
        var black = Make<MultiRez>("black", m => (m.notstreach, m.blackLayer) = (true, Hidden("black")));
        Engine.Frame();
        Assert.Equal((true, 5f), (black.blackLayer.activeSelf, Camera.main.orthographicSize));
    }

    [Fact]
    public void AdButtonsShowEachNetworksAdWhenReady()
    {
        New();
        Make<AdmobIntilization>("admob");
        var ads = Make<test>("ads");
        ads.interadmob();
        ads.rewardAdmob();
        ads.interCB();
        Assert.Equal("", log.ToString());
        Engine.Frame();
        ads.interadmob();
        ads.rewardAdmob();
        ads.CallBaner();
        ads.callIronRewarded();
        ads.CallIronInter();
        ads.CallApplovinInt();
        ads.CallApplovinRew();
        ads.unityAds();
        ads.unityReard();
        ads.interCB();
        ads.interCB();
        // Eleven calls give eleven lines: ten ads, the reward line after the Unity rewarded video,
        // and a single Chartboost line from the two interCB calls.
        Assert.Equal(new[] { "AdMob: interstitial ad", "AdMob: rewarded ad", "AdMob: banner ad at Bottom", "IronSource: rewarded video ad", "IronSource: interstitial ad",
            "AppLovin: interstitial ad", "AppLovin: rewarded interstitial ad", "Unity Ads: video ad", "Unity Ads: rewardedVideo ad", "Ad Finished. Rewarding player...",
            "Chartboost: interstitial ad at MainMenuStart" }, log.ToString().Split('\n', System.StringSplitOptions.RemoveEmptyEntries).Select(l => l.Trim()));
    }

    [Fact]
    public void RewardedPromptShowsTheAdOnYesAndClosesOnNo()
    {
        New();
        Make<AdmobIntilization>("admob");
        Make<WatchVideo>("watch");
        staticVideoRef Prompt() => Make<staticVideoRef>("prompt", p => p.abc = Child("dialog"));
        staticVideoRef early = Prompt(), yes = Prompt(), no = Prompt();
        early.SureForVideo();
        // A prompt answered before the first frame shows no ad but is still expected to close its
        // dialog.
        Assert.Equal(("", false), (log.ToString(), early.abc.activeSelf));
        Engine.Frame();
        yes.SureForVideo();
        no.NoVideo();
        // After a frame, yes shows the AdMob rewarded ad, both dialogs close, and a click sound
        // plays.
        Assert.Equal(("AdMob: rewarded ad", false, false), (log.ToString().Trim(), yes.abc.activeSelf, no.abc.activeSelf));
        Assert.Contains("click", Playing());
    }
}
