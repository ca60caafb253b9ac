// Stand-in for the AudioController audio plugin, which can't be had here: the music that plays is
// remembered and logged; no sound is made.
using System.Collections.Generic;

public static class AudioController
{
    /// <summary>Every music name given to PlayMusic, in order.</summary>
    public static readonly List<string> playedMusic = new List<string>();

    public static void PlayMusic(string name)
    {
        playedMusic.Add(name);
        UnityEngine.Debug.Log("AudioController: music " + name);
    }
}
