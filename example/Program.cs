// Plays the engine's part for Move or MoveSlide: builds the scene, then runs a gesture script
// from standard input, one command a line, and prints the carousel's state after each line.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

if (args.Length == 0 || (args[0] != "Move" && args[0] != "MoveSlide"))
{
    Console.Error.WriteLine("usage: dotnet run --project example -- Move|MoveSlide [android] < gestures.txt");
    return 1;
}
Scene scene = new Scene(args[0], args.Contains("android"));
string line;
while ((line = Console.ReadLine()) != null)
{
    if (line.Trim().Length == 0)
    {
        continue;
    }
    try
    {
        Console.WriteLine(scene.Run(line));
    }
    catch (Exception e) when (e is FormatException || e is ArgumentException || e is IndexOutOfRangeException)
    {
        Console.Error.WriteLine("not a command: " + line);
    }
    if (scene.quit)
    {
        break;
    }
}
return 0;

/// <summary>
/// The scene that Unity would load: a strip with the carousel script, its three stops, three
/// markers and the marker hui2 on the first, and a UITexture showing the first of three blank
/// backgrounds.
/// </summary>
public class Scene
{
    public readonly GameObject strip = new GameObject();
    public readonly dynamic script;
    private readonly Texture[] textureBg = { new Texture(), new Texture(), new Texture() };
    private readonly GameObject[] huis = { At(-0.2f), At(0f), At(0.2f) };
    private readonly GameObject hui2 = At(-0.2f);
    private readonly UITexture uiTexture = new GameObject().AddComponent<UITexture>();
    public bool quit;
    private Vector2 finger;

    public Scene(string name, bool android)
    {
        Time.deltaTime = 1f / 60;
        Screen.width = 1080;
        Application.platform = android ? RuntimePlatform.Android : RuntimePlatform.LinuxPlayer;
        Application.quitting += () => quit = true;
        script = name == "Move" ? strip.AddComponent<Move>() : strip.AddComponent<MoveSlide>();
        script.posV = new[] { At(0f).transform, At(-0.9880527f).transform, At(-1.99669f).transform };
        script.textureBg = textureBg;
        script.uiTexture = uiTexture;
        script.huis = huis;
        script.hui2 = hui2;
        uiTexture.mainTexture = textureBg[0];
        strip.SendMessage("Start");
    }

    private static GameObject At(float x)
    {
        GameObject o = new GameObject();
        o.transform.position = new Vector3(x, 0f, 0f);
        return o;
    }

    /// <summary>Runs one command of a gesture script and returns the state after it, or "quit".</summary>
    public string Run(string command)
    {
        string[] w = command.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        switch (w[0])
        {
            case "down":
                finger = new Vector2(float.Parse(w[1], CultureInfo.InvariantCulture), 0f);
                Frame(TouchPhase.Began, 0f);
                break;
            case "drag":
                float dx = float.Parse(w[1], CultureInfo.InvariantCulture);
                int frames = w.Length > 2 ? int.Parse(w[2]) : 1;
                for (int i = 0; i < frames; i++)
                {
                    finger.x += dx;
                    Frame(TouchPhase.Moved, dx);
                }
                break;
            case "up":
                Frame(TouchPhase.Ended, 0f);
                break;
            case "wait":
                for (int i = int.Parse(w[1]); i > 0; i--)
                {
                    Frame(new Touch[0]);
                }
                break;
            case "key":
                Frame(new Touch[0], Enum.Parse<KeyCode>(w[1]));
                break;
            default:
                throw new ArgumentException(command);
        }
        if (quit)
        {
            return "quit";
        }
        return string.Create(CultureInfo.InvariantCulture,
            $"x={strip.transform.position.x} stop={(int)script.nowPos} background={Array.IndexOf(textureBg, uiTexture.mainTexture)} marker={hui2.transform.position.x}");
    }

    private void Frame(TouchPhase phase, float dx)
    {
        Frame(new[] { new Touch { phase = phase, position = finger, deltaPosition = new Vector2(dx, 0f) } });
    }

    private void Frame(Touch[] touches, params KeyCode[] keys)
    {
        Input.touches = touches;
        Input.keysDown = keys;
        strip.SendMessage("Update");
    }
}
