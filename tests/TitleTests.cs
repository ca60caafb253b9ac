/*
 * Tests for the title screen run on a simulated engine. Scene builds the title, the click sound, a
 * hidden loading texture and the logo, then runs one frame. Each test then feeds in touches or
 * clicks, advances engine time, and checks what is shown, what sound plays and which level loads.
 */
using UnityEngine;
using Xunit;

public class TitleTests : GameTest
{
    static (GameObject, AudioSource) Scene()
    {
        var title = Obj("title", "Untagged", typeof(Renderer), typeof(TitleKaitenScript));
        var sound = Obj("titleClickSound", "Untagged", typeof(AudioSource)).audio;
        sound.clip = new AudioClip("click");
        Obj("remains_loadGamen", "Untagged", typeof(GUITexture)).guiTexture.enabled = false;
        Obj("titleLogo", "Untagged", typeof(titleLogo));
        Engine.Frame();
        return (title, sound);
    }

    /// <summary>After a menu button: the loading texture and the second click sound, then the level 4 s later.</summary>
    static void LoadsFourSecondsLater(AudioSource sound, string level)
    {
        Assert.True(GameObject.Find("remains_loadGamen").guiTexture.enabled);
        // One clip comes from the tap and one from the menu button.
        Assert.Equal(2, sound.playedClips.Count);
        // Running 3.9 s and then 0.2 s puts the two checks on either side of the 4-second delay.
        Engine.Run(3.9f);
        Assert.Equal("", Application.loadedLevelName);
        Engine.Run(0.2f);
        Assert.Equal(level, Application.loadedLevelName);
    }

    [Fact]
    public void TapShowsMenuAndFirstButtonLoadsTutorialFourSecondsLater()
    {
        var (title, sound) = Scene();
        TouchFrame(Finger(400, 600, TouchPhase.Began));
        Engine.Run(0.3f);
        Assert.False(title.renderer.enabled);
        // The tap brings up two menu buttons; ClickAt picks one by index.
        Assert.Equal(2, Engine.Shown.Count);
        Engine.ClickAt(0);
        Engine.Frame();
        LoadsFourSecondsLater(sound, "remains_tutorial1");
    }

    [Fact]
    public void SecondTapIsIgnoredAndSecondButtonLoadsRankingAfterFourSeconds()
    {
        var (_, sound) = Scene();
        TouchFrame(Finger(400, 600, TouchPhase.Began));
        TouchFrame(Finger(400, 600, TouchPhase.Began));
        Engine.Run(0.5f);
        Assert.Single(sound.playedClips);
        Engine.ClickAt(1);
        Engine.Frame();
        Engine.Frame();
        Assert.Empty(Engine.Shown);
        LoadsFourSecondsLater(sound, "remains_titleKaraRankingKakunin");
    }

    [Fact]
    public void TitleSpinsAndLogoStepsThroughItsFrames()
    {
        var title = Obj("title", "Untagged", typeof(TitleKaitenScript));
        var logo = Obj("logo", "Untagged", typeof(GUITexture), typeof(logoMoziTenmetu1));
        var f = new[] { new Texture2D("a"), new Texture2D("b"), new Texture2D("c") };
        logo.GetComponent<logoMoziTenmetu1>().frames = f;
        // The 0.05 s offset keeps each check between texture swaps, so every 0.1 s step lands on
        // the next frame and wraps back to f[0].
        Engine.Run(0.05f);
        foreach (var i in new[] { 0, 1, 2, 0 })
        {
            Assert.Same(f[i], logo.guiTexture.texture);
            Engine.Run(0.1f);
        }
        // Elapsed time reaches 0.05 + 0.4 + 1.55 = 2.0 s, so z near 2 means about one degree per
        // second.
        Engine.Run(1.55f);
        Assert.InRange(title.transform.eulerAngles.z, 1.95f, 2.05f);
    }
}
