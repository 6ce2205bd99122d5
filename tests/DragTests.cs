/*
 * Checks block dragging in the Level scene through host-style commands. A block follows the
 * pointer and drops into the tray's first slot at (-8, -4.5) with its collider off and its scale
 * halved. It returns to full size when dragged back out. Positions are rounded to two decimals
 * before comparing.
 */
using System;
using UnityEngine;
using Xunit;

public class DragTests
{
    [Fact]
    public void ABlockIsDraggedStoredInTheTrayAndTakenBackOut()
    {
        Play.Level();
        Block block = Play.Get<Block>("Block");
        // The pointer moves before "down", so the press lands on the first point. The last move,
        // after "up", checks that the block no longer follows.
        Play.Run("mouse " + Play.At(3f, 1f), "down", "mouse " + Play.At(4f, 2f), "up", "mouse " + Play.At(0f, 0f));
        Assert.Equal(new Vector3(4f, 2f, 0f), Round(block.transform.position));

        Play.Run("mouse " + Play.At(4f, 2f), "down", "mouse " + Play.At(0f, -4.5f), "up");
        Assert.False(block.collider2D.enabled);
        // Half of the block's 2 by 0.4 by 1 scale on each axis.
        Assert.Equal(new Vector3(1f, 0.2f, 0.5f), Round(block.transform.localScale));
        Assert.Equal(new Vector3(-8f, -4.5f, 0f), Round(block.transform.position));
        SpriteRenderer slot = Play.Get<SpriteRenderer>("Slot(Clone)");
        Assert.Equal(0.5f, slot.color.a);
        Play.Run("mouse " + Play.At(-8f, -4.5f));
        Assert.Equal(0.8f, slot.color.a);

        Play.Run("down", "mouse " + Play.At(2f, 0f));
        // The stub's == makes a destroyed object equal null, which a plain reference check would
        // not.
        Assert.True(slot == null);
        Assert.True(block.collider2D.enabled);
        Assert.Equal(new Vector3(2f, 0.4f, 1f), Round(block.transform.localScale));
        Assert.Equal(new Vector3(2f, 0f, 0f), Round(block.transform.position));
        Assert.Same(block, Play.Get<Controller>("Controller").b);
    }

    [Fact]
    public void OneBlockIsHeldAndOneDroppedOutOfBoundsGoesToTheTray()
    {
        Play.Start("Level1");
        // The handler runs after the current setup on each later load and clones the first object
        // named Block. LoadLevel only queues that load, which the next frame runs at its end.
        Engine.setup += level => UnityEngine.Object.Instantiate(GameObject.Find("Block"));
        Application.LoadLevel("Level1");
        Play.Run("frames 1", "mouse " + Play.At(0f, 1f), "down", "mouse " + Play.At(8.7f, 1f));
        Block held = Play.Get<Block>("Block"), other = Play.Get<Block>("Block(Clone)");
        Assert.Equal(new Vector3(8.7f, 1f, 0f), Round(held.transform.position));
        Assert.Equal(new Vector3(0f, 1f, 0f), Round(other.transform.position));

        Play.Run("up");
        Assert.False(held.collider2D.enabled);
        Assert.Equal(new Vector3(-8f, -4.5f, 0f), Round(held.transform.position));
        Assert.True(other.collider2D.enabled);
    }

    [Fact]
    public void AThirteenthBlockStoredPastTheBoundsStaysInItsSlot()
    {
        Play.Start("Level1");
        // Twelve clones plus the original make the 13 blocks that the loop stores one at a time.
        Engine.setup += level => { for (int i = 0; i < 12; i++) UnityEngine.Object.Instantiate(GameObject.Find("Block")); };
        Application.LoadLevel("Level1");
        for (int i = 0; i < 13; i++)
            Play.Run("frames 1", "mouse " + Play.At(0f, 1f), "down", "mouse " + Play.At(0f, -4.5f), "up");
        Play.Run("frames 2");
        Assert.Equal(13, UnityEngine.Object.FindObjectsOfType<UIBlock>().Length);
        Assert.All(UnityEngine.Object.FindObjectsOfType<Block>(), block => Assert.Equal(1f, block.transform.localScale.x, 4));
    }

    static Vector3 Round(Vector3 v)
    {
        return new Vector3(MathF.Round(v.x, 2), MathF.Round(v.y, 2), MathF.Round(v.z, 2));
    }
}
