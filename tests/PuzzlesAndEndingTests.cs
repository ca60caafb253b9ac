/*
 * Drives the game's puzzle, hint-text, ending and display scripts inside tiny scenes. Each scene
 * is built from named objects, because the scripts find their partners by name or tag. A section
 * builder such as Moyou, Gate, Torch, Scare, Stage or GoalMap creates those objects and calls
 * Frame once before the test acts. The test then fires triggers, touches, mouse presses or held
 * keys, and advances with Frame or Run. Finally it checks positions, active and enabled flags,
 * played clips and the loaded level name. The field f and the helpers PositionOf and Set share the
 * objects a builder registers by name.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;
using static UnityEngine.Engine;

public class PuzzlesAndEndingTests : GameTest
{
    /// <summary>
    /// Name-to-object map filled by the section builders. PositionOf calls TryGetValue on it, so
    /// every builder assigns it, even to an empty dictionary, to keep that call from hitting null.
    /// Set indexes it directly and throws for any name that was never added.
    /// </summary>
    Dictionary<string, GameObject> f;
    /// <summary>
    /// Player object in the torch and hint sections; Tap and Enter use it as one side of every
    /// Trigger.
    /// </summary>
    GameObject p;
    /// <summary>
    /// Loading-screen texture captured by GoalMap so ending tests can see it switch on when the
    /// next level loads.
    /// </summary>
    GUITexture load;

    static GameObject Named(string n, params Type[] c) => Obj(n, "Untagged", c);

    /// <summary>
    /// Places the new object at (x, y, z), with y and z defaulting to 0, so At("door1", -1.2f)
    /// lands at (-1.2, 0, 0). Passing component types needs y and z written out, because they come
    /// before the params array.
    /// </summary>
    static GameObject At(string n, float x, float y = 0, float z = 0, params Type[] c)
    {
        var g = Named(n, c);
        g.transform.position = new Vector3(x, y, z);
        return g;
    }
    /// <summary>
    /// Objects made with At are not added to f, so their positions are read through
    /// GameObject.Find. A name that matches nothing there throws a NullReferenceException.
    /// </summary>
    Vector3 PositionOf(string n) => f.TryGetValue(n, out var g) ? g.transform.position : GameObject.Find(n).transform.position;
    void Set(string n, float x, float y, float z) => f[n].transform.position = new Vector3(x, y, z);
    /// <summary>
    /// Fails the test if any engine log line begins with "Error:".
    /// </summary>
    static void NoError() => Assert.DoesNotContain(Logs, l => l.StartsWith("Error:"));

    // Pattern puzzle
    GameObject[] Moyou()
    {
        f = new();
        // Array order matters to Press and the theory below. Indices 0–2 are the three pattern
        // objects and 3–5 their press areas, in the same order. Index 8 is the door-open area.
        var g = new[] { typeof(MoyouAwase1), typeof(MoyouAwase2), typeof(MoyouAwase3), typeof(moyouAwase1SadouArea), typeof(moyouAwase2SadouArea),
            typeof(moyouAwase3SadouArea), typeof(MoyouAwaseTrap), typeof(moyouAwaseDoorOpen), typeof(moyouAwaseDoorOpenSadouArea) }
            .Select(t => Named(t.Name, t)).ToArray();
        // Door start positions; the assertions compare the final x against these to tell whether
        // the doors slid.
        At("door1", -1.2f); At("door2", 1.3f);
        Frame();
        return g;
    }

    /// <summary>
    /// Enters press area i+3 n[i] times, one Trigger per frame, then waits 1.2 s. Each pattern must
    /// then be turned to 120·n[i] mod 360 degrees about y, to one decimal place. For example, n = 5
    /// gives 600 mod 360 = 240.
    /// </summary>
    static void Press(GameObject[] g, params int[] n)
    {
        // A fresh Player-tagged object is created on each call; every press uses it.
        var pl = Obj("p", "Player");
        for (int i = 0; i < 3; i++)
            for (int k = 0; k < n[i]; k++) { Trigger(g[i + 3], pl); Frame(); }
        Run(1.2f);
        for (int i = 0; i < 3; i++) Assert.Equal(120 * n[i] % 360, g[i].transform.eulerAngles.y, 1);
    }

    [Fact]
    public void PatternMatchSlidesDoorsOpen()
    {
        var g = Moyou();
        // Counts 2, 0, 1 give rotations 240, 0, 120, the pattern that opens the doors. door2
        // slides from 1.3 to about 1.381 and door1 from -1.2 to about -1.241.
        Press(g, 2, 0, 1);
        Assert.InRange(PositionOf("door2").x, 1.38f, 1.382f);
        Assert.InRange(PositionOf("door1").x, -1.242f, -1.24f);
        NoError();
    }

    /// <summary>
    /// 5, 3, 4 also give 240, 0, 120, so only the count mod 3 matters. The false rows give (120, 0,
    /// 120), (240, 120, 120) and (240, 0, 0), and those must leave the doors where they started.
    /// </summary>
    [Theory]
    [InlineData(5, 3, 4, true)]
    [InlineData(1, 0, 1, false)]
    [InlineData(2, 1, 1, false)]
    [InlineData(2, 0, 0, false)]
    public void OnlyMatchingPressCountsOpenDoors(int a, int b, int c, bool open)
    {
        var g = Moyou();
        // An untagged object enters the door-open area first; the matching row still opens, so
        // this entry does not block it.
        Trigger(g[8], Obj("q"));
        Press(g, a, b, c);
        Assert.Equal(open, PositionOf("door2").x > 1.3f);
        Assert.Equal(open, PositionOf("door1").x < -1.2f);
    }

    // Hidden gate
    GameObject[] Gate()
    {
        // Start positions of the gate, ceiling and coffin parts; the tests measure every move from
        // these.
        f = new();
        At("kakusiMon", 0.7f); At("kakusiMon2", -1.5f); At("tenzyou", 0, 0.1f); At("tenzyou2", 0, 0.05f); At("hitugi", 0, 0.47f);
        // The icon's GUITexture enabled flag is the visible sign that the player reached the area.
        var icon = Named("icon", typeof(GUITexture), typeof(GuiYuukouka2));
        return new[] { Named("gate", typeof(kakusiMon)), Named("area", typeof(kakusiMonSadouArea)), icon };
    }

    [Fact]
    public void GateOpensOnceAreaEnteredAndSkullTaken()
    {
        var g = Gate();
        Obj("tk", "TasseirituKeisan", typeof(TasseirituKeisan));
        var pl = Obj("p", "Player", typeof(playerTakaraHakken), typeof(ItemGUIdoubleTap));
        var skull = Obj("skull", "kakusimonTakara");
        skull.layer = 8;
        Frame();
        // Entering the area shows the icon within 0.3 s, but the gate stays at its start x of 0.7.
        Trigger(g[1], pl);
        Run(0.3f);
        Assert.True(g[2].guiTexture.enabled);
        Assert.Equal(0.7f, PositionOf("kakusiMon").x);
        Trigger(pl, skull);
        // Two presses on consecutive frames while touching the skull.
        for (int i = 0; i < 2; i++) { PressMouse(); Frame(); }
        Run(1.2f);
        // Unity's bool conversion on a GameObject is false once it is destroyed, so this checks
        // that the skull was removed.
        Assert.False(skull);
        // Each part moves from its start: kakusiMon 0.7 → ~1.115 and kakusiMon2 -1.5 → ~-1.915.
        // tenzyou 0 → ~-0.263, tenzyou2 0 → ~0, and hitugi 0 → ~0.268 on y.
        Assert.InRange(PositionOf("kakusiMon").x, 1.11f, 1.119f);
        Assert.InRange(PositionOf("kakusiMon2").x, -1.919f, -1.91f);
        Assert.InRange(PositionOf("tenzyou").y, -0.267f, -0.26f);
        Assert.InRange(PositionOf("tenzyou2").y, -0.002f, 0f);
        Assert.InRange(PositionOf("hitugi").y, 0.266f, 0.27f);
        NoError();
    }

    /// <summary>
    /// The first row enters the area with only the flag raised before setup finished; the icon
    /// shows but nothing moves. The second row raises the flag without the area; the icon stays off
    /// and nothing moves either.
    /// </summary>
    [Theory]
    [InlineData(true, false)]
    [InlineData(false, true)]
    public void GateStaysShutWithoutAreaAndFreshSkull(bool area, bool skull)
    {
        var g = Gate();
        // Static flag shared across tests, set explicitly so each row starts from a known value.
        // In the first row it is raised before the first frame, and the gate must still stay shut.
        playerTakaraHakken.kakusimonTouchSadouFlag = true;
        Frame();
        if (area) Trigger(g[1], Obj("p"));
        if (skull) playerTakaraHakken.kakusimonTouchSadouFlag = true;
        Run(0.5f);
        Assert.Equal(0.7f, PositionOf("kakusiMon").x);
        Assert.Equal(0.47f, PositionOf("hitugi").y);
        Assert.Equal(area, g[2].guiTexture.enabled);
    }

    // Switch doors
    void Switches(string a, string b)
    {
        // Reset so PositionOf has a non-null map; the doors are read through GameObject.Find.
        f = new();
        At("doorLeft", 1.3f); At("doorRight", -1.2f); At("taiyouDoorLeft", 0.8f); At("taiyouDoorRight", -0.95f);
        var s = Named("s", typeof(doorSwitch1));
        var t = Named("t", typeof(taiyouDoorSwitch));
        Frame();
        // The tag of the entering object decides whether each switch reacts.
        Trigger(s, Obj("k1", a));
        Trigger(t, Obj("k2", b));
        Run(1f);
    }

    [Fact]
    public void SwitchTriggersSlideDoorsToLimits()
    {
        // Correctly tagged keys: doorLeft 1.3 → ~1.381 and doorRight -1.2 → ~-1.241.
        // taiyouDoorLeft 0.8 → ~0.851 and taiyouDoorRight -0.95 → ~-1.001.
        Switches("doorSwitchTrigger1", "taiyouSekizouTrigger1");
        Assert.InRange(PositionOf("doorLeft").x, 1.38f, 1.382f);
        Assert.InRange(PositionOf("doorRight").x, -1.242f, -1.24f);
        Assert.InRange(PositionOf("taiyouDoorLeft").x, 0.85f, 0.852f);
        Assert.InRange(PositionOf("taiyouDoorRight").x, -1.002f, -1f);
    }

    [Fact]
    public void SwitchesIgnoreOtherTags()
    {
        // Tags swapped, so each switch receives the other switch's tag; both door pairs must stay
        // exactly at their start x.
        Switches("taiyouSekizouTrigger1", "doorSwitchTrigger1");
        Assert.Equal(1.3f, PositionOf("doorLeft").x);
        Assert.Equal(-0.95f, PositionOf("taiyouDoorRight").x);
    }

    // Torch puzzle
    static readonly string[] fire = { "genwakuOdorokiSound", "GenwakuGaikotu1", "actionIcon1", "genwakuSyokudai_Lefht_fire", "genwakuSyokudai_Left_light",
        "genwakuSyokudai_Left_Sound", "genwakuSyokudai_Right_fire", "genwakuSyokudai_Right_light", "genwakuSyokudai_Right_Sound", "genwakuHeya_tobiraRight",
        "genwakuHeya_tobiraLeft", "Syokudai_Mon_Right_fire", "Syokudai_Mon_Right_light", "Syokudai_Mon_Right_Sound", "gaikotuHonoo_hasi_Right",
        "gaikotuHonoo_hasi_Left", "Syokudai_Mon2_fire", "Syokudai_Mon2_light", "Syokudai_Mon2_sound", "Syokudai_Mon3_fire", "Syokudai_Mon3_light",
        "Syokudai_Mon3_sound", "gaikotuHonoo_tobira", "taimatu_fire", "taimatu_light", "GaikotuGenwakuGamen" };

    GameObject Torch()
    {
        // Every name in fire gets all five component types, so whatever component a script asks
        // for exists. f is keyed by these names, so Set and Sounds can reach each one.
        f = fire.ToDictionary(n => n, n => Named(n, typeof(ParticleSystem), typeof(AudioSource), typeof(Light), typeof(GUITexture), typeof(Renderer)));
        // Each clip is named after its object, so playedClips counts plays per source.
        foreach (var g in f.Values) g.audio.clip = new AudioClip(g.name);
        // The torch starts with a tiny flame size; relit spots later raise it to 0.38.
        f["taimatu_fire"].particleSystem.startSize = 0.005f;
        // Bridge halves start 86 apart on z; lighting moves each about 5 toward the other.
        Set("gaikotuHonoo_hasi_Right", 0, 0, -712); Set("gaikotuHonoo_hasi_Left", 0, 0, -798);
        // p carries gaikotuFireScript; every torch interaction is a Trigger against it.
        p = Obj("First Person Controller", "Player", typeof(AudioSource), typeof(gaikotuFireScript));
        Frame();
        return p;
    }

    /// <summary>
    /// Creates a fresh object with the spot's name and enters it. It plays one frame with a began
    /// touch, then leaves unless leave is false.
    /// </summary>
    void Tap(string spot, bool leave = true)
    {
        var s = Obj(spot);
        Trigger(p, s);
        TouchFrame(Finger(100, 100, TouchPhase.Began, 0, 2));
        if (leave) Trigger(p, s, false);
    }

    /// <summary>
    /// Number of clips the named object's AudioSource has played.
    /// </summary>
    int Sounds(string n) => f[n].audio.playedClips.Count;

    [Fact]
    public void TorchLightsCandlesticksMovesDoorsBridgeGateAndBurnsDown()
    {
        Torch();
        Set("genwakuHeya_tobiraRight", 50, 0, 0); Set("genwakuHeya_tobiraLeft", -80, 0, 0); Set("gaikotuHonoo_tobira", 0, 11, 0);
        Assert.False(f["genwakuSyokudai_Lefht_fire"].activeSelf);
        // Standing in the left candlestick spot shows actionIcon1 after a frame, and the next
        // touch hides it again. All five candlesticks are checked only after every tap.
        Trigger(p, Obj("genwakuSyokudai_Lt_Hantei1"));
        Frame();
        Assert.True(f["actionIcon1"].activeSelf);
        TouchFrame(Finger(100, 100, TouchPhase.Began, 0, 2));
        Assert.False(f["actionIcon1"].activeSelf);
        Tap("genwakuSyokudai_Lt_Hantei1");
        foreach (var s in new[] { "genwakuSyokudai_Rt_Hantei1", "Syokudai_Mon_Hantei1", "Syokudai_Mon2_Hantei1", "Syokudai_Mon3_Hantei1" }) Tap(s);
        Run(1.3f);
        // The third gate candlestick is checked through its light object rather than its fire.
        foreach (var n in new[] { "genwakuSyokudai_Lefht_fire", "genwakuSyokudai_Right_fire", "Syokudai_Mon_Right_fire", "Syokudai_Mon2_fire", "Syokudai_Mon3_light" })
            Assert.True(f[n].activeSelf);
        foreach (var n in new[] { "genwakuSyokudai_Left_Sound", "genwakuSyokudai_Right_Sound", "Syokudai_Mon_Right_Sound", "Syokudai_Mon2_sound", "Syokudai_Mon3_sound", "genwakuOdorokiSound" })
            Assert.Equal(1, Sounds(n));
        Assert.False(f["GenwakuGaikotu1"].renderer.enabled);
        Assert.Equal(0.5f, p.audio.pitch);
        // Each door moves out from the start set above: right 50 → ~53.7 and left -80 → ~-85.1.
        // Bridge right -712 → ~-717, bridge left -798 → ~-793, and the gate y 11 → ~17.1.
        Assert.InRange(PositionOf("genwakuHeya_tobiraRight").x, 53.6f, 53.74f);
        Assert.InRange(PositionOf("genwakuHeya_tobiraLeft").x, -85.14f, -85f);
        Assert.InRange(PositionOf("gaikotuHonoo_hasi_Right").z, -717.14f, -717f);
        Assert.InRange(PositionOf("gaikotuHonoo_hasi_Left").z, -793f, -792.86f);
        Assert.InRange(PositionOf("gaikotuHonoo_tobira").y, 17f, 17.2f);
        // The burn-down trigger shrinks the flame size to 0 or below within 0.5 s. It dims the
        // light to about 0.97 and sends the right door back below its start of 50.
        Trigger(p, Obj("taimatuFireDownTrigger"));
        Run(0.5f);
        Assert.True(f["taimatu_fire"].particleSystem.startSize <= 0);
        Assert.InRange(f["taimatu_light"].GetComponent<Light>().intensity, 0.96f, 0.975f);
        Assert.True(PositionOf("genwakuHeya_tobiraRight").x < 50);
        // A relight spot restores size 0.38, speed 0.52 and intensity 1.2 within a single frame.
        Trigger(p, Obj("taimatuKaihukuSyokudai1_Hantei1"));
        Frame();
        Assert.InRange(f["taimatu_fire"].particleSystem.startSize, 0.379f, 0.38f);
        Assert.InRange(f["taimatu_fire"].particleSystem.startSpeed, 0.519f, 0.52f);
        Assert.InRange(f["taimatu_light"].GetComponent<Light>().intensity, 1.199f, 1.2f);
        NoError();
    }

    [Fact]
    public void BurntOutTorchLightsNothingUntilRelitSpotRestoresIt()
    {
        Torch();
        // The Mon candlestick is lit before the burn-down, which moves the right bridge half to
        // about -717.
        Tap("Syokudai_Mon_Hantei1");
        Trigger(p, Obj("taimatuFireDownTrigger"));
        Run(0.6f);
        // With the torch burnt out, tapping the left candlestick neither lights it nor plays its
        // sound.
        Tap("genwakuSyokudai_Lt_Hantei1");
        Assert.False(f["genwakuSyokudai_Lefht_fire"].activeSelf);
        Assert.Equal(0, Sounds("genwakuSyokudai_Left_Sound"));
        // The bridge keeps the position the Mon candlestick gave it after the burn-down.
        Assert.Equal(-717, PositionOf("gaikotuHonoo_hasi_Right").z, 0);
        var m = Obj("Syokudai_Mon_Hantei1");
        // One frame inside the already lit Mon candlestick restores the torch to 0.38, so a lit
        // candlestick relights the torch.
        Trigger(p, m);
        Frame();
        Trigger(p, m, false);
        Assert.InRange(f["taimatu_fire"].particleSystem.startSize, 0.379f, 0.38f);
        Tap("genwakuSyokudai_Lt_Hantei1");
        Assert.True(f["genwakuSyokudai_Lefht_fire"].activeSelf);
        // This spot moves both bridge halves back toward their starts within 0.2 s: right above
        // -716 and left below -794.
        Trigger(p, Obj("taimatuKaihukuSyokudai2_Hantei2"));
        Run(0.2f);
        Assert.True(PositionOf("gaikotuHonoo_hasi_Right").z > -716);
        Assert.True(PositionOf("gaikotuHonoo_hasi_Left").z < -794);
    }

    // Skeleton scare
    GameObject[] Scare()
    {
        // Only the "mae" entry is stored; the other objects are reached through the returned
        // array.
        f = new();
        var fpc = Obj("First Person Controller", "Player", typeof(AudioSource));
        var fi = Named("gaikotu_takibi_fire", typeof(ParticleSystem), typeof(AudioSource));
        // The campfire starts burning at size 0.5 with its sound playing, so the test can see both
        // stop.
        fi.particleSystem.startSize = 0.5f;
        fi.audio.Play();
        Named("gaikotu_takibi_light", typeof(Light));
        var snd = Named("gaikotuOdorokiSoundTrigger", typeof(AudioSource), typeof(gaikotuOdorokiSound));
        snd.audio.clip = new AudioClip("scare");
        // Marks the spot where a dropped body should appear; the test expects the clone at exactly
        // (1, 2, 3).
        f["mae"] = At("gaikotuOdorokiOkikaeMae", 1, 2, 3);
        var trig = Named("trig", typeof(gaikotuOdorokiTrigger));
        // Prefab instantiated on the scare; Bodies counts its clones by the name "body(Clone)".
        trig.GetComponent<gaikotuOdorokiTrigger>().gaikotuOdorokiBodyPrefab = Obj("body");
        var cam = Obj("cam", "MainCamera", typeof(Camera), typeof(cameraPanScript));
        var ai = At("gaikotuAI", 3, 0, 4);
        ai.tag = "gaikotuAI";
        var pan = Named("pan", typeof(gaikotuCamPan));
        Frame();
        // Index order used by the tests: 0 player, 1 fire, 2 sound trigger, 3 scare trigger, 4
        // camera, 5 skeleton, 6 pan area.
        return new[] { fpc, fi, snd, trig, cam, ai, pan };
    }

    static int Bodies => UnityEngine.Object.FindObjectsOfType(typeof(Transform)).Count(t => t.name == "body(Clone)");

    [Fact]
    public void SkeletonScarePutsOutFireDropsBodyPlaysSoundAndTurnsCamera()
    {
        var g = Scare();
        Trigger(g[3], g[0]);
        Frame();
        // A single frame after the player enters must stop the particles, the fire sound and the
        // light.
        Assert.False(g[1].particleSystem.isPlaying || g[1].audio.isPlaying || GameObject.Find("gaikotu_takibi_light").GetComponent<Light>().enabled);
        Assert.Equal(0.5f, g[0].audio.pitch);
        Run(1.2f);
        // After 1.2 s the fire is burning again at roughly 1.1, larger than its 0.5 start.
        Assert.InRange(g[1].particleSystem.startSize, 1.1f, 1.111f);
        Trigger(g[2], g[0]);
        Run(0.5f);
        Assert.False(f["mae"].activeSelf);
        Assert.Equal(1, Bodies);
        Assert.Equal(new Vector3(1, 2, 3), GameObject.Find("body(Clone)").transform.position);
        Assert.Single(g[2].audio.playedClips);
        Trigger(g[6], g[5]);
        Frame();
        var c = g[4].transform;
        // The camera's forward vector must match the unit direction from the camera to the
        // skeleton within 1e-4.
        Assert.True((c.rotation * Vector3.forward - (g[5].transform.position - c.position).normalized).magnitude < 1e-4f);
        NoError();
    }

    [Fact]
    public void OnlyPlayerDropsBodyAndOnlySkeletonTurnsCamera()
    {
        var g = Scare();
        var o = Obj("o");
        // An untagged object enters the scare trigger, the sound trigger and the pan area.
        Trigger(g[3], o); Trigger(g[2], o); Trigger(g[6], o);
        Run(0.2f);
        Assert.True(g[1].particleSystem.isPlaying);
        // The sound trigger still plays its clip once for the plain object, but no body drops and
        // mae stays active.
        Assert.Single(g[2].audio.playedClips);
        Assert.True(f["mae"].activeSelf);
        Assert.Equal(0, Bodies);
        Assert.Equal(Quaternion.identity, g[4].transform.rotation);
        Trigger(g[6], g[5]);
        Frame();
        // The skeleton enters and then leaves the pan area. Moving it afterward must leave the
        // camera rotation unchanged.
        Trigger(g[6], g[5], false);
        var r = g[4].transform.rotation;
        g[5].transform.position = new Vector3(-5, 0, 1);
        Frame();
        Assert.Equal(r, g[4].transform.rotation);
    }

    // Pitfall movie
    static GameObject Movie(int n)
    {
        var m = Named("movie", typeof(GUITexture), typeof(otosianaMovieHyouzi), typeof(otosianaMovieTenmetu1));
        m.guiTexture.enabled = false;
        var t = m.GetComponent<otosianaMovieTenmetu1>();
        // Frames are named f0 … f(n-1), so Tex reports which index is showing.
        t.frames = Enumerable.Range(0, n).Select(i => new Texture2D("f" + i)).ToArray();
        t.framesPerSecond = 50;
        return m;
    }

    /// <summary>
    /// Null while no texture has been assigned.
    /// </summary>
    static string Tex(GameObject m) => m.guiTexture.texture?.name;

    [Fact]
    public void PitfallMovieShowsPlaysMusicOnceAndEndsAfterFrame98()
    {
        var m = Movie(100);
        // 1.9 s pass before the pit trigger; the movie must not have started on its own meanwhile.
        Run(1.9f);
        Trigger(Named("pit", typeof(MovieSaiseiScript)), Obj("p", "Player"));
        Run(2 / 60f);
        Assert.True(m.guiTexture.enabled);
        Assert.Equal("f1", Tex(m));
        Run(116 / 60f);
        // The expected frames fit floor(seconds since the player trigger × 50). 2/60 s gives 1,
        // and 118/60 s ≈ 1.967 s gives 98.
        Assert.Equal("f98", Tex(m));
        Assert.Equal(new[] { "otosianaMovieSound" }, AudioController.playedMusic);
        Assert.Equal("", Application.loadedLevelName);
        // The game-over level loads on the frame after frame 98, not on the same one.
        Frame();
        Assert.Equal("remains_gameover", Application.loadedLevelName);
    }

    [Fact]
    public void MovieWaitsForPlayerAndShortMovieLoopsWithoutGameOver()
    {
        var m = Movie(10);
        var pit = Named("pit", typeof(MovieSaiseiScript));
        // A non-player entry leaves the movie hidden, textureless and silent.
        Trigger(pit, Obj("o"));
        Run(0.3f);
        Assert.False(m.guiTexture.enabled);
        Assert.Null(Tex(m));
        Assert.Empty(AudioController.playedMusic);
        Trigger(pit, Obj("p", "Player"));
        Run(2.25f);
        Assert.Single(AudioController.playedMusic);
        // The 10-frame movie wraps around: 2.25 s × 50 = 112.5, floor 112, and 112 mod 10 = 2. No
        // game over follows.
        Assert.Equal("f2", Tex(m));
        Assert.Equal("", Application.loadedLevelName);
    }

    // Hint texts
    static readonly string[] tags = { "opText", "opTextKaigyou", "opText2", "doukutuHeyaIn1Text", "dokutuHeyaIn2Text", "tetuyariText", "yumiyaText",
        "tuuroKakusiDoorText", "takaraHakkenText", "goalHakkenText" };
    static readonly Type[] areas = { typeof(opText), typeof(opText2), typeof(doukutuHeyaIn1TextSadou), typeof(doukutuHeyaIn2TextSadou), typeof(tetuyariTextSadou),
        typeof(yumiyaTextSadou), typeof(tuuroKakusiDoorTextSadou), typeof(takaraHakkenTextSadou), typeof(goalHakkenTextSadou) };

    void Stage(string level)
    {
        // The level is loaded first so the hint scripts see its name when they start.
        Application.LoadLevel(level);
        Frame();
        // Every text starts disabled, so an enabled one proves that a script switched it on.
        foreach (var t in tags) Obj(t, t, typeof(GUIText)).guiText.enabled = false;
        // Area objects are named "a" plus the script type's name, which is how Enter finds them.
        foreach (var a in areas) Named("a" + a.Name, a);
        Named("text", typeof(textScript));
        p = Obj("p", "Player");
        Frame();
    }

    void Enter(Type a, bool enter = true)
    {
        Trigger(GameObject.Find("a" + a.Name), p, enter);
        Frame();
    }

    /// <summary>
    /// FindWithTag needs each tag to exist; Stage creates all of them.
    /// </summary>
    static bool Shows(string tag) => GameObject.FindWithTag(tag).guiText.enabled;

    [Fact]
    public void OpeningHintShowsWhileItsAreaIsEntered()
    {
        Stage("remains_doukutuHeya");
        Assert.False(Shows("opText"));
        Enter(typeof(opText));
        // The opening area switches on two texts together, and leaving it switches both off.
        Assert.True(Shows("opText") && Shows("opTextKaigyou"));
        Enter(typeof(opText), false);
        Assert.False(Shows("opText") || Shows("opTextKaigyou"));
        NoError();
    }

    [Theory]
    [InlineData("remains_doukutuHeya", typeof(opText2), "opText2")]
    [InlineData("remains_tetuyariTrap", typeof(tetuyariTextSadou), "tetuyariText")]
    [InlineData("remains_yumiyaTrap", typeof(yumiyaTextSadou), "yumiyaText")]
    [InlineData("remains_tuuroOnoTrap", typeof(tuuroKakusiDoorTextSadou), "tuuroKakusiDoorText")]
    [InlineData("remains_doorOnoTrap", typeof(takaraHakkenTextSadou), "takaraHakkenText")]
    [InlineData("remains_doorOnoTrap", typeof(goalHakkenTextSadou), "goalHakkenText")]
    public void StageHintFollowsItsArea(string level, Type area, string tag)
    {
        Stage(level);
        Enter(area);
        Assert.True(Shows(tag));
        Enter(area, false);
        Assert.False(Shows(tag));
    }

    [Fact]
    public void RoomHintStaysUntilNextRoom()
    {
        Stage("remains_doukutuHeya");
        Enter(typeof(doukutuHeyaIn1TextSadou));
        Enter(typeof(doukutuHeyaIn1TextSadou), false);
        // Unlike the other hints, the first room's text stays after the player leaves. It goes
        // away only when the second room's area is entered.
        Assert.True(Shows("doukutuHeyaIn1Text"));
        Enter(typeof(doukutuHeyaIn2TextSadou));
        Assert.False(Shows("doukutuHeyaIn1Text"));
        Assert.True(Shows("dokutuHeyaIn2Text"));
    }

    [Fact]
    public void HintShowsOnlyInItsOwnStage()
    {
        Stage("remains_tetuyariTrap");
        // Areas from other stages are entered in the tetuyari stage; none of them may enable any
        // text.
        foreach (var a in new[] { typeof(yumiyaTextSadou), typeof(opText), typeof(goalHakkenTextSadou), typeof(tuuroKakusiDoorTextSadou) }) Enter(a);
        Assert.DoesNotContain(tags, Shows);
    }

    // Goal and ending
    GameObject GoalMap(bool rollOnCredits = false)
    {
        // With rollOnCredits, StaffRoll1 is left out here and rebuilt below with the StaffRoll
        // script attached. Otherwise a separate "roll" object carries that script.
        f = new[] { "mobileJoystick", "moveOutline", "First Person Controller", "gameEndCamera", "goalMap_boat", "endTex", "StaffRoll1", "goalMap_boat_idou" }
            .Where(n => !rollOnCredits || n != "StaffRoll1").ToDictionary(n => n, n => Obj(n));
        load = Named("remains_loadGamen", typeof(GUITexture)).guiTexture;
        load.enabled = false;
        var w = Named("watch", typeof(GUIText), typeof(Stopwatch));
        // The stopwatch writes into the GUIText on its own object.
        w.GetComponent<Stopwatch>().timeText = w.guiText;
        if (!rollOnCredits) Named("roll", typeof(StaffRoll));
        var end = Named("end", typeof(gameGoal_boatEnd), typeof(gameGoalGamen));
        if (rollOnCredits) f["StaffRoll1"] = Named("StaffRoll1", typeof(StaffRoll));
        // The credits start at y -13.52 in both modes; the scroll assertions measure from here.
        Set("StaffRoll1", 0, -13.52f, 0);
        Frame();
        return end;
    }

    [Fact]
    public void GoalLeadsToBoatEndingAndStaffRollBackToTitle()
    {
        var l = Named("remains_loadGamen", typeof(GUITexture));
        l.guiTexture.enabled = false;
        var goal = Named("goal", typeof(gameGoal));
        Frame();
        Trigger(goal, Obj("p", "Player"));
        // Reaching the goal shows the loading texture at once; the next frame loads the goal map.
        Assert.True(l.guiTexture.enabled);
        Frame();
        Assert.Equal("remains_goalMap", Application.loadedLevelName);
        // Loading only changes the level name, so the goal map's objects are built here by hand.
        var end = GoalMap();
        Assert.False(f["StaffRoll1"].activeSelf || f["gameEndCamera"].activeSelf || f["endTex"].activeSelf || f["goalMap_boat_idou"].activeSelf);
        // Holding Escape for one frame must quit exactly once; the keys are released afterward.
        HoldKeys(KeyCode.Escape);
        Frame();
        HoldKeys();
        Assert.Equal(1, QuitCount);
        Trigger(end, Obj("boat", "goalBoat"));
        Frame();
        Assert.False(f["First Person Controller"].activeSelf || f["mobileJoystick"].activeSelf || f["moveOutline"].activeSelf || f["goalMap_boat"].activeSelf);
        Assert.True(f["gameEndCamera"].activeSelf && f["endTex"].activeSelf && f["StaffRoll1"].activeSelf);
        var t = KiiCloudLogin.KiiGameCurrentTime;
        // The 30 ms sleep plus 0.9 s of play must leave the game time unchanged, so the clock
        // stopped at the boat's arrival.
        System.Threading.Thread.Sleep(30);
        Run(0.9f);
        Assert.Equal(t, KiiCloudLogin.KiiGameCurrentTime);
        // The boat mover has travelled from z 0 to about -2.8 after 0.9 s.
        Assert.InRange(PositionOf("goalMap_boat_idou").z, -2.9f, -2.7f);
        Assert.Equal("remains_goalMap", Application.loadedLevelName);
        // The title loads between 0.9 s and 1.1 s after the boat arrives, with the loading texture
        // shown.
        Run(0.2f);
        Assert.True(load.enabled);
        Assert.Equal("remains_rankSystemTitle", Application.loadedLevelName);
        NoError();
    }

    [Fact]
    public void CreditsHiddenBeforeTheirStartScrollOnceTheBoatArrives()
    {
        var end = GoalMap(true);
        // 0.5 s pass before the boat; the credits then rise only from -13.52 to about -13.25 in
        // the 0.5 s after it.
        Run(0.5f);
        Trigger(end, Obj("boat", "goalBoat"));
        Run(0.5f);
        Assert.InRange(PositionOf("StaffRoll1").y, -13.3f, -13.2f);
        Run(0.6f);
        Assert.True(load.enabled);
        Assert.Equal("remains_rankSystemTitle", Application.loadedLevelName);
        NoError();
    }

    [Fact]
    public void StaffRollReturnsOnQuickDoubleTapOnly()
    {
        var end = GoalMap();
        Set("StaffRoll1", 0, -20, 0);
        // A Player-tagged entry instead of the boat does not start the ending: the double press
        // that follows leaves the controls active.
        Trigger(end, Obj("p", "Player"));
        for (int i = 0; i < 2; i++) { PressMouse(); Frame(); }
        Assert.True(f["First Person Controller"].activeSelf);
        Trigger(end, Obj("boat", "goalBoat"));
        PressMouse();
        Frame();
        // Two presses 0.35 s apart do not count as a double tap. The third press, one frame after
        // the second, returns to the title.
        Run(0.35f);
        PressMouse();
        Frame();
        Assert.Equal("", Application.loadedLevelName);
        PressMouse();
        Frame();
        Assert.Equal("remains_rankSystemTitle", Application.loadedLevelName);
    }

    // Display settings
    [Theory]
    [InlineData(typeof(QualitySettings_henkou_fast), 0)]
    [InlineData(typeof(QualitySettings_henkou_simple), 1)]
    [InlineData(typeof(QualitySettings_henkou_good), 2)]
    public void QualityScriptSetsItsLevel(Type t, int level)
    {
        // The level starts at 3, which none of the rows expect, so each script has to set its own
        // level.
        QualitySettings.SetQualityLevel(3, true);
        Named("q", t);
        Frame();
        Assert.Equal(level, QualitySettings.GetQualityLevel());
    }

    [Theory]
    [InlineData(800, 1280, 0, 0.29167f, 1, 0.41667f)]
    [InlineData(1280, 800, 0.03125f, 0, 0.9375f, 1)]
    public void CameraIsLetterboxed(int w, int h, float x, float y, float rw, float rh)
    {
        SetScreen(w, h);
        var c = Obj("cam", "MainCamera", typeof(Camera), typeof(testAspect));
        var r = c.GetComponent<Camera>().rect;
        Assert.Equal(new[] { x, y, rw, rh }, new[] { r.x, r.y, r.width, r.height }, (a, b) => Math.Abs(a - b) < 1e-4f);
        // The rect is already set before the first frame, and after that frame the testAspect
        // component is gone.
        Frame();
        Assert.Null(c.GetComponent<testAspect>());
    }

    [Theory]
    [InlineData(false)]
    [InlineData(true)]
    public void GuiInsetScalesWithScreen(bool set)
    {
        var g = Named("gui", typeof(GUITexture));
        g.guiTexture.pixelInset = new Rect(10, 20, 100, 50);
        var k = g.AddComponent<guiKakudai>();
        // Writes the component's private pixelInset by reflection, so scaling starts from that
        // rect instead of the texture's own.
        if (set) typeof(guiKakudai).GetField("pixelInset", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(k, new Rect(5, 5, 40, 40));
        Frame();
        SetScreen(1600, 1280);
        Run(2 / 60f);
        // After the screen change, x and width double while y and height stay. For example, 10,
        // 100 become 20, 200 and 5, 40 become 10, 80.
        Assert.Equal(set ? new Rect(10, 5, 80, 40) : new Rect(20, 20, 200, 50), g.guiTexture.pixelInset);
    }
}
