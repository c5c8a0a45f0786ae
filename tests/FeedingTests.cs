/*
 * Feeds the baby in Scene7 in the outfit from menu button 2, then checks the feeding timing and
 * how far a tissue wipe clears the spot.
 */
using UnityEngine;
using Xunit;

public class FeedingTests : Game
{
    /// <summary>
    /// Picks outfit 2 without waiting for its loading, then loads Scene7 directly. The first tissue
    /// drag is refused because the tissue cannot be picked up yet, and the feeder drop starts the
    /// feeding.
    /// </summary>
    void Fed()
    {
        Play("click play", "wait 3.5", "click btn2");
        Go("Scene7");
        Play("drag tissue_paper 0.2 -0.6", "drag feeder 0 -1");
    }

    [Fact]
    public void The_baby_drinks_the_tissue_wipes_the_spot_then_loading_leads_to_the_fairy()
    {
        Fed();
        Assert.Equal("dress2", SpriteOf("suit"));
        Assert.Contains("tissue_paper can't be picked up", output.ToString());
        Assert.Equal(new Vector3(0.04f, -1.43f, 0f), At("feeder"));
        Assert.Equal("new_feeder", SpriteOf("feeder"));
        Assert.True(Cursor.visible);
        // The spot is hidden after 2.5 s and shown again 1 s later, when the feeder has moved down
        // to y -1.75.
        Play("wait 2.5");
        Assert.False(Get("spot1").activeInHierarchy);
        Play("wait 1");
        Assert.Equal(new Vector3(0.04f, -1.75f, 0f), At("feeder"));
        Assert.True(Get("spot1").activeInHierarchy);
        // The last number, 200 here against the other test's 10, makes this the long wipe, which
        // leaves the spot at about a tenth of its alpha.
        Play("wait 1", "drag tissue_paper 0.2 -0.6 200");
        Assert.InRange(Alpha("spot1"), 0.09f, 0.1f);
        Assert.False(Get("Scratching").GetComponent<AudioSource>().isPlaying);
        Play("wait 2.5");
        Assert.Equal(new Vector3(10f, 0f, 0f), At("tissue_paper"));
        Assert.Equal(new Vector3(364f, -212f, 0f), Local("Button"));
        Play("click Button");
        Assert.Equal(1, Count("ad DorbeVan interstitial"));
        Play("wait 3.5");
        Assert.Equal("Scene5", Engine.scene);
    }

    [Fact]
    public void A_short_wipe_leaves_the_spot_partly_there_and_puts_the_tissue_back()
    {
        Fed();
        // A short wipe fades the spot only partly, so the tissue returns to (2.5, 1.5) with its
        // collider on, and the Button stays at x 1364.
        Play("wait 4.5", "drag tissue_paper 0.2 -0.6 10");
        Assert.InRange(Alpha("spot1"), 0.5f, 0.99f);
        Assert.Equal(new Vector3(2.5f, 1.5f, 0f), At("tissue_paper"));
        Assert.True(Collider("tissue_paper"));
        Play("wait 2.5");
        Assert.Equal(new Vector3(1364f, -212f, 0f), Local("Button"));
    }
}
