/*
 * Dresses the fairy in Scene5 by clicking a category button and then a numbered choice. Picking a
 * dress also sets both sleeve sprites to the same number. The wand completes the look only after a
 * crown, wings and a dress, and the tests check which orders count.
 */
using UnityEngine;
using Xunit;

public class FairyTests : Game
{
    [Fact]
    public void Crown_wings_dress_and_wand_finish_the_fairy_once_then_home_returns_to_the_menu()
    {
        // Taken in Scene1 before the load, so the later check shows that this same music object is
        // gone after home, not merely replaced.
        var music = Get("bg_sound");
        Go("Scene5");
        Play("click crown_btn", "click crown_3", "click wing_btn", "click wing_2", "click dress_btn", "click dress_4");
        Assert.Equal("crown3", SpriteOf("crown_obj"));
        Assert.Equal("wing2", SpriteOf("wing_obj"));
        Assert.Equal("dress4", SpriteOf("dress_obj"));
        Assert.Equal("right4", SpriteOf("right_obj"));
        Assert.Equal("left4", SpriteOf("left_obj"));
        // The second wand pick comes 3.1 s after the first, and the completion sound is still
        // counted once, so finishing again does not replay it.
        Play("click stick_btn", "click stick_1", "wait 3.1", "click stick_2");
        Assert.Equal("stick2", SpriteOf("stick_obj"));
        Assert.Equal(1, Count("sound scene_completeion_sound"));
        Assert.True(Get("particle").GetComponent<ParticleSystem>().isPlaying);
        // The home button sits at x 396 once the fairy is done, and the next test sees it at 1396
        // while the look is unfinished.
        Assert.Equal(new Vector3(396f, 260f, 0f), Local("home_btn"));
        Play("click home_btn");
        Assert.Equal(1, Count("ad DorbeVan unity ad"));
        Assert.DoesNotContain(music, Engine.objects);
        Assert.Equal("Scene1", Engine.scene);
    }

    [Fact]
    public void Wings_stay_locked_before_a_crown_and_a_crown_picked_again_needs_a_new_dress_before_the_wand()
    {
        Go("Scene5");
        Play("click wing_btn");
        Assert.False(Get("wing_panel").activeInHierarchy);
        Play("click crown_btn", "click crown_1", "click wing_btn");
        Assert.True(Get("wing_panel").activeInHierarchy);
        // Picking the crown again after the dress leaves the fairy unfinished: the wand still
        // shows (stick3), but no completion sound plays and home stays at x 1396.
        Play("click wing_1", "click dress_btn", "click dress_1", "click crown_btn", "click crown_2", "click stick_btn", "click stick_3", "wait 3.1");
        Assert.Equal("stick3", SpriteOf("stick_obj"));
        Assert.Equal(0, Count("sound scene_completeion_sound"));
        Assert.Equal(new Vector3(1396f, 260f, 0f), Local("home_btn"));
        Play("click dress_btn", "click dress_2", "click stick_btn", "click stick_4");
        Assert.Equal(1, Count("sound scene_completeion_sound"));
    }
}
