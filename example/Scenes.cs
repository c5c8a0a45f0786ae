/*
 * Builds a scene's objects whenever Engine.Load calls the builder with a scene name. Each scene
 * method first makes the objects that need set-up: tools, hidden panels, buttons placed off screen
 * and the loading canvas. Script<T> then adds the scene's script and fills its public GameObject
 * and Sprite fields by name, finding objects already made or making plain ones. Click then points
 * each button's onClick at a script method. The order matters, since a lookup by name finds only
 * objects made earlier and otherwise makes a new one.
 */
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The scene set-ups, built in code (scenes are not written as files). Each public GameObject field
/// of a scene script gets the object of that name, made plain where no set-up below makes it first;
/// each Sprite field a blank placeholder named as the field.
/// </summary>
static class Scenes
{
    public static void Build(string name)
    {
        // Load removes every object not kept, so each scene makes its own camera. An unknown name
        // gets only the camera and a printed line.
        Make("Main Camera", null, typeof(Camera));
        switch (name)
        {
            case "Scene1": Scene1(); break;
            case "Scene2": Scene2(); break;
            case "Scene3": Scene3(); break;
            case "Scene4": Scene4(); break;
            case "Scene5": Scene5(); break;
            case "Scene6": Scene6(); break;
            case "Scene7": Scene7(); break;
            default: Engine.Print("no set-up for " + name); break;
        }
    }

    static void Scene1()
    {
        var exit = Make("exit", null, typeof(exit_script));
        exit.transform.localPosition = new Vector3(1150f, 0f, 0f);
        Make("play_saound", null, typeof(AudioSource));
        Loading();
        var s = Script<Scene1>("Scene1");
        Click("play", s.play);
        Click("rate_us", s.rate_us);
        Click("more_games", s.more_games);
        // Yes, no and the exit buttons are children of exit, so they are active only while exit
        // is, and their positions are relative to it.
        Click("yes", s.yes, exit);
        Click("no", s.no, exit);
        for (int i = 1; i <= 4; i++)
        {
            // The copy is needed because a C# for variable is shared by every pass of the loop; a
            // lambda that used i would see 5 after the loop ends. The loops below copy their
            // variables for the same reason.
            int n = i;
            // SendMessage calls exit_btns, with n as its argument, on each MonoBehaviour of exit.
            Click("exit_btn" + n, () => exit.SendMessage("exit_btns", n), exit);
        }
    }

    static void Scene2()
    {
        Loading();
        var s = Script<Scene2>("Scene2");
        for (int i = 1; i <= 6; i++)
        {
            int n = i;
            Click("btn" + n, () => s.Selection(n));
        }
    }

