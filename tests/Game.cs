using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts the host afresh at Scene1 and plays it with a player's lines.</summary>
public abstract class Game
{
    protected readonly StringWriter output = new StringWriter();
    protected readonly Host host;

    protected Game()
    {
        host = new Host(output);
    }

    protected void Play(params string[] lines)
    {
        foreach (var line in lines)
            host.Do(line);
    }

    protected GameObject Get(string name) => host.Get(name);
    protected Vector3 At(string name) => Get(name).transform.position;
    protected Vector3 Local(string name) => Get(name).transform.localPosition;
    protected string SpriteOf(string name) => Get(name).GetComponent<SpriteRenderer>().sprite?.name;
    protected float Alpha(string name) => Get(name).GetComponent<SpriteRenderer>().color.a;
    protected float Fill(string name) => Get(name).GetComponent<Image>().fillAmount;
    protected bool Collider(string name) => Get(name).GetComponent<BoxCollider>().enabled;
    protected int Count(string line) => output.ToString().Split('\n').Count(l => l.TrimEnd() == line);

    /// <summary>Loads the scene as the game's own code does; it is built at the end of the next frame.</summary>
    protected void Go(string scene)
    {
        SceneManager.LoadScene(scene);
        Play("wait 0.02");
    }

    /// <summary>Plays Scene2's outfit button n from the menu, through loading, into Scene3.</summary>
    protected void Choose(int n)
    {
        Play("click play", "wait 3.5", "click btn" + n, "wait 5");
    }
}
