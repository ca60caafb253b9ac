/*
 * Drives the game's pickup, progress-rate, death, restart and trap scripts through a simulated
 * engine and checks what they leave behind. Each test builds a scene from named, tagged objects
 * with the script components under test, then advances the engine with frames, timed runs,
 * triggers, collisions, key holds or touches. The assertions read component state, transforms,
 * played clips and animations, the loaded level name and the scripts' static flags, some of which
 * are reached by reflection from a "Type.field" string. Static flags are expected to start at
 * their start-up values, so each test can set and inspect them freely.
 */
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

public class SkullsAndTrapsTests : GameTest
{
    /// <summary>
    /// Expects exactly "TypeName.fieldName", resolves the type in the game scripts' assembly and
    /// returns its public field, so the theories can name a static flag as plain data.
    /// </summary>
    static FieldInfo StaticField(string s) { var p = s.Split('.'); return typeof(titleLogo).Assembly.GetType(p[0]).GetField(p[1]); }
    /// <summary>
    /// Writes a non-public instance field found on the object's runtime type, which lets a test
    /// change a script's private tuning value before it runs.
    /// </summary>
    static void Set(object o, string f, object v) => o.GetType().GetField(f, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(o, v);
    static T ComponentOf<T>(string n) where T : Component => GameObject.Find(n).GetComponent<T>();
    static AudioClip Clip(string n) => new AudioClip(n);
    static string Level => Application.loadedLevelName;
    /// <summary>
    /// Counts scene objects with the given name by counting their Transforms, which shows whether
    /// something was spawned once or repeatedly.
    /// </summary>
    static int Count(string n) => GameObject.FindObjectsOfType(typeof(Transform)).Count(t => t.name == n);
    /// <summary>
    /// Fails if any engine log line starts with "Error:", so a test that passes its asserts can
    /// still fail on an exception the scripts logged.
    /// </summary>
    static void NoError() => Assert.DoesNotContain(Engine.Logs, l => l.StartsWith("Error:"));

    // ---- gold skulls ----
    (GameObject p, GameObject icon, TasseirituKeisan tk, GameObject[] s) Skulls(bool kept = true)
    {
        // When kept is true, the rate counter carries dontDestroyOverLoad so it survives a level
        // load, and "g" holds globalHensuu1; passing false rebuilds only the skulls in a later
        // level while reusing both.
        if (kept) { Obj("tk", "TasseirituKeisan", typeof(TasseirituKeisan), typeof(dontDestroyOverLoad)); Obj("g", "Untagged", typeof(globalHensuu1)); }
        // Builds eleven skulls, s0 to s9 tagged takara0 to takara9 and s10 tagged kakusimonTakara,
        // so an index in the array matches the number in its tag.
        var s = Enumerable.Range(0, 11).Select(i => Obj("s" + i, i == 10 ? "kakusimonTakara" : "takara" + i)).ToArray();
        foreach (var g in s) g.layer = 8;
        // Returns the player, which carries the pickup and double-tap scripts, and the pickup
        // icon, which carries a Renderer whose enabled state the tests read.
        return (Obj("FPC", "Player", typeof(playerTakaraHakken), typeof(ItemGUIdoubleTap)),
            Obj("takaraGUI", "Untagged", typeof(Renderer), typeof(ItemGuiHyouzi1)), ComponentOf<TasseirituKeisan>("tk"), s);
    }

    /// <summary>
    /// Two presses, the first lasting one frame, then gap seconds of idle, then the second followed
    /// by 0.05 s; the tests treat a 0.1 s gap as a double tap and a 0.35 s gap as too slow.
    /// </summary>
    static void Tap(float gap)
    {
        Engine.PressMouse(); Engine.Frame();
        Engine.Run(gap);
        Engine.PressMouse(); Engine.Run(0.05f);
    }

    [Fact]
    public void DoubleTapInSkullAreaTakesItRaisesRateAndItStaysGone()
    {
        var (p, icon, tk, s) = Skulls();
        // Adds the end-of-game display so its "Game progress" line can be checked.
        Obj("end", "Untagged", typeof(takaraTasseidoScoreEndHyouzi));
        // Starts the counter at 3, so the pickup should raise it by one step.
        tk.genzyou = 3;
        Engine.Frame();
        // Before the player touches any skull the icon stays hidden.
        Assert.False(icon.renderer.enabled);
        // Touching skull 4 shows the icon, which the later pickup hides again.
        Engine.Trigger(p, s[4]); Engine.Frame();
        Assert.True(icon.renderer.enabled);
        Tap(0.1f);
        Assert.True(globalHensuu1.takara4syutokuFlag);
        // Unity's overloaded bool on a destroyed object is false, so this checks that the skull
        // was destroyed.
        Assert.False(s[4]);
        Assert.False(icon.renderer.enabled);
        // With 9 mapping to 100 in the clamp test, going from 3 to 4 gives 4 of 9, or 44.4, which
        // is shown as 44.
        Assert.Equal(44f, TasseirituKeisan.tasseido);
        Assert.Contains("44%", Engine.Shown);
        Assert.Contains("Game progress :44%", Engine.Shown);
        Application.LoadLevel("remains_next"); Engine.Frame();
        // The counter and "g" must outlive the load, otherwise the skull flags and rate would be
        // lost between stages.
        Assert.True(tk && GameObject.Find("g"));
        Assert.False(p);
        // The new skull set is built in the next level; the global flag for skull 4 removes that
        // skull on start while skull 3 stays.
        var (_, _, _, s2) = Skulls(false); Engine.Frame();
        Assert.False(s2[4]);
        Assert.True(s2[3]);
        NoError();
    }

    [Fact]
    public void SlowDoubleTapOrTapAfterLeavingTakesNothing()
    {
        var (p, icon, tk, s) = Skulls();
        Engine.Frame();
        Engine.Trigger(p, s[2]); Engine.Frame();
        // A 0.35 s gap is past the double-tap window, so skull 2 must remain.
        Tap(0.35f);
        Assert.True(s[2]);
        // Leaving the trigger hides the icon, and a quick double tap afterwards must still take
        // nothing.
        Engine.Trigger(p, s[2], false); Engine.Frame();
        Assert.False(icon.renderer.enabled);
        Tap(0.1f);
        Assert.True(s[2]);
        Assert.False(globalHensuu1.takara2syutokuFlag);
        // The counter stays at its start-up value of 0 when nothing was taken.
        Assert.Equal(0f, tk.genzyou);
    }

    [Fact]
    public void GateSkullSetsTouchFlagWithoutRateAndCoffinSkullHides()
    {
        var (p, _, tk, s) = Skulls();
        var coffin = Obj("coffin", "Untagged", typeof(hitugi_takara_sakuzyo));
        Engine.Frame();
        // Skull 10 is the gate skull tagged kakusimonTakara.
        Engine.Trigger(p, s[10]); Engine.Frame();
        Tap(0.1f);
        // Taking it raises the static touch flag and removes it, but the counter stays at 0,
        // unlike a numbered skull.
        Assert.True(playerTakaraHakken.kakusimonTouchSadouFlag);
        Assert.False(s[10]);
        Assert.Equal(0f, tk.genzyou);
        Assert.True(coffin.activeSelf);
        // The coffin object stays active until its static flag is set, and then hides on the next
        // frame.
        hitugi_takara_sakuzyo.hitugiTakaraSakuzyoFlag = true; Engine.Frame();
        Assert.False(coffin.activeSelf);
    }

    [Fact]
    public void RateClampsToRangeAndKeepsFullMark()
    {
        var tk = Obj("tk", "TasseirituKeisan", typeof(TasseirituKeisan)).GetComponent<TasseirituKeisan>();
        // A negative count is raised to 0 and gives a 0 rate.
        tk.genzyou = -3; Engine.Frame();
        Assert.Equal(0f, tk.genzyou);
        Assert.Equal(0f, TasseirituKeisan.tasseido);
        // A count above the top is cut to 9, which gives a rate of 100.
        tk.genzyou = 12; Engine.Frame();
        Assert.Equal(9f, tk.genzyou);
        Assert.Equal(100f, TasseirituKeisan.tasseido);
        // Dropping the count to 2 after reaching full still shows only "100%", so a full mark,
        // once reached, is kept.
        tk.genzyou = 2; Engine.Frame();
        Assert.Equal(new[] { "100%" }, Engine.Shown);
    }

    // ---- deaths and restart ----
    GameObject Cams()
    {
        // The player sits at (1, 2, 3) so the spawned body's position can be compared with it.
        var fpc = Obj("First Person Controller", "Player", typeof(CharacterController));
        fpc.transform.position = new Vector3(1, 2, 3);
        Obj("Main Camera", "MainCamera", typeof(Camera));
        Obj("DeathCamera", "Untagged", typeof(Camera));
        // The death camera script gets a body prefab; its clones appear as "deadBody(Clone)".
        Obj("dc", "Untagged", typeof(deathCamera)).GetComponent<deathCamera>().deadBodyPrefab = Obj("deadBody");
        return fpc;
    }

    [Fact]
    public void SkeletonKillSwitchesToDeathCameraLeavesBodyAndLoadsGameOver3sLater()
    {
        var fpc = Cams();
        var sk = Obj("skeleton", "Untagged", typeof(GaikotuAI_Script));
        Engine.Frame();
        Assert.True(ComponentOf<Camera>("Main Camera").enabled);
        Assert.False(ComponentOf<Camera>("DeathCamera").enabled);
        // A skeleton touching the player kills it: the flag is raised, the player deactivates and
        // the view switches from the main camera to the death camera.
        Engine.Trigger(fpc, sk); Engine.Frame();
        Assert.True(GaikotuAI_Script.gaikotuNiKorosaretaFlag);
        Assert.False(fpc.activeSelf);
        Assert.False(ComponentOf<Camera>("Main Camera").enabled);
        Assert.True(ComponentOf<Camera>("DeathCamera").enabled);
        // The body is left where the player stood.
        Assert.Equal(new Vector3(1, 2, 3), GameObject.Find("deadBody(Clone)").transform.position);
        Engine.Run(2.9f);
        // An empty level name means no level has been loaded yet; 2.9 s after death it is still
        // empty.
        Assert.Equal("", Level);
        // Only one body exists after many frames, so the body is created once per death.
        Assert.Equal(1, Count("deadBody(Clone)"));
        // Passing 3 s in total loads the game-over level.
        Engine.Run(0.2f);
        Assert.Equal("remains_gameover", Level);
        NoError();
    }

    [Theory]
    [InlineData(typeof(FallDeath), true, "x", "gameover_plane", "FallDeath.kabeotoshiFallDeathFlag", false)]
    [InlineData(typeof(FallDeath), true, "x", "doorOnoTrapFallDeath", "FallDeath.doorOnoTrapFallDeathFlag", false)]
    [InlineData(typeof(FallDeath), true, "x", "gakeFall1", "FallDeath.goalMapFallDeathFlag", false)]
    [InlineData(typeof(FallDeath), true, "GenwakuDeathPlane", "Untagged", "FallDeath.GenwakuDeathPlaneFlag", false)]
    [InlineData(typeof(TuuroOnoTrap), true, "x", "tuuroOnoTrap", "TuuroOnoTrap.tuuroOnoTrapFlag", false)]
    [InlineData(typeof(doorOnoTrapGameOver), true, "x", "doorOnoTrap", null, false)]
    [InlineData(typeof(hitugiTenzyouDeath), false, "x", "FPCDeathColision", "hitugiTenzyouDeath.hitugiTenzyouDeathFlag", false)]
    [InlineData(typeof(Ball_Death), false, "x", "FPCDeathColision", "Ball_Death.moyouAwaseBallTenzyouDeathFlag", false)]
    [InlineData(typeof(doorOnoGameOver), false, "x", "FPCDeathColision", "doorOnoGameOver.doorOnoTrapGameOverFlag1", true)]
    [InlineData(typeof(tetuyariTrapGameover), true, "x", "tetuyariTrap", null, true)]
    [InlineData(typeof(yumiyaTrapGameover), true, "x", "yumiyaTrapButton", "yumiyaTrapGameover.yumiyaTrapFlag", true)]
    [InlineData(typeof(deathCamera), false, "deathButton1", "Untagged", null, true)]
    public void EachDeathRaisesItsFlagAndEndsTheRun(Type t, bool hit, string name, string tag, string flag, bool cam)
    {
        Cams();
        // The death-button case is handled by the camera script itself, so its existing object is
        // used instead of a new player.
        var me = t == typeof(deathCamera) ? GameObject.Find("dc") : Obj("me", "Untagged", typeof(CharacterController), t);
        var other = Obj(name, tag);
        Engine.Frame();
        if (hit) Engine.Hit(me, other, Vector3.forward); else Engine.Trigger(me, other);
        Engine.Frame();
        if (flag != null) Assert.True((bool)StaticField(flag).GetValue(null));
        // Camera deaths keep the level unloaded in that frame and wait, while the other deaths
        // load "remains_gameover" straight away.
        Assert.Equal(cam ? "" : "remains_gameover", Level);
        if (cam) Assert.True(ComponentOf<Camera>("DeathCamera").enabled);
        NoError();
    }

    [Fact]
    public void SpearKillsOnAnyEntryOnceItsHitSoundArmedIt()
    {
        var fpc = Cams();
        fpc.AddComponent<AudioSource>();
        // The player's sound script gets the hit clip that the spear plays on first entry.
        fpc.AddComponent<Player_se>().Sasaru_Mu = Clip("sasaru");
        var y = Obj("yari", "Untagged", typeof(Yari_Hantei));
        Engine.Frame();
        // The player entering first only plays the hit sound and does not kill.
        Engine.Trigger(y, fpc); Engine.Frame();
        Assert.Equal("sasaru", fpc.audio.playedClips.Single().name);
        Assert.False(Yari_Hantei.MoyouAwaseTetuyariDeathFlag);
        // Once that sound has played, any object entering the spear, here a plain rock, sets the
        // death flag, switches cameras and leaves one body.
        Engine.Trigger(y, Obj("rock")); Engine.Frame();
        Assert.True(Yari_Hantei.MoyouAwaseTetuyariDeathFlag);
        Assert.False(Yari_Hantei.Tetsuyari_deslog);
        Assert.True(ComponentOf<Camera>("DeathCamera").enabled);
        Assert.Equal(1, Count("deadBody(Clone)"));
    }

    [Theory]
    [InlineData("tetuyariTrap.tetuyariTrapFlag", "remains_tetuyariTrap", true)]
    [InlineData("yumiyaTrapGameover.yumiyaTrapFlag", "remains_yumiyaTrap", true)]
    [InlineData("FallDeath.kabeotoshiFallDeathFlag", "remains_kabeotoshiTrap", false)]
    [InlineData("TuuroOnoTrap.tuuroOnoTrapFlag", "remains_tuuroOnoTrap", false)]
    [InlineData("FallDeath.doorOnoTrapFallDeathFlag", "remains_doorOnoTrap", false)]
    [InlineData("doorOnoGameOver.doorOnoTrapGameOverFlag1", "remains_doorOnoTrap", true)]
    [InlineData("FallDeath.goalMapFallDeathFlag", "remains_doorOnoTrap", false)]
    [InlineData("hitugiTenzyouDeath.hitugiTenzyouDeathFlag", "remains_hitugiHeya", false)]
    [InlineData("Yari_Hantei.MoyouAwaseTetuyariDeathFlag", "remains_moyouawaseTutorial", true)]
    [InlineData("Ball_Death.moyouAwaseBallTenzyouDeathFlag", "remains_moyouawaseTutorial", false)]
    [InlineData("FallDeath.GenwakuDeathPlaneFlag", "remains_gaikotuGenwakuMap", false)]
    [InlineData("GaikotuAI_Script.gaikotuNiKorosaretaFlag", "remains_gaikotuGenwakuMap", true)]
    public void TouchOnGameOverReloadsTheStageOfTheFlagAndClearsIt(string flag, string stage, bool cam)
    {
        StaticField(flag).SetValue(null, true);
        // Every flag that the restart is expected to clear is set beforehand so that each one can
        // be checked.
        deathCamera.DeathCameraKirikae = gameover_escape.GameOverEscapeFlag = doorOnoTrap.pushedEkeyFlag = true;
        doorOnoTrapSadouArea.doorOnoTrapSadouFlag = tetuyariSound1Script.tetuyariSoundOnceFlag = playerTakaraHakken.kakusimonTouchSadouFlag = true;
        yumiyaTrapSound.yumiyaSoundOnceFlag = true;
        // Starts false so the check below shows the restart sets it back to true only for camera
        // deaths.
        deathCamera.deadBodyCreateFlag = false;
        var load = Obj("remains_loadGamen", "Untagged", typeof(GUITexture)).guiTexture;
        // The load screen starts hidden and must be shown by the restart.
        load.enabled = false;
        Obj("escape", "Untagged", typeof(gameover_escape));
        // A moving touch does not restart; only a touch that begins does.
        TouchFrame(Finger(400, 600, TouchPhase.Moved));
        Assert.Equal("", Level);
        TouchFrame(Finger(400, 600, TouchPhase.Began));
        Assert.Equal(stage, Level);
        Assert.True(load.enabled);
        // The flag that chose the stage is cleared, so a later death can pick its own stage.
        Assert.False((bool)StaticField(flag).GetValue(null));
        Assert.Equal(cam, deathCamera.deadBodyCreateFlag);
        // Both the camera switch and the escape flags end up as the opposite of cam, which the
        // test checks for every case.
        Assert.Equal(!cam, deathCamera.DeathCameraKirikae);
        Assert.Equal(!cam, gameover_escape.GameOverEscapeFlag);
        Assert.False(doorOnoTrap.pushedEkeyFlag || doorOnoTrapSadouArea.doorOnoTrapSadouFlag || tetuyariSound1Script.tetuyariSoundOnceFlag);
        Assert.False(yumiyaTrapSound.yumiyaSoundOnceFlag);
        // The gate-touch flag is cleared only when the restart goes to "remains_hitugiHeya" and is
        // kept for every other stage.
        Assert.Equal(stage != "remains_hitugiHeya", playerTakaraHakken.kakusimonTouchSadouFlag);
    }

    /// <summary>
    /// Builds the game-over screen, taps it once and returns the level that the tap loads.
    /// </summary>
    static string Restart()
    {
        Obj("remains_loadGamen", "Untagged", typeof(GUITexture));
        Obj("escape", "Untagged", typeof(gameover_escape));
        Engine.Frame();
        TouchFrame(Finger(400, 600, TouchPhase.Began));
        return Level;
    }

    [Fact]
    public void ThreeDeathsInARowEachRestartTheirOwnStageAndTheSpearStageReloadsStill()
    {
        var fpc = Cams();
        fpc.AddComponent<tetuyariTrapGameover>();
        var sad = Obj("sadou", "Untagged", typeof(tetuyariTrapSadou));
        Engine.Frame();
        // Entering the trigger area and then hitting the spear kills the player, and 3.1 s covers
        // the camera's 3 s wait before game over.
        Engine.Trigger(sad, fpc);
        Engine.Hit(fpc, Obj("spear", "tetuyariTrap"), Vector3.forward);
        Engine.Run(3.1f);
        Assert.Equal("remains_gameover", Level);
        Assert.Equal("remains_tetuyariTrap", Restart());
        var trap = Obj("tetuyari", "Untagged", typeof(Animation), typeof(tetuyariTrap)).animation;
        var ts = Obj("ts", "Untagged", typeof(AudioSource), typeof(tetuyariSound1Script));
        // After the reload, with nothing entering the trigger area, neither the trap animation nor
        // its sound starts within 0.5 s.
        Engine.Run(0.5f);
        Assert.Empty(trap.played);
        Assert.Empty(ts.audio.playedClips);
        // Each further death must pick its own stage, which shows the previous flag was cleared on
        // restart.
        Engine.Hit(Obj("p", "Player", typeof(TuuroOnoTrap)), Obj("axe", "tuuroOnoTrap"), Vector3.forward); Engine.Frame();
        Assert.Equal("remains_tuuroOnoTrap", Restart());
        Engine.Hit(Obj("p", "Player", typeof(FallDeath)), Obj("plane", "gameover_plane"), Vector3.forward); Engine.Frame();
        Assert.Equal("remains_kabeotoshiTrap", Restart());
        NoError();
    }

    // ---- axe door ----
    (GameObject p, GameObject area, GUITexture icon, Animation axe) AxeDoor()
    {
        // The icon is hidden first, so showing it must come from the trigger area.
        var icon = Obj("icon", "Untagged", typeof(GUITexture), typeof(GuiYuukouka)).guiTexture;
        icon.enabled = false;
        return (Obj("FPC", "Player"), Obj("area", "Untagged", typeof(doorOnoTrapSadouArea)), icon,
            Obj("axeDoor", "Untagged", typeof(Animation), typeof(doorOnoTrap)).animation);
    }

    [Fact]
    public void AreaIconAndEDropAxeDoorThenTriggerSwingsDoorsSlowlyToTheirStops()
    {
        var (p, area, icon, axe) = AxeDoor();
        var d1 = Obj("door1", "Untagged", typeof(door1OnoStopCol));
        var d2 = Obj("door2", "Untagged", typeof(door2OnoStopCol));
        var ono = Obj("ono", "Untagged", typeof(doorOnoStopCol));
        var snd = Obj("snd", "Untagged", typeof(AudioSource)).audio;
        var trig = Obj("trig", "Untagged", typeof(doorOnoTrapTrigger));
        door2OnoStopCol.door2OnoStopColFlag = true; // left from an earlier load: Start clears it
        Engine.Frame();
        Assert.False(icon.enabled);
        Engine.Trigger(p, area); Engine.Frame();
        Assert.True(icon.enabled);
        // E is held for one frame and then released.
        Engine.HoldKeys(KeyCode.E); Engine.Frame(); Engine.HoldKeys(); Engine.Frame();
        // Dropping the axe plays "Take 001" and queues the resting pose after it.
        Assert.Equal(new[] { "Take 001" }, axe.played);
        Assert.Equal(new[] { "doorOnoTrapPose" }, axe.queued);
        Assert.False(icon.enabled);
        // The trigger runs the slow-motion sequence: the time scale and the sound's pitch both
        // drop to 0.5.
        Engine.Trigger(trig, Obj("col", "FPCDeathColision")); Engine.Run(0.1f);
        Assert.Equal(0.5f, Time.timeScale);
        Assert.Equal(0.5f, snd.pitch);
        // Door 2 turns by 8.75° about z, door 1 and the axe by the same amount the other way, 360
        // − 8.75 = 351.25.
        Assert.Equal(8.75f, d2.transform.eulerAngles.z, 2);
        Assert.Equal(351.25f, d1.transform.eulerAngles.z, 2);
        Assert.Equal(351.25f, ono.transform.eulerAngles.x, 2);
        // Each piece stops when it touches its own stop collider tag.
        Engine.Trigger(d2, Obj("s2", "door2StopCol"));
        Engine.Trigger(d1, Obj("s1", "door1StopCol"));
        Engine.Trigger(ono, Obj("s0", "doorOnoStopCol"));
        Engine.Frame();
        var r = new[] { d1, d2, ono }.Select(g => g.transform.rotation).ToArray();
        Engine.Run(0.1f);
        // After all three stops the rotations no longer change, and the time scale and pitch are
        // back at 1.
        Assert.Equal(r, new[] { d1, d2, ono }.Select(g => g.transform.rotation));
        Assert.Equal(1f, Time.timeScale);
        Assert.Equal(1f, snd.pitch);
        NoError();
    }

    [Fact]
    public void EDropsAxeOnlyInAreaAndOnlyOnceAndSlowMotionHalvesTime()
    {
        var (p, area, icon, axe) = AxeDoor();
        // Holding E outside the area drops nothing.
        Engine.HoldKeys(KeyCode.E); Engine.Run(0.1f);
        Assert.Empty(axe.played);
        Engine.Trigger(p, area); Engine.Run(0.1f);
        // Entering twice while E is held still drops the axe only once.
        Engine.Trigger(p, area); Engine.Run(0.1f);
        Assert.Single(axe.played);
        Assert.False(icon.enabled);
        // E is still held, so entering the area in the reloaded stage drops the new axe once
        // again.
        Application.LoadLevel("remains_doorOnoTrap"); Engine.Frame();
        (p, area, _, axe) = AxeDoor();
        Engine.Frame(); Engine.Trigger(p, area); Engine.Run(0.1f);
        Assert.Single(axe.played);
        Obj("slow", "Untagged", typeof(TimeSlowMotion));
        Engine.Frame(); Engine.Frame();
        // Slow motion halves each step: half of a 1/60 s frame is 1/120 s.
        Assert.Equal(1 / 120f, Time.deltaTime, 5);
    }

    // ---- spear traps ----
    [Fact]
    public void TrapsPlayOnceAndSwitchOpensDoorAndThrustsAndPullsBackSpear()
    {
        var p = Obj("FPC", "Player", typeof(CharacterController), typeof(AudioSource), typeof(Player_se), typeof(yumiyaTrapGameover));
        p.GetComponent<Player_se>().Switch_Mu = Clip("sw");
        var trap = Obj("tetuyari", "Untagged", typeof(Animation), typeof(tetuyariTrap)).animation;
        var ts = Obj("ts", "Untagged", typeof(AudioSource), typeof(tetuyariSound1Script));
        ts.GetComponent<tetuyariSound1Script>().audioClip = Clip("t");
        var ys = Obj("ys", "Untagged", typeof(AudioSource), typeof(yumiyaTrapSound));
        ys.GetComponent<yumiyaTrapSound>().audioClip = Clip("y");
        var sad = Obj("sadou", "Untagged", typeof(tetuyariTrapSadou));
        var door = Obj("Yari_Door", "Untagged", typeof(AudioSource));
        var sw = Obj("Yari_Switch_Tri", "Untagged", typeof(Yari_Switch));
        sw.GetComponent<Yari_Switch>().Yari_Door_Mu = Clip("d");
        var y = Obj("yari", "Untagged", typeof(AudioSource), typeof(Yari_Out));
        y.GetComponent<Yari_Out>().Yari_Out_Mu = Clip("out");
        y.GetComponent<Yari_Out>().Yari_In_Mu = Clip("in");
        Engine.Frame();
        Assert.Empty(trap.played);
        // Entering the spear trigger area and hitting the bow button fire both traps.
        Engine.Trigger(sad, p);
        Engine.Hit(p, Obj("bow", "yumiyaTrapButton"), Vector3.forward);
        Engine.Run(0.5f);
        // Only "Take 001" is played, at 0.2 speed, and each trap sound plays once.
        Assert.Equal(new[] { "Take 001" }, trap.played.Distinct());
        Assert.Equal(0.2f, trap["Take 001"].speed);
        Assert.Single(ts.audio.playedClips);
        Assert.Single(ys.audio.playedClips);
        // Within 1 s the switch moves the door to z = 1, the switch to z = −10 and the spear to x
        // = −15, and the door and switch clips each play once.
        Engine.Trigger(sw, p); Engine.Run(1f);
        Assert.Equal(1f, door.transform.position.z, 3);
        Assert.Equal(-10f, sw.transform.position.z, 3);
        Assert.Equal(-15f, y.transform.position.x, 3);
        Assert.Equal("d", door.audio.playedClips.Single().name);
        Assert.Equal("sw", p.audio.playedClips.Single().name);
        // After the out marker is touched, the spear stays at −15 for 1.9 s and then, by 3 s, has
        // moved to −13.
        Engine.Trigger(y, Obj("Yari_Out_Hantei")); Engine.Run(1.9f);
        Assert.Equal(-15f, y.transform.position.x, 3);
        Engine.Run(1.1f);
        Assert.Equal(-13f, y.transform.position.x, 2);
        // Touching the in marker moves it back past −13.1; the clip order is out, in, out.
        Engine.Trigger(y, Obj("Yari_In_Hantei")); Engine.Frame();
        Assert.True(y.transform.position.x < -13.1f);
        Assert.Equal("out in out", string.Join(" ", y.audio.playedClips.Select(c => c.name)));
        Application.LoadLevel("remains_moyouawaseTutorial"); Engine.Frame();
        door = Obj("Yari_Door", "Untagged", typeof(AudioSource));
        Obj("Yari_Switch_Tri", "Untagged", typeof(Yari_Switch));
        y = Obj("yari", "Untagged", typeof(AudioSource), typeof(Yari_Out));
        Engine.Run(1f);
        // After the reload nothing moves without the switch; the door and spear positions add up
        // to zero.
        Assert.Equal(Vector3.zero, door.transform.position + y.transform.position);
        NoError();
    }

    [Fact]
    public void TrapsIgnoreAnythingButThePlayer()
    {
        // The rock has the death-collider tag but not the Player tag, so neither trap nor switch
        // may react to it.
        var rock = Obj("rock", "FPCDeathColision");
        var trap = Obj("tetuyari", "Untagged", typeof(Animation), typeof(tetuyariTrap)).animation;
        var sad = Obj("sadou", "Untagged", typeof(tetuyariTrapSadou));
        var door = Obj("Yari_Door", "Untagged", typeof(AudioSource));
        var sw = Obj("Yari_Switch_Tri", "Untagged", typeof(Yari_Switch));
        Engine.Frame();
        Engine.Trigger(sad, rock); Engine.Trigger(sw, rock); Engine.Run(0.2f);
        Assert.Empty(trap.played);
        Assert.Equal(Vector3.zero, door.transform.position);
        Assert.False(Yari_Out.Yari_deru);
    }

    // ---- wall traps ----
    static GameObject Wall(int n, float z)
    {
        // Builds wall n at depth z and its numbered script, resolved by name, with its private
        // speed set to 130.
        var w = Obj("kabe" + n);
        w.transform.position = new Vector3(0, 0, z);
        var t = typeof(titleLogo).Assembly.GetType("kabeOtoshiScript" + n);
        Set(Obj("k" + n, "Untagged", t).GetComponent(t), "kabe" + n + "_speed", 130f);
        return w;
    }

    [Theory]
    [InlineData(1)]
    [InlineData(2)]
    [InlineData(3)]
    [InlineData(4)]
    public void WallSweepsBetweenTurnPointsAndShovesPlayer(int n)
    {
        // The player carries the shove script and uses the name the wall scripts look up.
        var p = Obj("First Person Controller", "Player", typeof(CharacterController), typeof(kabeOtoshiScript));
        var w = Wall(n, 100);
        var u = Obj("u", "Untagged", typeof(kabeOtoshiUgoki));
        u.transform.position = new Vector3(5, 0, 0);
        float lo = 999, hi = 0;
        // Records the wall's lowest and highest z over 120 frames.
        for (int i = 0; i < 120; i++) { Engine.Frame(); lo = Math.Min(lo, w.transform.position.z); hi = Math.Max(hi, w.transform.position.z); }
        // The turn points sit near 170 and 40; each range allows one frame of overshoot, 130 / 60
        // ≈ 2.17.
        Assert.InRange(hi, 170.01f, 172.2f);
        Assert.InRange(lo, 37.8f, 39.99f);
        // The mover swings its x by the sine of the time around its start at 5.
        Assert.Equal(5 + (float)Math.Sin(Time.time), u.transform.position.x, 4);
        Engine.Trigger(GameObject.Find("k" + n), Obj("c", "FPCDeathColision"));
        // Touching the wall script's trigger with the death collider pushes the player 200/60
        // along x.
        Assert.Equal(200 / 60f, p.transform.position.x, 3);
        Engine.Hit(p, Obj("wall", "kabeotoshi"), Vector3.forward);
        // Hitting a wall tagged kabeotoshi adds a further 1.5 to x, giving 200/60 + 1.5.
        Engine.Hit(p, Obj("floor"), Vector3.forward);
        Assert.Equal(200 / 60f + 1.5f, p.transform.position.x, 3);
        NoError();
    }

    [Fact]
    public void WallsBeyond500IgnoreTheTurnPoints()
    {
        // Only the player's name is needed here.
        Obj("First Person Controller");
        var a = Wall(1, 600);
        var b = Wall(2, -600);
        // Setting wall 2's direction flag makes it move toward negative z.
        Set(GameObject.Find("k2").GetComponent("kabeOtoshiScript2"), "kabe2_ouhukuFlag", true);
        Engine.Run(0.5f);
        // Past ±500 the turn points are ignored: 600 + 130 × 0.5 = 665, and −600 − 65 = −665.
        Assert.Equal(665f, a.transform.position.z, 2);
        Assert.Equal(-665f, b.transform.position.z, 2);
    }
}
