/*
 * Checks pausing inside level 1. Clicking the pause sprite at world (8, 4.5) opens a menu with
 * Continue, Options and Exit, sets Time.timeScale to 0 and Controller.PAUSE, and freezes the
 * balls. Continue brings back the earlier time scale, and Exit returns to a running menu.
 */
using UnityEngine;
using Xunit;

public class PauseTests
{
    /// <summary>
    /// The pause sprite's screen position as a mouse command, shared by the tests.
    /// </summary>
    static readonly string pauseSprite = "mouse " + Play.At(8f, 4.5f);

    [Fact]
    public void PausingStopsTheLevelAndContinueResumesIt()
    {
        Play.Level();
        // A scale of 0.5 shows that Continue restores the earlier scale rather than setting 1.
        Time.timeScale = 0.5f;
        Play.Run("frames 100", pauseSprite);
        // Hovering the pause sprite puts its alpha at 1, and once the mouse leaves after resuming
        // it is back at 0.4.
        Assert.Equal(1f, Play.Get<SpriteRenderer>("Pause").color.a);

        Assert.Contains("0: button Continue\n1: button Options\n2: button Exit\n", Play.Run("down", "up", "gui"));
        Assert.Equal(0f, Time.timeScale);
        Assert.True(Controller.PAUSE);
        Ball ball = Object.FindObjectOfType<Ball>();
        Vector3 at = ball.transform.position;
        int balls = Object.FindObjectsOfType<Ball>().Length;
        // With timeScale at 0, sixty frames neither move the ball nor spawn new ones.
        Play.Run("frames 60");
        Assert.Equal(at, ball.transform.position);
        Assert.Equal(balls, Object.FindObjectsOfType<Ball>().Length);

        Play.Run("click 0", "mouse " + Play.At(0f, 0f));
        Assert.Equal(0.5f, Time.timeScale);
        Assert.False(Controller.PAUSE);
        Assert.NotEqual(at, ball.transform.position);
        Assert.Equal(0.4f, Play.Get<SpriteRenderer>("Pause").color.a);
    }

    [Fact]
    public void PauseOptionsTurnTheLevelBloomOff()
    {
        Play.Level();
        FastBloom bloom = Play.Get<FastBloom>("Main Camera");
        string options = Play.Run(pauseSprite, "down", "up", "click 1", "frames 1", "gui");
        // Both sliders start at 0 here, and values set from the pause menu apply straight away,
        // yet sfxSound in PlayerPrefs stays 0.
        Assert.Contains("0: label Sound FX\n1: slider 0\n2: label Music\n3: slider 0\n4: label Bloom\n5: toggle on\n6: button Back\n", options);
        Play.Run("set 1 40", "set 3 60");
        Assert.Equal(0.4f, AudioListener.volume);
        Assert.Equal(0.6f, Menu1.music.audio.volume);
        Assert.Equal(0f, PlayerPrefs.GetFloat("sfxSound"));

        Assert.True(bloom.enabled);
        Play.Run("click 5", "frames 1");
        Assert.False(bloom.enabled);
        Assert.Equal(1, Play.Count("Pause plays click"));
    }

    [Fact]
    public void ExitReturnsToTheMenuRunning()
    {
        Play.Level();
        Play.Run(pauseSprite, "down", "up");
        Assert.Contains("0: button Play", Play.Run("click 2", "frames 1", "gui"));
        Assert.Equal("Menu", Application.loadedLevelName);
        // Exit must leave timeScale at 1 and PAUSE cleared.
        Assert.Equal(1f, Time.timeScale);
        Assert.False(Controller.PAUSE);
    }
}
