/*
 * Covers Scene1's menu: play and its loading bar, the store links, and the exit panel opened by
 * Escape or by its own buttons. Results are checked through object positions and the host's output
 * lines.
 */
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests : Game
{
    [Fact]
    public void Play_fills_the_loading_bar_then_loads_Scene2_and_the_music_survives()
    {
        var music = Get("bg_sound");
        Play("click play", "wait 1");
        Assert.True(Get("loading_canvas").activeInHierarchy);
        // One second in, the bar is roughly 0.3 full, and Scene2 is loaded by 3.5 s.
        Assert.InRange(Get("bar").GetComponent<Image>().fillAmount, 0.29f, 0.32f);
        Assert.Equal("Scene1", Engine.scene);
        Play("wait 2.5");
        Assert.Equal("Scene2", Engine.scene);
        // Find returns the very object taken before play, so the music carried over into Scene2
        // and kept playing.
        Assert.Same(music, GameObject.Find("bg_sound"));
        Assert.True(music.GetComponent<AudioSource>().isPlaying);
    }

    [Fact]
    public void Rate_us_and_more_games_open_their_store_pages()
    {
        Play("click rate_us", "click more_games");
        Assert.Contains("open URL https://play.google.com/store/apps/details?id=com.example.babycaregame", output.ToString());
        Assert.Contains("open URL https://play.google.com/store/apps/developer?id=ExampleStudio", output.ToString());
    }

    [Fact]
    public void Escape_shows_the_exit_panel_no_hides_it_yes_quits_and_ends_the_run()
    {
        var exit = Get("exit");
        Play("key escape");
        // The exit panel moves between local x 0 when shown and x 1150 when hidden.
        Assert.Equal(Vector3.zero, exit.transform.localPosition);
        Play("click no");
        Assert.Equal(new Vector3(1150f, 0f, 0f), exit.transform.localPosition);
        // Run reads lines until the quit, and "look exit" comes after "click yes", so its missing
        // output shows that no line after the quit was read.
        host.Run(new StringReader("click yes\nlook exit\n"));
        Assert.True(Engine.quit);
        Assert.DoesNotContain("exit, active", output.ToString());
    }

    [Fact]
    public void The_exit_panel_buttons_rate_quit_move_the_panel_and_open_the_publisher_page()
    {
        Play("click exit_btn1");
        Assert.Contains("open URL https://play.google.com/store/apps/details?id=com.example.sampleapp", output.ToString());
        Play("click exit_btn3");
        Assert.Equal(new Vector3(8f, 0f, 0f), Get("exit").transform.position);
        Play("click exit_btn4");
        Assert.Contains("open URL https://play.google.com/store/apps/developer?id=exampledev", output.ToString());
        // Quit is checked false here, so the true that follows can only come from exit_btn2.
        Assert.False(Engine.quit);
        Play("click exit_btn2");
        Assert.True(Engine.quit);
    }
}
