using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>A fresh scene, driven with the start's own commands; what the game prints is kept.</summary>
public class Play : IDisposable
{
    readonly TextWriter console = Console.Out;
    readonly StringWriter printed = new StringWriter();
    public readonly Scene scene;

    public Play(Action beforeLaunch = null)
    {
        Engine.Clear();
        UnityEngine.Random.InitState(7);
        Console.SetOut(printed);
        if (beforeLaunch != null) beforeLaunch();
        scene = Scene.Build();
    }

    public string Printed { get { return printed.ToString(); } }

    /// <summary>Runs commands, each a line as typed into the start; returns what they printed.</summary>
    public string Do(params string[] lines)
    {
        int from = printed.GetStringBuilder().Length;
        foreach (var line in lines) Program.Run(line);
        return printed.ToString().Substring(from);
    }

    public bool Active(string name) { return GameObject.Find(name) != null; }

    public T Get<T>(string name) { return scene[name].GetComponent<T>(); }

    public float Fuel { get { return scene["Bar"].GetComponent<ParticleSystem>().startLifetime; } }

    /// <summary>Taps the finger and crosses four times: the run starts.</summary>
    public void StartRun()
    {
        Do("tap Thumb", "step 2", "hold", "step 2", "release", "step 2", "hold", "step 2", "release", "step 3");
    }

    /// <summary>Puts a hexagon just ahead of the pink vehicle, as GameEnginePart2 places them, and runs into it.</summary>
    public void HitHexagon()
    {
        var hexagon = scene["Hexagon"];
        hexagon.SetActive(true);
        hexagon.transform.position = scene["PlayerA"].transform.position + new Vector3(0, 2, 0);
        Do("step 10");
    }

    /// <summary>Starts a run, hits a hexagon and lets the continue countdown run out: game over.</summary>
    public void RunIntoAHexagon()
    {
        StartRun();
        HitHexagon();
        Do("step 190");
    }

    /// <summary>The vehicles keep out of the hexagons' way.</summary>
    public void KeepOutOfHexagons()
    {
        scene["PlayerA"].GetComponent<Collider>().enabled = false;
        scene["PlayerB"].GetComponent<Collider>().enabled = false;
    }

    public void Dispose()
    {
        Console.SetOut(console);
    }
}
