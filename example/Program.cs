using System;
using System.Linq;
using UnityEngine;

/// <summary>
/// Builds the scene, runs one frame of 0.1 s for each line of standard input with the keys held in
/// it ("20 right" holds right for 20 frames), then prints what the screen would show.
/// </summary>
public static class Program
{
    public static void Main()
    {
        var scene = GameScene.Build();
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            int frames;
            if (words.Length > 0 && int.TryParse(words[0], out frames))
            {
                words = words.Skip(1).ToArray();
            }
            else
            {
                frames = 1;
            }
            for (var i = 0; i < frames; i++)
            {
                Host.Step(0.1f, words);
            }
        }

        var player = scene.Player;
        Console.WriteLine("time: {0:0.0} s", Time.time);
        Console.WriteLine("player: position {0}, health {1}, health slider {2}, facing {3}, powers {4}, state {5}",
            player.transform.position, player.currentHealth, scene.HealthSlider.value, player.fire1.character.coordPosition,
            string.Join(" ", new[] { player.isPower1Realease(), player.isPower2Realease(), player.isPower3Realease(), player.isPower4Realease() }
                .Select((on, i) => on ? (i + 1).ToString() : "-")),
            StateName(player.Sm));
        Console.WriteLine("fire bolts: {0}", Alive("FireBolt(Clone)"));
        Console.WriteLine("poison shots: {0}", Alive("PoisonShot(Clone)"));
        Console.WriteLine("medusa: position {0}, health {1}, state {2}, colour {3}", scene.Medusa.transform.position,
            scene.Medusa.currentHealth, StateName(scene.Medusa.Sm),
            ColourName(scene.Medusa.MeshRendererFlag.material.color));
        Console.WriteLine("enemy: position {0}, state {1}, colour {2}", scene.Enemy.transform.position,
            StateName(scene.Enemy.Sm), ColourName(scene.Enemy.MeshRendererFlag.material.color));
        Console.WriteLine("boss bars: {0} shown, summon bar {1}, boss bar {2}",
            scene.BossBars.bossSlider.transform.parent.gameObject.activeInHierarchy ? "boss bar" : "summon bar",
            scene.BossBars.bossSpawnSlider.value, scene.BossBars.bossSlider.value);
        Console.WriteLine("staff powers lit: {0}", string.Join(" ", scene.Staff.transform.Cast<Transform>()
            .Where(t => t.gameObject.activeInHierarchy).Select(t => t.name).DefaultIfEmpty("none")));
        Console.WriteLine("camera: {0}; walker: {1}", scene.Camera.position, scene.Walker.position);
    }

    /// <summary>
    /// The current state's name, or none before the machine's first frame.
    /// </summary>
    private static string StateName<T>(IStateMachineManager<T> machine)
    {
        return machine == null ? "none" : machine.GetCurrentState().GetName();
    }

    private static string Alive(string name)
    {
        var found = UnityEngine.Object.FindObjectsOfType<Transform>().Where(t => t.name == name).ToList();
        return found.Count == 0 ? "none" : found.Count + " at " + string.Join(" ", found.Select(t => t.position));
    }

    private static string ColourName(Color colour)
    {
        var names = new[] { "red", "yellow", "green", "grey" };
        var colours = new[] { Color.red, Color.yellow, Color.green, Color.grey };
        var index = Array.IndexOf(colours, colour);
        return index < 0 ? colour.ToString() : names[index];
    }
}
