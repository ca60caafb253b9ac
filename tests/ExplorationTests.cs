/*
 * Drives the game's exploration scripts through the stubbed engine: the Japanese-only tutorial and
 * its four hints, the touch stick, camera drag and jump button, Animator flags from held keys,
 * pushing rigidbodies, scene loading from tagged colliders, and the play timer. Each test builds
 * its scene with Obj from GameTest, moves it on with frames, touches, held keys, triggers and hits
 * through Engine, and reads the outcome from components, static flags, logs and
 * Application.loadedLevelName. Tuto, Rig and Respawn build the shared scenes; Rig and Respawn also
 * step one frame before handing back.
 */
using System.Linq;
using System.Threading;
using UnityEngine;
using Xunit;

public class ExplorationTests : GameTest
{
    /// <summary>
    /// Unlike Finger as called here, takes a fingerId and a deltaPosition; the tests give the stick
    /// finger 0, the turning finger 1 and the jump taps 2.
    /// </summary>
    static Touch MovingFinger(float x, float y, TouchPhase p, int id = 0, float dx = 0, float dy = 0) =>
        new Touch { fingerId = id, position = new Vector2(x, y), phase = p, deltaPosition = new Vector2(dx, dy) };

    // Tutorial: the four hints, the joystick marker, and the camera ray from (0,100,0) through the screen's centre
    static GameObject[] Tuto(string tentTag = "tutoCameraHantei")
    {
        // Zip pairs each tag with its script, so every hint object gets the tag as both name and
        // tag, a GUITexture and its own script, in the same order as On's characters.
        var g = new[] { "tutorialHidariyubiTex", "tutorialJoystick", "tutorialMigiyubiTex", "tutoCameraSetumei" }
            .Zip(new[] { typeof(tutoHidariYubi), typeof(tutorialJoystick), typeof(tutoMigiYubi), typeof(tutoCameraSetumei) },
                (t, s) => Obj(t, t, typeof(GUITexture), s)).ToArray();
        // All hints start hidden, so any 1 that On reports was switched on by the tutorial
        // scripts.
        foreach (var h in g) h.guiTexture.enabled = false;
        Obj("manager", "Untagged", typeof(tutorialManager));
        Obj("cam", "MainCamera", typeof(Camera), typeof(tutoCamTentRaycast)).transform.position = new Vector3(0, 100, 0);
        // The tent sits 10 units straight along +z from the camera and is scaled 2; passing
        // Untagged keeps the same hit but makes it one the tutorial must ignore.
        var tent = Obj("tent", tentTag, typeof(Collider)).transform;
        tent.position = new Vector3(0, 100, 10);
        tent.localScale = new Vector3(2, 2, 2);
        return g;
    }

    /// <summary>
    /// One character per hint in Tuto's order, so "0100" means only the joystick hint is showing.
    /// </summary>
    static string On(GameObject[] g) => string.Concat(g.Select(h => h.guiTexture.enabled ? "1" : "0"));

    [Fact]
    public void JapaneseTutorialShowsEachHintUntilItsTouch()
    {
        Engine.SetLanguage(SystemLanguage.Japanese);
        var g = Tuto();
        var player = Obj("player", "Player");
        player.transform.position = new Vector3(50, 50, 50);
        var marker = Obj("marker", "Untagged", typeof(tutoJoystickHantei));
        Engine.Frame();
        // After the first frame only the left-finger hint shows, and the camera's ray has already
        // logged its hit on the tagged tent.
        Assert.Equal("1000", On(g));
        Assert.Contains("rayCastFooooo!", Engine.Logs);
        // x 100 of the 800-wide screen is in the left half; touching down hides every hint, and
        // only the release moves on to step 1.
        TouchFrame(Finger(100, 600, TouchPhase.Began));
        Assert.Equal("0000", On(g));
        TouchFrame(Finger(100, 600, TouchPhase.Ended));
        Assert.Equal(("0100", 1), (On(g), tutorialManager.tutorialDankai));
        // Step 2 waits for the player entering the joystick marker's trigger, not for a touch.
        Engine.Trigger(player, marker);
        Engine.Frame();
        Assert.Equal(("0010", 2), (On(g), tutorialManager.tutorialDankai));
        // x 600 is in the right half, which is what moves the right-finger step on.
        TouchFrame(Finger(600, 600, TouchPhase.Ended));
        Assert.Equal(("0001", 3), (On(g), tutorialManager.tutorialDankai));
        // A second right release at step 3 changes nothing; the camera hint then stays up past 3.8
        // s and is gone by 4.1 s, with the step at 4.
        TouchFrame(Finger(600, 600, TouchPhase.Ended));
        Engine.Run(3.8f);
        Assert.Equal(("0001", 3), (On(g), tutorialManager.tutorialDankai));
        Engine.Run(0.3f);
        Assert.Equal(("0000", 4), (On(g), tutorialManager.tutorialDankai));
        Assert.DoesNotContain(Engine.Logs, l => l.StartsWith("Error:"));
    }