    static void Scene3()
    {
        Make("click_sound", null, typeof(AudioSource));
        var path = Make("New Path 1", null, typeof(iTweenPath)).GetComponent<iTweenPath>();
        path.pathName = "New Path 1";
        // The five nodes go from bottom centre round a rectangle of ±1.6 by ±1.9: right, up, left,
        // then down to the bottom-left corner.
        path.nodes.AddRange(new[] { new Vector3(0f, -1.9f, 0f), new Vector3(1.6f, -1.9f, 0f), new Vector3(1.6f, 1.9f, 0f), new Vector3(-1.6f, 1.9f, 0f), new Vector3(-1.6f, -1.9f, 0f) });
        Tool("sezer", typeof(Drag), -5.91f, 2.2f);
        Tool("shawer", typeof(Drag), -5.91f, 0.01f);
        Tool("iron", typeof(Drag), -5.91f, -2.2f);
        Tool("chalk", typeof(Drag), -12.625f, 2.76f);
        Tool("stitching-machine", typeof(Drag), -10f, -2f);
        Make("line", null, typeof(Image));
        foreach (var layer in new[] { "water_layer1", "water_layer2" })
            Make(layer, null, typeof(SpriteRenderer)).GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 0f);
        // The pieces stay active themselves but are inactive in the hierarchy under the hidden
        // parent, so GameObject.Find misses them until cloth_pieces is shown.
        var pieces = Hidden(Make("cloth_pieces"));
        foreach (var piece in new[] { "middle", "lower_right", "upper_right", "upper_left", "lower_left" })
            Make(piece, pieces, typeof(SpriteRenderer));
        Hidden(Make("doted_lines", null, typeof(Image)));
        Make("complete_lines", null, typeof(Image)).GetComponent<Image>().fillAmount = 0f;
        Make("thread_doted_lines", null, typeof(Image)).GetComponent<Image>().fillAmount = 0f;
        var panel = Hidden(Make("selection_panel"));
        var colours = new[] { "red_btn", "green_btn", "blue_btn", "purple_btn", "brown_btn", "pink_btn" };
        foreach (var colour in colours)
            Make(colour, panel, typeof(Image), typeof(Button)).transform.localScale = Vector3.zero;
        OffScreen("next_btn", 335f, -243f);
        // The rename gives the threading_machine field the stitching-machine tool made above
        // instead of a new plain object.
        var s = Script<Scene3>("Canvas1", ("threading_machine", "stitching-machine"));
        // The value is set before the script's Start, which runs only at the next Step.
        s.sezer_position_y = -2.95f;
        for (int i = 1; i <= 6; i++)
        {
            int n = i;
            // The index counts from 0 and n from 1, so red_btn calls thread_selection(1).
            Click(colours[n - 1], () => s.thread_selection(n));
        }
        Click("next_btn", s.next_scene);
    }

    static void Scene6()
    {
        Make("click_sound", null, typeof(AudioSource));
        Make("indicator", null, typeof(SpriteRenderer), typeof(Animator));
        Loading();
        Tool("thermometer", typeof(Drag1), -3.44f, -2.59f);
        Tool("stethoscope", typeof(Drag1), -0.173f, -2.63f);
        Tool("ice-pack", typeof(Drag1), 2.03f, -2.54f);
        Tool("injection", typeof(Drag1), 3.6f, -2.5f);
        Hidden(Make("drop1", null, typeof(SpriteRenderer)));
        Hidden(Make("drop2", null, typeof(SpriteRenderer)));
        OffScreen("next_btn", 380f, -88.7f);
        // The renamed fields get the tools made above; all other fields are matched by their own
        // names.
        var s = Script<Scene6>("Scene6", ("thermo", "thermometer"), ("stetho", "stethoscope"), ("ice_pack", "ice-pack"));
        Click("next_btn", s.next_scene);
    }

    static void Scene4()
    {
        Make("click_sound", null, typeof(AudioSource));
        Make("indicator", null, typeof(SpriteRenderer), typeof(Animator));
        Tool("jug", typeof(Drag1), 3f, -0.99f);
        // The animator starts off, so look shows "animator off" until the script turns it on.
        Make("milk_anim", null, typeof(SpriteRenderer), typeof(Animator)).GetComponent<Animator>().enabled = false;
        OffScreen("next_btn", 364f, -200f);
        var s = Script<Scene4>("Scene4");
        Click("next_btn", s.next_scene);
    }

    static void Scene7()
    {
        Make("click_sound", null, typeof(AudioSource));
        Make("Scratching", null, typeof(AudioSource));
        Make("tissue", null, typeof(SpriteRenderer), typeof(Animator)).GetComponent<Animator>().enabled = false;
        Make("mouth", null, typeof(SpriteRenderer), typeof(Animator)).GetComponent<Animator>().enabled = false;
        Loading();
        Tool("feeder", typeof(Drag2), 2.5f, -1.75f);
        Tool("tissue_paper", typeof(Drag2), 2.5f, 1.5f);
        Hidden(Make("spot1", null, typeof(SpriteRenderer)));
        OffScreen("Button", 364f, -212f);
        // The next field and the Click below both find the one "Button" object made by OffScreen.
        var s = Script<Scene7>("Scene7", ("spot", "spot1"), ("next", "Button"));
        Click("Button", s.next_scene);
    }

    static void Scene5()
    {
        var steps = new[] { "crown", "wing", "dress", "stick" };
        foreach (var step in steps)
        {
            var panel = Hidden(Make(step + "_panel"));
            for (int i = 1; i <= 4; i++)
                Make(step + "_" + i, panel, typeof(Image), typeof(Button));
            // Only crown_btn starts enabled; Host reports a click on the other three as "does not
            // respond".
            Make(step + "_btn", null, typeof(Image), typeof(Button), typeof(Animator)).GetComponent<Button>().enabled = step == "crown";
        }
        OffScreen("home_btn", 396f, 260f);
        var s = Script<Scene5>("Scene5");
        Click("crown_btn", s.crown);
        Click("wing_btn", s.wings);
        Click("dress_btn", s.dress);
        Click("stick_btn", s.stick);
        Click("home_btn", s.next_scene);
        var changes = new Action<int>[] { s.crown_change, s.wings_change, s.dress_change, s.stick_change };
        for (int k = 0; k < 4; k++)
            for (int i = 1; i <= 4; i++)
            {
                int step = k, n = i;
                // The index k lines changes up with steps, so "wing_3" calls wings_change(3).
                Click(steps[step] + "_" + n, () => changes[step](n));
            }
    }

    static GameObject Make(string name, GameObject parent = null, params Type[] components)
    {
        var g = new GameObject(name);
        // A root object gets SetParent(null), because parent?.transform is null.
        g.transform.SetParent(parent?.transform);
        foreach (var type in components)
            g.AddComponent(type);
        return g;
    }

    static GameObject Hidden(GameObject g)
    {
        g.SetActive(false);
        return g;
    }

    /// <summary>A drag tool outside its drop zone, its collider off until the scene wakes it.</summary>
    static void Tool(string name, Type drag, float x, float y)
    {
        var g = Make(name, null, typeof(SpriteRenderer), typeof(Animator), typeof(BoxCollider), drag);
        // The collider starts off, so Host refuses to drag the tool until the scene turns it on.
        g.GetComponent<BoxCollider>().enabled = false;
        g.transform.position = new Vector3(x, y, 0f);
    }

    /// <summary>A UI button waiting right of the screen for the scene to slide it to (x, y).</summary>
    static void OffScreen(string name, float x, float y)
    {
        // The button is placed 1000 units right of its target x; next_btn with x 335 gets local x
        // 1335.
        Make(name, null, typeof(Image), typeof(Button)).transform.localPosition = new Vector3(x + 1000f, y, 0f);
    }

    /// <summary>The loading canvas, hidden: the `loading` script and its Image "bar".</summary>
    static void Loading()
    {
        var canvas = Make("loading_canvas", null, typeof(loading));
        Make("bar", canvas, typeof(Image));
        // Hiding the canvas keeps the loading script's Start from running, since Start runs only
        // when a behaviour is active and enabled. The bar stays active itself but is inactive in
        // the hierarchy.
        canvas.SetActive(false);
    }

    /// <summary>The scene script on its own object, its fields wired by name (renames: field, object).</summary>
    static T Script<T>(string holder, params (string field, string name)[] renames) where T : MonoBehaviour, new()
    {
        var script = Make(holder).AddComponent<T>();
        // Only public instance fields are filled, and only those of type Sprite or GameObject; all
        // others keep their values.
        foreach (var field in typeof(T).GetFields(BindingFlags.Public | BindingFlags.Instance))
        {
            // A field with no rename is matched by its own name.
            var name = renames.Where(r => r.field == field.Name).Select(r => r.name).FirstOrDefault() ?? field.Name;
            if (field.FieldType == typeof(Sprite))
                field.SetValue(script, new Sprite(name));
            else if (field.FieldType == typeof(GameObject))
                field.SetValue(script, Engine.objects.FirstOrDefault(g => g.name == name) ?? Plain(name));
        }
        return script;
    }

    /// <summary>An object for a field no set-up made: a sound, a particle, a button or a sprite.</summary>
    static GameObject Plain(string name)
    {
        // The tests run in order and are case-sensitive, so a name containing both "sound" and
        // "btn" gets an AudioSource.
        if (name.Contains("sound"))
            return Make(name, null, typeof(AudioSource));
        if (name.Contains("particle"))
            return Make(name, null, typeof(ParticleSystem));
        if (name.Contains("btn"))
            return Make(name, null, typeof(Image), typeof(Button));
        return Make(name, null, typeof(SpriteRenderer));
    }

    static void Click(string name, Action call, GameObject parent = null)
    {
        // An existing object of that name is reused whether it is active or not, and then it must
        // carry a Button. The parent is used only when a new button is made.
        var g = Engine.objects.FirstOrDefault(o => o.name == name) ?? Make(name, parent, typeof(Image), typeof(Button));
        // Assignment replaces any earlier handler, so only the last Click for a name counts.
        g.GetComponent<Button>().onClick = call;
    }
}
