/*
 * Tests the Piano scene with touch and mouse commands. A touch plays its key's note once and tints
 * the key until the touch ends or is canceled, and a touch that moves onto another key plays that
 * key. Clicking a sound-set sprite gives the keys that set's clips and highlights the sprite.
 */
using UnityEngine;
using Xunit;

public class PianoTests
{
    /// <summary>
    /// World (0, 0) falls on key5, and (-1.8, 0) falls on key4.
    /// </summary>
    static readonly string key5 = Play.At(0f, 0f);

    [Fact]
    public void ATouchPlaysAKeyOnceUntilLifted()
    {
        Play.Start("Piano");
        SpriteRenderer key = Play.Get<SpriteRenderer>("key5");
        Play.Run("touch " + key5 + " began", "frames 1");
        Assert.Equal(1, Play.Count("key5 plays note5 at volume 1"));
        // A pressed key's red channel is 0.7 and goes back to 0.5 on release; the comparisons use
        // four decimal places.
        Assert.Equal(0.7f, key.color.r, 4);
        Assert.NotNull(GameObject.Find("Tap(Clone)"));

        Play.Run("frames 30", "touch " + key5 + " ended", "frames 1");
        Assert.Equal(1, Play.Count("key5 plays"));
        Assert.Equal(0.5f, key.color.r, 4);

        // A cancel also releases key5, and a touch moving onto key4 plays note4 once and leaves
        // key4 at 0.5.
        Play.Run("touch " + key5 + " began", "touch " + key5 + " canceled", "touch " + Play.At(-1.8f, 0f) + " moved", "frames 1");
        Assert.Equal(2, Play.Count("key5 plays"));
        Assert.Equal(0.5f, key.color.r, 4);
        Assert.Equal(1, Play.Count("key4 plays note4"));
        Assert.Equal(0.5f, Play.Get<SpriteRenderer>("key4").color.r, 4);
    }

    [Fact]
    public void ASoundSetGivesTheKeysItsClips()
    {
        Play.Start("Piano");
        SpriteRenderer first = Play.Get<SpriteRenderer>("Sounds1"), second = Play.Get<SpriteRenderer>("Sounds2");
        // Sounds1 at world (-2, 4.2) loads clips named set1-N for key N and sets the sprite's red
        // channel to 0.8.
        Play.Run("mouse " + Play.At(-2f, 4.2f), "down", "up", "touch " + key5 + " began");
        Assert.Equal(1, Play.Count("key5 plays set1-5"));
        Assert.Equal("set1-9", Play.Get<piano>("key9").sound.name);
        Assert.Equal(0.8f, first.color.r, 4);

        // Choosing Sounds2 moves the highlight there and puts Sounds1 back at 1.
        Play.Run("mouse " + Play.At(2f, 4.2f), "down", "up", "down", "up");
        Assert.Equal("set2-1", Play.Get<piano>("key1").sound.name);
        Assert.Equal(0.8f, second.color.r, 4);
        Assert.Equal(1f, first.color.r, 4);
    }
}