    [Fact]
    public void TutorialShowsNothingOutsideJapaneseIgnoresTheWrongHalfAndOtherRayHits()
    {
        var g = Tuto("Untagged");
        Engine.SetLanguage(SystemLanguage.French);
        // In French a left release neither shows a hint nor moves the step.
        TouchFrame(Finger(100, 600, TouchPhase.Ended));
        Assert.Equal(("0000", 0), (On(g), tutorialManager.tutorialDankai));
        Engine.SetLanguage(SystemLanguage.Japanese);
        // Back in Japanese, right-half touches at step 0 leave the first hint showing and the step
        // at 0, and the Untagged tent yields no ray log.
        TouchFrame(Finger(600, 600, TouchPhase.Began));
        TouchFrame(Finger(600, 600, TouchPhase.Ended));
        Assert.Equal(("1000", 0), (On(g), tutorialManager.tutorialDankai));
        Assert.DoesNotContain("rayCastFooooo!", Engine.Logs);
        Assert.DoesNotContain(Engine.Logs, l => l.StartsWith("Error:"));
    }

    // Touch controls: stick images, the jump button at (640..740, 128..228) of an 800x1280 screen
    static (CharacterController, mobileCameraControl) Rig()
    {
        // The player carries the controller, MouseLook and mobileCameraControl; the pad, outline
        // and jump button are separate GUITexture objects wired into the script's fields.
        var p = Obj("player", "Player", typeof(CharacterController), typeof(MouseLook), typeof(mobileCameraControl));
        var c = p.GetComponent<mobileCameraControl>();
        c.cameraPivot = Obj("pivot").transform;
        c.moveOutline = Obj("outline", "Untagged", typeof(GUITexture)).guiTexture;
        c.movePad = Obj("pad", "Untagged", typeof(GUITexture)).guiTexture;
        c.jumpButton = Obj("jump", "Untagged", typeof(GUITexture)).guiTexture;
        // Position (0.8, 0.1) with a 100 by 100 inset gives the rect in the comment above: 0.8 ×
        // 800 = 640 and 0.1 × 1280 = 128.
        c.jumpButton.transform.position = new Vector3(0.8f, 0.1f, 0);
        c.jumpButton.pixelInset = new Rect(0, 0, 100, 100);
        Engine.Frame();
        return (p.GetComponent<CharacterController>(), c);
    }

    /// <summary>
    /// (680, 150) lies inside that rect, and fingerId 2 keeps it apart from the stick and turning
    /// fingers.
    /// </summary>
    static void Tap() => TouchFrame(MovingFinger(680, 150, TouchPhase.Began, 2));

