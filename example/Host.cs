/*
 * Plays the game one typed line at a time. The constructor empties the world in the static Engine,
 * sets Scenes.Build as its scene builder and loads Scene1. Run passes each line to Do, which first
 * runs any frame still owed to a fresh scene and then turns the verb into frames with Engine.Step,
 * carrying a click, a key or mouse moves as that frame's input. All state sits in Engine's static
 * fields, the key set and Input.mousePosition, so one Host drives one world at a time.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Does Unity's part for the game and no more: starts afresh at Scene1, runs frames and takes a
/// player's lines (click, drag, key, wait, look). Scenes.Build makes each scene's objects.
/// </summary>
public class Host
{
    /// <summary>
    /// Frames a drag spends moving; at 1/60 s per frame that is half a second.
    /// </summary>
    const int MoveFrames = 30;
    readonly TextWriter output;

    public Host(TextWriter output)
    {
        this.output = output;
        // Reset has to come first: it sets the builder that Load calls, and before it runs the
        // builder is null.
        Engine.Reset(output, Scenes.Build);
        Engine.Load("Scene1");
    }

    /// <summary>Plays lines until the input ends or the game quits.</summary>
    public void Run(TextReader input)
    {
        string line;
        // Quit is tested before reading, so no further line is taken once the game has quit.
        while (!Engine.quit && (line = input.ReadLine()) != null)
        {
            try
            {
                Do(line);
            }
            catch (Exception e)
            {
                // A script's exception, rethrown by Engine.Send, ends only this line, and play
                // goes on with the next one.
                output.WriteLine("error " + e.Message);
            }
        }
    }

    /// <summary>The object of that name, active ones first, then hidden ones.</summary>
    public GameObject Get(string name)
    {
        // Sorting on a bool puts false first, so active objects come ahead of hidden ones. OrderBy
        // is stable, so among either kind the one made first wins; with no match the result is
        // null.
        return Engine.objects.Where(g => g.name == name).OrderBy(g => !g.activeInHierarchy).FirstOrDefault();
    }

    public void Do(string line)
    {
        // Settle runs before anything else, so a scene loaded by the previous line starts before
        // this line acts on it.
        Settle();
        var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        var verb = words.Length > 0 ? words[0] : "";
        var target = words.Length > 1 ? Get(words[1]) : null;
        // A four-word drag holds the end point for these 10 frames; a fifth word replaces the
        // value.
        int hold = 10;
        // Wait runs frames with no input, seconds times 60 rounded: "wait 1" runs 60 frames and
        // "wait 0.5" runs 30; zero or a negative number runs none.
        if (verb == "wait" && words.Length == 2 && Number(words[1], out var seconds))
            for (int i = 0; i < Math.Round(seconds * 60f); i++)
                Engine.Step(null);
        else if (verb == "key" && words.Length == 2 && words[1] == "escape")
            Escape();
        else if ((verb == "click" || verb == "drag" || verb == "look") && words.Length > 1 && target == null)
            output.WriteLine("no object named " + words[1]);
        else if (verb == "click" && words.Length == 2)
            Click(target);
        else if (verb == "look" && words.Length == 2)
            Look(target);
        else if (verb == "drag" && (words.Length == 4 || words.Length == 5 && int.TryParse(words[4], out hold))
                 && Number(words[2], out var x) && Number(words[3], out var y))
            Drag(target, new Vector3(x, y, 0f), hold);
        else
            output.WriteLine("unknown line: " + line);
    }

    /// <summary>
    /// The invariant culture makes "0.5" parse whatever the machine's locale is.
    /// </summary>
    static bool Number(string word, out float value)
    {
        return float.TryParse(word, NumberStyles.Float, CultureInfo.InvariantCulture, out value);
    }

    /// <summary>A scene loaded at the end of the last frame shows itself (its Start runs) before the next line.</summary>
    void Settle()
    {
        // Load sets loadedFrame to the current frame. After the constructor's load at frame 0, the
        // first line therefore steps once and Scene1's Start runs.
        if (Engine.loadedFrame == Engine.frame)
            Engine.Step(null);
    }

    void Escape()
    {
        // The key is held for exactly one frame and cleared afterwards, so later frames don't see
        // it.
        Engine.keys.Add(KeyCode.Escape);
        Engine.Step(null);
        Engine.keys.Clear();
    }

    void Click(GameObject target)
    {
        var button = target.GetComponent<Button>();
        // The handler runs as the frame's input, so Start, Update and coroutines follow it within
        // the same frame.
        if (button == null || !button.isActiveAndEnabled)
            output.WriteLine(target.name + " does not respond");
        else
            Engine.Step(() => button.onClick());
    }

    /// <summary>Press on the object, move to the point over 30 frames, hold, release.</summary>
    void Drag(GameObject target, Vector3 to, int hold)
    {
        // Scenes.Tool makes tools with their colliders off, so a drag is refused until the scene
        // turns the collider on.
        var collider = target.GetComponent<BoxCollider>();
        if (collider == null || !collider.isActiveAndEnabled)
        {
            output.WriteLine(target.name + " can't be picked up");
            return;
        }
        var from = target.transform.position;
        // The stub camera maps screen points to world points one to one, so the world position
        // serves as the mouse position.
        from.z = 0f;
        Input.mousePosition = from;
        Engine.Step(() => Engine.Mouse(target, "OnMouseDown"));
        for (int i = 1; i <= MoveFrames + hold; i++)
        {
            // With hold 10 the loop runs 40 frames. At i = 15, t = 0.5 and the mouse is halfway;
            // from i = 30 on, t stays at 1 and the mouse rests on the target point.
            Input.mousePosition = Vector3.Lerp(from, to, Math.Min(1f, i / (float)MoveFrames));
            Engine.Step(() => Engine.Mouse(target, "OnMouseDrag"));
        }
        Engine.Step(() => Engine.Mouse(target, "OnMouseUp"));
    }

    void Look(GameObject g)
    {
        var parts = new List<string>
        {
            g.name, g.activeInHierarchy ? "active" : "hidden", "position " + g.transform.position,
            "local " + g.transform.localPosition, "scale " + g.transform.localScale
        };
        var renderer = g.GetComponent<SpriteRenderer>();
        if (renderer != null)
            parts.Add("sprite " + (renderer.sprite?.name ?? "none") + ", alpha " + Text(renderer.color.a));
        var image = g.GetComponent<Image>();
        if (image != null)
            parts.Add("fill " + Text(image.fillAmount) + (image.sprite != null ? ", image " + image.sprite.name : ""));
        var collider = g.GetComponent<BoxCollider>();
        if (collider != null)
            parts.Add("collider " + (collider.enabled ? "on" : "off"));
        var button = g.GetComponent<Button>();
        if (button != null)
            parts.Add("button " + (button.enabled ? "on" : "off"));
        var animator = g.GetComponent<Animator>();
        if (animator != null)
            parts.Add("animator " + (animator.enabled ? "on" : "off") + string.Concat(animator.values.Select(p => " " + p.Key + "=" + p.Value)));
        output.WriteLine(string.Join(", ", parts));
    }

    static string Text(float value)
    {
        // Up to three decimals with trailing zeros dropped: 0.5 gives "0.5" and 1 gives "1".
        return value.ToString("0.###", CultureInfo.InvariantCulture);
    }
}
