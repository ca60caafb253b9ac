using UnityEngine;
using Xunit;

public class TitleTests : GameTest
{
    [Fact]
    public void TapShowsMenuAndFirstButtonLoadsTutorialFourSecondsLater()
    {
        var title = Obj("title", "Untagged", typeof(Renderer), typeof(TitleKaitenScript));
        var sound = Obj("titleClickSound", "Untagged", typeof(AudioSource));
        sound.audio.clip = new AudioClip("click");
        Obj("remains_loadGamen", "Untagged", typeof(GUITexture)).guiTexture.enabled = false;
        Obj("titleLogo", "Untagged", typeof(titleLogo));
        Engine.Frame();
        TouchFrame(Finger(400, 600, TouchPhase.Began));
        Engine.Run(0.3f);
        Assert.False(title.renderer.enabled);
        Assert.Equal(2, Engine.Shown.Count);
        Engine.ClickAt(0);
        Engine.Frame();
        Assert.True(GameObject.Find("remains_loadGamen").guiTexture.enabled);
        Assert.Equal(2, sound.audio.playedClips.Count);
        Engine.Run(3.9f);
        Assert.Equal("", Application.loadedLevelName);
        Engine.Run(0.2f);
        Assert.Equal("remains_tutorial1", Application.loadedLevelName);
    }
}
