/*
 * Checks the Scene2 outfit choice and, for every other scene, that Escape returns to the menu.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class OutfitTests : Game
{
    [Fact]
    public void A_press_marks_the_outfit_locks_the_buttons_then_loading_leads_to_tailoring()
    {
        Play("click play", "wait 3.5", "click btn3");
        // One press records the choice and disables all six buttons, so the later btn5 press
        // changes neither the selection nor the particle.
        Assert.Equal(new Vector3(3.79f, 0.92f, 0f), At("particle"));
        Assert.True(Get("particle").GetComponent<ParticleSystem>().isPlaying);
        Assert.Equal(3, GameManager.Instance.selection);
        Assert.All(Enumerable.Range(1, 6), n => Assert.False(Get("btn" + n).GetComponent<Button>().enabled));
        Play("click btn5", "wait 1.4");
        Assert.Equal(3, GameManager.Instance.selection);
        Assert.Equal(new Vector3(3.79f, 0.92f, 0f), At("particle"));
        // The ad and the loading canvas appear between 1.4 and 1.55 s after the press, and Scene3
        // arrives between 4.65 and 5.05 s.
        Assert.Equal(0, Count("ad TeldetixAli interstitial"));
        Assert.False(Get("loading_canvas").activeInHierarchy);
        Play("wait 0.15");
        Assert.Equal(1, Count("ad TeldetixAli interstitial"));
        Assert.True(Get("loading_canvas").activeInHierarchy);
        Play("wait 3.1");
        Assert.Equal("Scene2", Engine.scene);
        Play("wait 0.4");
        Assert.Equal("Scene3", Engine.scene);
    }

    [Theory]
    [InlineData("Scene2")]
    [InlineData("Scene3")]
    [InlineData("Scene4")]
    [InlineData("Scene5")]
    [InlineData("Scene6")]
    [InlineData("Scene7")]
    public void Escape_removes_the_music_and_returns_to_the_menu(string scene)
    {
        var music = Get("bg_sound");
        Go(scene);
        // The menu's music object is the one found in the loaded scene, so it outlives the load.
        Assert.Same(music, GameObject.Find("bg_sound"));
        Play("key escape");
        Assert.Equal("Scene1", Engine.scene);
        // After Escape that object is gone from the engine, yet Scene1 has a bg_sound again, built
        // afresh.
        Assert.DoesNotContain(music, Engine.objects);
        Assert.NotNull(Get("bg_sound"));
    }
}
