/*
 * Drives the Menu scene. Play opens a grid of 50 level buttons plus Back, and Options sets the
 * volumes through sliders and toggles the camera's FastBloom. Exit logs quit, and a single
 * MusicPlayer lives through scene loads. The numbers in click and set commands are widget indices
 * from the gui dump.
 */
using UnityEngine;
using Xunit;

public class MenuTests
{
    [Fact]
    public void PlayOpensTheLevelGrid()
    {
        Play.Start("Menu");
        Assert.Contains("0: button Play\n1: button Options\n2: button Exit\n", Play.Run("gui"));

        string grid = Play.Run("click 0", "frames 1", "gui");
        // The click logs its volume, which is 0 here; the options test shows 0.75 once the Sound
        // FX slider has been set.
        Assert.Contains("Menu plays click at volume 0", grid);
        Assert.Contains("0: button 1\n1: button 2 (disabled)\n", grid);
        Assert.Contains("49: button 50 (disabled)\n50: button Back\n", grid);
    }

    [Fact]
    public void OnlyDoneLevelsOpenAndBackReturns()
    {
        Play.Start("Menu");
        // Level 2 is disabled, so clicking it loads nothing and logs no click, and only the Play
        // click is counted.
        Play.Run("click 0", "frames 1", "click 1", "frames 1");
        Assert.Equal("Menu", Application.loadedLevelName);
        Assert.Equal(1, Play.Count("Menu plays click"));

        // Index 50 is Back, which follows the level buttons at indices 0 to 49.
        Assert.Contains("0: button Play", Play.Run("click 50", "frames 1", "gui"));
        Play.Run("click 0", "frames 1", "click 0", "frames 1");
        Assert.Equal("Level1", Application.loadedLevelName);
        Assert.Contains("load Level1", Engine.log);
        Assert.NotNull(Object.FindObjectOfType<Spawner>());
    }

    [Fact]
    public void OptionsSetTheVolumesAndTheBloom()
    {
        Play.Start("Menu");
        // Sliders 1 and 3 take percentages: 75 becomes AudioListener.volume 0.75, while
        // PlayerPrefs keep the raw values 75 and 50.
        Play.Run("click 1", "frames 1", "set 1 75", "set 3 50");
        Assert.Equal(0.75f, AudioListener.volume);
        Assert.Equal(75f, PlayerPrefs.GetFloat("sfxSound"));
        Assert.Equal(50f, PlayerPrefs.GetFloat("musicSound"));

        FastBloom bloom = Play.Get<FastBloom>("Main Camera");
        // Each click on toggle 5 flips FastBloom on the main camera and logs a click at the Sound
        // FX volume of 0.75.
        Play.Run("click 5", "frames 5");
        Assert.False(bloom.enabled);
        Assert.Equal(1, Play.Count("Menu plays click at volume 0.75"));
        Play.Run("click 5", "frames 1");
        Assert.True(bloom.enabled);
        Assert.Equal(2, Play.Count("Menu plays click at volume 0.75"));

        // Within 300 frames the music player starts a song at the music volume of 50 / 100 = 0.5.
        Assert.Contains("MusicPlayer(Clone) plays", Play.Run("frames 300"));
        Assert.Contains(Engine.log, line => line.StartsWith("MusicPlayer(Clone) plays") && line.EndsWith("at volume 0.5"));
        Assert.Contains("0: button Play", Play.Run("click 6", "frames 1", "gui"));
    }

    [Fact]
    public void BloomTurnedOffStaysOffThroughALevel()
    {
        Play.Start("Menu");
        // Bloom is turned off in Options (5), then Back (6), Play and level 1 load a new scene
        // whose camera must keep bloom off.
        Play.Run("click 1", "frames 1", "click 5", "frames 1", "click 6", "frames 1", "click 0", "frames 1", "click 0", "frames 1");
        // Opening Options from the pause sprite logs no Pause click and shows the toggle off.
        string options = Play.Run("mouse " + Play.At(8f, 4.5f), "down", "up", "click 1", "frames 1", "gui");
        Assert.Contains("5: toggle off", options);
        Assert.DoesNotContain("Pause plays click", options);
        Assert.False(Play.Get<FastBloom>("Main Camera").enabled);

        Play.Run("click 6", "frames 1", "click 2", "frames 1");
        Assert.Equal("Menu", Application.loadedLevelName);
        Assert.False(Play.Get<FastBloom>("Main Camera").enabled);
        // Controller.BLOOM is the static that carries the setting across scenes.
        Assert.False(Controller.BLOOM);
    }

    [Fact]
    public void ExitQuits()
    {
        Play.Start("Menu");
        // Host.Run returns false once the game quits, and the last two log lines are the click and
        // the quit.
        Assert.False(Host.Run("click 2", System.IO.TextWriter.Null));
        Assert.Equal(new[] { "Menu plays click at volume 0", "quit" }, Engine.log.GetRange(Engine.log.Count - 2, 2));
    }

    [Fact]
    public void OneMusicPlayerLivesThroughLevelLoads()
    {
        Play.Level();
        MusicPlayer music = Object.FindObjectOfType<MusicPlayer>();
        // Exit in the pause menu (2) loads Menu, and the MusicPlayer found in the level must be
        // the only one afterwards and must go on starting songs.
        Play.Run("mouse " + Play.At(8f, 4.5f), "down", "up", "click 2", "frames 2");
        Assert.Equal("Menu", Application.loadedLevelName);
        Assert.Equal(new[] { music }, Object.FindObjectsOfType<MusicPlayer>());

        int songs = Play.Count("MusicPlayer(Clone) plays");
        Play.Run("frames 300");
        Assert.True(Play.Count("MusicPlayer(Clone) plays") > songs);
    }
}
