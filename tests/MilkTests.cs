/*
 * Pours the milk in Scene4: the jug refuses drops during its first second, then a drop places it
 * and the milk fills in three timed sprite stages before Next goes straight to Scene7.
 */
using UnityEngine;
using Xunit;

public class MilkTests : Game
{
    [Fact]
    public void The_jug_wakes_after_a_second_pours_in_three_stages_then_Next_loads_the_feeding()
    {
        Go("Scene4");
        Play("wait 0.9", "drag jug 0.3 -0.5");
        // About 0.9 s after the load the jug is back at its start, so the drop was refused, while
        // the same drop 0.2 s later is taken.
        Assert.Equal(new Vector3(3f, -0.99f, 0f), At("jug"));
        Play("wait 0.2", "drag jug 0.3 -0.5");
        Assert.Equal(new Vector3(0.43f, -0.19f, 0f), At("jug"));
        Assert.Equal("new_jug", SpriteOf("jug"));
        // The stages show 0.3, 0.8 and 1.3 s after the drop, and the jug has its old sprite again
        // by 1.6 s.
        Play("wait 0.3");
        Assert.Equal("milk1", SpriteOf("jug_milk"));
        Play("wait 0.5");
        Assert.Equal("milk2", SpriteOf("jug_milk"));
        Play("wait 0.5");
        Assert.Equal("milk3", SpriteOf("jug_milk"));
        Play("wait 0.3");
        Assert.Equal("old_jug", SpriteOf("jug"));
        Play("wait 3");
        Assert.Equal(new Vector3(1.36f, -0.99f, 0f), Local("jug"));
        Assert.Equal(new Vector3(-0.731f, -0.766f, 0f), Local("nip"));
        Assert.Equal(new Vector3(364f, -200f, 0f), Local("next_btn"));
        Play("click next_btn");
        Assert.Equal("Scene7", Engine.scene);
    }
}
