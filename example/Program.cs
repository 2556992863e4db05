using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Does the engine's part: loads the title scene, runs frames of 1/60 s and turns each typed line
/// into touches, waits and button clicks.
/// </summary>
public static class Program
{
    const float FrameTime = 1 / 60f;

    public static void Main()
    {
        Console.SetOut(new Collapsing());
        Start();
        for (string line; (line = Console.ReadLine()) != null;)
        {
            Do(line);
            Console.Out.Flush();
        }
    }

    /// <summary>
    /// Standard output, where a line that repeats the one before it is counted rather than printed:
    /// some scripts print on every frame.
    /// </summary>
    class Collapsing : TextWriter
    {
        readonly TextWriter output = Console.Out;
        string last;
        int repeats;

        public override Encoding Encoding => output.Encoding;

        public override void WriteLine(string line)
        {
            if (line == last)
            {
                repeats++;
                return;
            }
            Flush();
            output.WriteLine(last = line);
        }

        public override void Flush()
        {
            if (repeats > 0)
            {
                output.WriteLine($"  (the line above {repeats} more times)");
            }
            repeats = 0;
            output.Flush();
        }
    }

    /// <summary>Registers the build settings and loads build index 0, the title.</summary>
    public static void Start()
    {
        Levels.Register();
        SceneManager.LoadScene(0);
        Engine.Frame(FrameTime);
    }

    public static void Do(string line)
    {
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        float Number(int i) => float.Parse(words[i], CultureInfo.InvariantCulture);
        switch (words.FirstOrDefault())
        {
            case null:
                break;
            case "press":
                // The finger stays down for the frame after, as it would on a phone.
                Input.down = true;
                Engine.Frame(FrameTime);
                Engine.Frame(FrameTime);
                break;
            case "drag":
                Input.mouseX = Number(1);
                Input.mouseY = Number(2);
                Engine.Frame(FrameTime);
                break;
            case "release":
                Input.up = true;
                Engine.Frame(FrameTime);
                break;
            case "wait":
                for (int n = (int)Math.Round(Number(1) / FrameTime); n > 0; n--)
                {
                    Engine.Frame(FrameTime);
                }
                break;
            case "click":
                MonoBehaviour button = Engine.Active<MonoBehaviour>().FirstOrDefault(b => b.GetType().GetMethod(words[1]) != null);
                if (button == null)
                {
                    Console.WriteLine("no button " + words[1] + " here");
                    break;
                }
                button.GetType().GetMethod(words[1]).Invoke(button, null);
                Engine.Frame(FrameTime);
                break;
            case "state":
                State();
                break;
            default:
                Console.WriteLine("lines: press | drag DX DY | release | wait SECONDS | click METHOD | state");
                break;
        }
    }

    /// <summary>
    /// A direction as degrees right of +z and up from level: the drag that turns the straight-ahead
    /// camera onto it.
    /// </summary>
    public static (double right, double up) Aim(Vector3 direction) =>
        (Math.Atan2(direction.x, direction.z) * 180 / Math.PI,
         Math.Atan2(direction.y, Math.Sqrt(direction.x * direction.x + direction.z * direction.z)) * 180 / Math.PI);

    static void State()
    {
        Console.WriteLine($"time scale {Time.timeScale}, ammo {bulletcounter.ammoAmount}, enemies left {enemeymoniter.enemiesLeft}");
        if (Camera.main)
        {
            var (right, up) = Aim(Camera.main.transform.forward);
            Console.WriteLine(FormattableString.Invariant($"main camera: field of view {Camera.main.fieldOfView}, aim {right:0.00} right, {up:0.00} up"));
        }
        foreach (GameObject g in Engine.objects.Where(g => g.activeInHierarchy))
        {
            Console.WriteLine($"  {g.name} {g.transform.position} {g.GetComponent<Text>()?.text}{g.GetComponent<Image>()?.sprite.name}");
        }
    }
}
