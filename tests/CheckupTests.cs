/*
 * Plays Scene6's check-up straight from a load: each tool is dragged to its spot, and after its
 * animation the test checks that the next tool's collider is on and that the indicator animator's
 * state has moved on, from 2 to 3, 5 and then 7.
 */
using UnityEngine;
using Xunit;

public class CheckupTests : Game
{
    [Fact]
    public void Thermometer_stethoscope_ice_pack_and_injection_in_turn_then_loading_leads_to_the_milk()
    {
        Go("Scene6");
        Animator indicator = Get("indicator").GetComponent<Animator>();
        Play("drag thermometer -1 -0.7");
        Assert.Equal("new_thermo", SpriteOf("thermometer"));
        Assert.Equal("new_mouth2", SpriteOf("mouth"));
        Assert.Equal(2, indicator.GetInteger("state"));
        Assert.True(Cursor.visible);
        // The swapped thermometer and mouth sprites last under 2.9 s after the drop, and the
        // thermometer is back at its rest position by 4.1 s.
        Play("wait 2.9");
        Assert.Equal("old_thermo", SpriteOf("thermometer"));
        Assert.Equal("old_mouth", SpriteOf("mouth"));
        Play("wait 1.2");
        Assert.Equal(new Vector3(-3.44f, -2.59f, 0f), At("thermometer"));
        Assert.True(Collider("stethoscope"));
        Assert.Equal(3, indicator.GetInteger("state"));

        Play("drag stethoscope 0.5 -1.4", "wait 4.2");
        // Count compares whole output lines, so this shows the heart sound played exactly once
        // during the stethoscope step.
        Assert.Equal(1, Count("sound ecg_sound"));
        Assert.True(Collider("ice-pack"));
        Assert.Equal(5, indicator.GetInteger("state"));

        Play("drag ice-pack 0.5 0.4", "wait 2.5");
        Assert.True(Get("drop1").activeInHierarchy);
        Assert.True(Get("drop2").activeInHierarchy);
        Play("wait 3");
        // Three seconds after the drops show, drop1 has shrunk to zero scale and the ice pack is
        // back in place.
        Assert.Equal(Vector3.zero, Get("drop1").transform.localScale);
        Assert.Equal(new Vector3(2.03f, -2.54f, 0f), At("ice-pack"));
        Assert.True(Collider("injection"));
        Assert.True(indicator.enabled);
        Assert.Equal(7, indicator.GetInteger("state"));
        Play("wait 2");
        Assert.Equal(new Vector3(380f, -88.7f, 0f), Local("next_btn"));

        Play("drag injection 1.5 -0.5");
        Assert.Equal(new Vector3(1.5f, -0.31f, 0f), At("injection"));
        Play("click next_btn");
        Assert.Equal(1, Count("ad DorbeVan interstitial"));
        Assert.True(Get("loading_canvas").activeInHierarchy);
        // Loading takes between 3.2 and 3.5 seconds after the press: the scene is still Scene6 at
        // 3.2 s and Scene4 at 3.5 s.
        Play("wait 3.2");
        Assert.Equal("Scene6", Engine.scene);
        Play("wait 0.3");
        Assert.Equal("Scene4", Engine.scene);
    }
}