    [Fact]
    public void DragsMoveAndTurnAndJumpButtonJumpsOnceMoreInTheAir()
    {
        var (cc, c) = Rig();
        // The outline is placed at the touch in screen fractions: 200/800 and 320/1280 give 0.25
        // each.
        TouchFrame(MovingFinger(200, 320, TouchPhase.Began));
        Assert.Equal(new Vector2(0.25f, 0.25f), (Vector2)c.moveOutline.transform.position);
        // Ten moves to x 250 put the pad at 250/800 = 0.3125, and the player moves only along x,
        // with z staying 0.
        for (int i = 0; i < 10; i++) TouchFrame(MovingFinger(250, 320, TouchPhase.Moved));
        Assert.Equal(0.3125f, c.movePad.transform.position.x, 4);
        Assert.InRange(cc.transform.position.x, 0.3f, 0.4f);
        Assert.Equal(0f, cc.transform.position.z, 3);
        // A right-half touch with fingerId 1 sets MouseLook's static flag; three moves with
        // deltaPosition x 60 must turn the yaw to between 5 and 45 degrees.
        TouchFrame(MovingFinger(600, 600, TouchPhase.Began, 1));
        Assert.True(MouseLook.rotationYrightTouchFlag);
        for (int i = 0; i < 3; i++) TouchFrame(MovingFinger(660, 600, TouchPhase.Moved, 1, 60));
        Assert.InRange(cc.transform.eulerAngles.y, 5f, 45f);
        float turned = c.rotationX;
        // A stationary touch must leave rotationX as it was.
        TouchFrame(MovingFinger(660, 600, TouchPhase.Stationary, 1));
        Assert.Equal(turned, c.rotationX);
        TouchFrame(MovingFinger(660, 600, TouchPhase.Ended, 1));
        Assert.False(MouseLook.rotationYrightTouchFlag);
        // isGrounded is set by hand, so the test alone decides when the player stands on ground.
        cc.isGrounded = true;
        Tap();
        Assert.True(cc.velocity.y > 0);
        cc.isGrounded = false;
        // Half a second in the air lowers the vertical speed, and the second, airborne tap must
        // raise it again.
        Engine.Run(0.5f);
        float y = cc.velocity.y;
        Tap();
        Assert.True(cc.velocity.y > y);
        // The jump tap at x 680 is in the right half, yet it must not set the turning flag.
        Assert.False(MouseLook.rotationYrightTouchFlag);
    }

    [Fact]
    public void StickCapsAtItsRadiusAndResetsOnRelease()
    {
        var (cc, c) = Rig();
        // Started at x 100 and dragged 250 px right, the input caps at (1, 0) and the pad stops at
        // 0.25, which is 200 px, 100 px from the start.
        TouchFrame(MovingFinger(100, 320, TouchPhase.Began));
        TouchFrame(MovingFinger(350, 320, TouchPhase.Moved));
        Assert.Equal(new Vector2(1, 0), c.leftFingerInput);
        Assert.Equal(0.25f, c.movePad.transform.position.x, 4);
        Assert.Equal(4f / 60, cc.transform.position.x, 4);
        // On release both images go to (-1, -1), outside the 0 to 1 screen range, and the input
        // returns to zero.
        TouchFrame(MovingFinger(350, 320, TouchPhase.Ended));
        Assert.Equal(new Vector2(-1, -1), (Vector2)c.movePad.transform.position);
        Assert.Equal(new Vector2(-1, -1), (Vector2)c.moveOutline.transform.position);
        Assert.Equal(new Vector2(0, 0), c.leftFingerInput);
    }

    [Fact]
    public void AirJumpIsAllowedOnceUntilLanding()
    {
        // Nothing sets isGrounded here, so the first tap is the one air jump; the second must do
        // nothing, leaving the vertical speed to fall.
        var (cc, _) = Rig();
        Tap();
        float y = cc.velocity.y;
        Tap();
        Assert.True(cc.velocity.y < y);
        // One grounded frame sets the speed to -9.81 and allows the air jump again, after which a
        // tap gives more than 15.
        cc.isGrounded = true;
        Engine.Frame();
        Assert.Equal(-9.81f, cc.velocity.y, 3);
        cc.isGrounded = false;
        Tap();
        Assert.True(cc.velocity.y > 15);
    }

    // Character animation
    static string Bools(GameObject g) => string.Concat(new[] { "walkForwardFlag", "walkBackwordFlag", "jumpFlag", "sprintFlag" }
        .Select(n => g.GetComponent<Animator>().GetBool(n) ? "1" : "0"));

