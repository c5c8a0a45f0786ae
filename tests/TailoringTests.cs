/*
 * Walks Scene3's tailoring in order: drag the sezer, then shawer, iron and chalk, the sezer again,
 * pick a thread colour, then drag the stitching machine. Each step is checked once its wait has
 * passed, including that the next tool's collider is on.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class TailoringTests : Game
{
    /// <summary>
    /// The six thread colour buttons, checked together for their scale and enabled state.
    /// </summary>
    static readonly string[] Colours = { "red_btn", "green_btn", "blue_btn", "purple_btn", "brown_btn", "pink_btn" };

    [Fact]
    public void Every_step_in_order_sews_the_outfit_then_Next_loads_the_check_up()
    {
        // Outfit 4 gives the blue cloth sprites.
        Choose(4);
        Assert.Equal("Scene3", Engine.scene);
        Assert.Equal("cloth_blue", SpriteOf("cloth"));
        Assert.Equal("round_blue", SpriteOf("round_cloth"));
        Assert.Equal("lower_left_blue", SpriteOf("lower_left"));

        Play("drag sezer 4.5 -1.5", "wait 5");
        Assert.True(Cursor.visible);
        // Five seconds after the drop the line fill has run down to 0, and the sezer is at x 4.53,
        // between y 1.8 and 2.0.
        Assert.Equal(0f, Fill("line"));
        Assert.Equal(4.53f, At("sezer").x);
        Assert.InRange(At("sezer").y, 1.8f, 2.0f);
        Play("wait 3");
        // The round cloth ends at x 30, out of view.
        Assert.Equal(new Vector3(30f, 0f, 0f), At("round_cloth"));
        Assert.True(Collider("shawer"));

        Play("drag shawer 0 0", "wait 12");
        Assert.Equal(1f, Alpha("water_layer1"));
        Assert.Equal(1f, Alpha("water_layer2"));
        Assert.True(Collider("iron"));

        Play("drag iron 0 0", "wait 4");
        // Four seconds into ironing the water's alpha is between 0.1 and 0.4, and by 16 s the iron
        // is at x -12.625 and the cloth has been swapped for its pieces.
        Assert.InRange(Alpha("water_layer1"), 0.1f, 0.4f);
        Play("wait 12");
        Assert.Equal(new Vector3(-12.625f, 2.76f, 0f), At("iron"));
        Assert.True(Get("cloth_pieces").activeInHierarchy);
        Assert.False(Get("cloth").activeInHierarchy);
        Assert.True(Collider("chalk"));

        Play("drag chalk 1 0", "wait 14");
        Assert.Equal(0f, Fill("doted_lines"));
        Assert.Equal(1f, Fill("complete_lines"));
        // The sezer has a Drag component again for its second use.
        Assert.NotNull(Get("sezer").GetComponent<Drag>());

        Play("drag sezer 0 -1.9", "wait 25");
        Assert.Equal(new Vector3(15f, -15f, 0f), Local("lower_right"));
        Assert.Equal(new Vector3(-15f, -15f, 0f), Local("lower_left"));
        Assert.Equal(new Vector3(-5.91f, 0.01f, 0f), At("sezer"));
        Assert.All(Colours, c => Assert.Equal(new Vector3(1f, 1f, 0f), Get(c).transform.localScale));

        // Only the first colour counts: green sets the thread, and all six buttons are disabled at
        // once, so the red click does nothing.
        Play("click green_btn", "click red_btn");
        Assert.Equal("green", Get("thread_doted_lines").GetComponent<Image>().sprite.name);
        Assert.All(Colours, c => Assert.False(Get(c).GetComponent<Button>().enabled));
        Play("wait 7");
        Assert.False(Get("selection_panel").activeInHierarchy);
        Assert.Equal(Vector3.zero, Get("red_btn").transform.localScale);
        Assert.True(Collider("stitching-machine"));

        Play("drag stitching-machine 1 0", "wait 20");
        Assert.Equal(1f, Fill("thread_doted_lines"));
        Assert.Equal(0f, Fill("complete_lines"));
        // The stitching machine ends scaled to 0.6 in x and y, and the next button moves to (335,
        // -243).
        Assert.Equal(new Vector3(0.6f, 0.6f, 0f), Get("stitching-machine").transform.localScale);
        Assert.Equal(new Vector3(335f, -243f, 0f), Local("next_btn"));
        Play("click next_btn");
        Assert.Equal("Scene6", Engine.scene);
    }

    [Fact]
    public void A_tool_dropped_outside_its_zone_goes_back_and_a_sleeping_tool_cannot_be_picked_up()
    {
        // Loads Scene3 without choosing an outfit, so this test runs on the scene's starting
        // state.
        Go("Scene3");
        Play("drag shawer 0 0");
        Assert.Contains("shawer can't be picked up", output.ToString());
        Assert.Equal(new Vector3(-5.91f, 0.01f, 0f), At("shawer"));
        // Dropped at (0, 3), outside its zone, the sezer plays one click sound and goes back to
        // (-5.91, 2.2), leaving the line fill and the flag untouched.
        Play("drag sezer 0 3");
        Assert.Equal(1, Count("sound click_sound"));
        Assert.Equal(new Vector3(-5.91f, 2.2f, 0f), At("sezer"));
        Assert.True(Cursor.visible);
        Assert.Equal(1f, Fill("line"));
        Assert.False(GameManager.Instance.sezer_cutting_flag1);
    }
}