    [Fact]
    public void HeldKeysSetAnimatorBools()
    {
        var p = Obj("player", "Player", typeof(Animator), typeof(characterAnimeScript));
        var s = Obj("gaikotu", "Untagged", typeof(Animator), typeof(gaikotuAIAnime));
        // Flags read forward, backward, jump, sprint: W and LeftShift give the player "1001" and
        // the skeleton only forward; with S and Space the player gets backward and jump and the
        // skeleton nothing, so W must no longer count as held.
        Engine.HoldKeys(KeyCode.W, KeyCode.LeftShift);
        Engine.Frame();
        Assert.Equal(("1001", "1000"), (Bools(p), Bools(s)));
        Engine.HoldKeys(KeyCode.S, KeyCode.Space);
        Engine.Frame();
        Assert.Equal(("0110", "0000"), (Bools(p), Bools(s)));
    }

    [Fact]
    public void AnimationScriptsWithoutAnimatorDoNothing()
    {
        // Both scripts on an object without an Animator must run a tenth of a second without
        // logging an error.
        Obj("bare", "Untagged", typeof(characterAnimeScript), typeof(gaikotuAIAnime));
        Engine.HoldKeys(KeyCode.W);
        Engine.Run(0.1f);
        Assert.DoesNotContain(Engine.Logs, l => l.StartsWith("Error:"));
    }

    // Pushing objects
    [Theory]
    [InlineData(false, 0f, 3f)]
    [InlineData(false, 0.5f, 3f)]
    [InlineData(false, -0.5f, 0f)]
    [InlineData(true, 0f, 0f)]
    public void HitPushesLooseBodiesSideways(bool kinematic, float dy, float vz)
    {
        var p = Obj("player", "Player", typeof(CharacterController), typeof(objPush));
        var box = Obj("box", "Untagged", typeof(Collider), typeof(Rigidbody));
        box.GetComponent<Rigidbody>().isKinematic = kinematic;
        Engine.Frame();
        // dy is the vertical part of the hit direction: level and upward hits push the loose box
        // at 3 along z, while a downward hit or a kinematic box leaves it still.
        Engine.Hit(p, box, new Vector3(0, dy, 1));
        // The wall has no Rigidbody, and hitting it must neither log an error nor change the box.
        Engine.Hit(p, Obj("wall"), new Vector3(0, 0, 1));
        Assert.Equal(new Vector3(0, 0, vz), box.GetComponent<Rigidbody>().velocity);
        Assert.DoesNotContain(Engine.Logs, l => l.StartsWith("Error:"));
    }

    // Scene routing
    static GameObject Respawn()
    {
        // The loading-screen texture starts hidden, so the test can see the hit switch it on.
        Obj("remains_loadGamen", "Untagged", typeof(GUITexture)).guiTexture.enabled = false;
        var p = Obj("player", "Player", typeof(CharacterController), typeof(RespawnScript));
        Engine.Frame();
        return p;
    }

    [Theory]
    [InlineData("yumiyaTrapLoadCol", "remains_yumiyaTrap", 0)]
    [InlineData("kabeotoshiTrapLoadCol", "remains_kabeotoshiTrap", 0)]
    [InlineData("switchDoorOpen_respawnCol", "remains_switchDoorOpen", 0)]
    [InlineData("kumo_su_heyaLoad", "remains_Kumo_su_heya", 0)]
    [InlineData("moyouAwaseTutorialLoad", "remains_moyouawaseTutorial", 0)]
    [InlineData("tetuyariTrapHeyaLoadCol", "remains_tetuyariTrap", 0)]
    [InlineData("doukutuheyaLoadCol", "remains_doukutuHeya", 2)]
    [InlineData("DoorOnoTrapLoadCol", "remains_doorOnoTrap", 2)]
    [InlineData("hitugiHeya_respawnCol", "remains_hitugiHeya", 2)]
    [InlineData("gaikotuGenwakuLoad", "remains_gaikotuGenwakuMap", 2)]
    [InlineData("moyouAwaseTrapLoadCol", "remains_moyouAwaseTrap", 1.5f)]
    public void TaggedColliderLoadsItsSceneAfterItsDelay(string tag, string scene, float delay)
    {
        var p = Respawn();
        Engine.Hit(p, Obj("col", tag), Vector3.forward);
        Assert.True(GameObject.Find("remains_loadGamen").guiTexture.enabled);
        // The scene is checked 0.1 s before and 0.1 s after each row's delay.
        Engine.Run(delay - 0.1f);
        Assert.Equal("", Application.loadedLevelName);
        Engine.Run(0.2f);
        Assert.Equal(scene, Application.loadedLevelName);
        // Only the tetuyari and moyouAwaseTrap colliders set their route flags; every other row
        // expects both flags false.
        Assert.Equal((tag.StartsWith("tetuyari"), tag.StartsWith("moyouAwaseTrap")),
            (globalHensuu1.TetuyariRootFlag, globalHensuu1.MoyouAwaseRootFlag));
    }

    [Theory]
    [InlineData("rootHenkouTetuyariLoad", false, true, "remains_tetuyariTrap")]
    [InlineData("rootHenkouTetuyariLoad", true, false, "remains_tuuroOnoTrap")]
    [InlineData("rootHenkouTetuyariLoad", false, false, "")]
    [InlineData("rootHenkouMoyouAwaseRootLoad", true, false, "remains_moyouAwaseTrap")]
    [InlineData("rootHenkouMoyouAwaseRootLoad", false, true, "remains_tuuroOnoTrap")]
    [InlineData("rootHenkouMoyouAwaseRootLoad", false, false, "")]
    public void RouteCollidersChooseByRouteFlags(string tag, bool tetuyari, bool moyou, string scene)
    {
        // Each route collider picks its scene from the flag of the other route, tetuyari with the
        // moyou flag giving remains_tetuyariTrap; with neither flag set nothing loads and the
        // loading screen stays hidden.
        globalHensuu1.TetuyariRootFlag = tetuyari;
        globalHensuu1.MoyouAwaseRootFlag = moyou;
        var p = Respawn();
        Engine.Hit(p, Obj("col", tag), Vector3.forward);
        Assert.Equal(scene != "", GameObject.Find("remains_loadGamen").guiTexture.enabled);
        Engine.Run(0.1f);
        Assert.Equal(scene, Application.loadedLevelName);
    }

    // Play timer
    static int Hundredths(string s) => s.Split('.').Select(int.Parse).Aggregate((a, b) => a * 100 + b);

    [Fact]
    public void StopwatchShowsTimePausesAndResumesAddingUp()
    {
        var t = Obj("time", "Untagged", typeof(GUIText), typeof(Stopwatch)).guiText;
        // timeText is wired by hand to the same object's GUIText.
        t.gameObject.GetComponent<Stopwatch>().timeText = t;
        // false lets the watch run; setting true toggles between paused and running, and the
        // script sets the flag back to false.
        Stopwatch.GameTimeStopWatchFlag = false;
        Engine.Frame();
        Assert.Matches(@"^0\.00\.0\d$", t.text);
        Thread.Sleep(60);
        Engine.Frame();
        Assert.Matches(@"^\d+\.\d\d\.\d\d$", t.text);
        // KiiGameCurrentTime holds the same text with commas in place of dots.
        Assert.Equal(t.text.Replace('.', ','), KiiCloudLogin.KiiGameCurrentTime);
        // Hundredths reads "0.00.06" as (0 × 100 + 0) × 100 + 6 = 6, so at least 6 means the 60 ms
        // sleep was counted.
        Assert.True(Hundredths(t.text) >= 6);
        Stopwatch.GameTimeStopWatchFlag = true;
        Engine.Frame();
        string paused = t.text;
        Assert.True(Hundredths(paused) >= 6);
        Assert.False(Stopwatch.GameTimeStopWatchFlag);
        Thread.Sleep(30);
        Engine.Frame();
        Assert.Equal(paused, t.text);
        Stopwatch.GameTimeStopWatchFlag = true;
        Engine.Frame();
        Thread.Sleep(30);
        Engine.Frame();
        Assert.True(Hundredths(t.text) > Hundredths(paused));
    }

    [Theory]
    [InlineData(0, 0, 1, 5, 437, "1,05,43")]
    [InlineData(0, 2, 3, 4, 567, "2,03,04,56")]
    [InlineData(1, 0, 3, 4, 500, "24,03,04,50")]
    public void TimeConvertsToMinutesOrHoursFirst(int d, int h, int m, int s, int ms, string text) =>
        Assert.Equal(text, Stopwatch.ConvertTimeSpanToString(new System.TimeSpan(d, h, m, s, ms)));
}
