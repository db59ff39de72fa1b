// The example's host part, doing the engine's work: it loads the scene, runs its first frame, then turns
// typed commands (one a line, from standard input or from a file named as the first argument) into
// taps, drags and key presses, and shows the scene.
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using UnityEngine;

public static class Program
{
    public static void Main(string[] args)
    {
        Scene.Load();
        var input = args.Length > 0 ? new StreamReader(args[0]) : Console.In;
        for (string line; (line = input.ReadLine()) != null;)
            if (line.Trim().Length > 0 && !Run(line.Trim())) break;
    }

    // Does one command, echoed first; false when it is quit.
    public static bool Run(string command)
    {
        Console.WriteLine("> " + command);
        string[] words = command.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        string rest = command.Substring(words[0].Length).Trim();
        switch (words[0])
        {
            case "tap":
                var button = GameObject.Find(rest);
                var trigger = button?.GetComponent<UIEventTrigger>();
                if (button?.GetComponent<BoxCollider>()?.enabled == true && trigger != null) trigger.OnClick();
                else Console.WriteLine("cannot tap " + rest);
                Engine.Step();
                break;
            case "drag":
                Drag(words);
                break;
            case "key":
                if (!Enum.TryParse(rest, true, out KeyCode key)) Console.WriteLine("unknown key " + rest);
                Engine.PressKey(key);
                Engine.Step();
                break;
            case "wait":
                Engine.Run(Number(rest));
                break;
            case "screen":
                Screen.SetResolution(int.Parse(words[1]), int.Parse(words[2]), false);
                Engine.Step();
                break;
            case "show":
                foreach (var path in rest.Length > 0 ? new[] { rest } : Scene.Roots)
                {
                    var shown = GameObject.Find(path);
                    if (shown == null) Console.WriteLine("cannot show " + path);
                    else Show(shown.transform, 0);
                }
                break;
            case "quit":
                return false;
            default:
                Console.WriteLine("unknown command " + words[0]);
                break;
        }
        return true;
    }

    // The press, one move that puts the tool's part on the target, SECONDS held still, the release.
    static void Drag(string[] words)
    {
        var tool = GameObject.Find(words[1]);
        var target = words.Length > 2 ? GameObject.Find(words[2]) : null;
        var movement = tool?.GetComponent<MovementOfTools>();
        if (tool?.GetComponent<BoxCollider>()?.enabled != true || movement == null || target == null)
        {
            Console.WriteLine("cannot drag " + words[1]);
            return;
        }
        movement.IncreaseTheLayerSortingOrder();
        movement.whenDraggingThisGameobject();
        var part = Enumerable.Range(0, tool.transform.childCount).Select(tool.transform.GetChild)
            .First(t => t.GetComponent<TheActualGameplayOnTools>() != null);
        tool.transform.localPosition = tool.transform.localPosition + (target.transform.position - part.position);
        Engine.Run(words.Length > 3 ? Number(words[3]) : 3);
        movement.ReleaseAndReposition();
    }

    static void Show(Transform t, int depth)
    {
        var obj = t.gameObject;
        var line = new StringBuilder(new string(' ', 2 * depth) + obj.name);
        if (!obj.activeSelf)
        {
            Console.WriteLine(line + " inactive");
            return;
        }
        line.Append($" pos={Vector(t.localPosition)} scale={Vector(t.localScale)} rot={Number(t.localRotation.eulerAngles.z)}");
        var sprite = obj.GetComponent<SpriteRenderer>();
        if (sprite?.sprite != null) line.Append($" sprite={sprite.sprite.name}:{Number(sprite.sprite.rect.width)}x{Number(sprite.sprite.rect.height)}");
        if (sprite != null) line.Append(" alpha=" + Number(sprite.color.a));
        var renderer = obj.GetComponent<Renderer>();
        if (renderer != null) line.Append(" order=" + renderer.sortingOrder + (renderer.sortingLayerName.Length > 0 ? " layer=" + renderer.sortingLayerName : ""));
        var collider = obj.GetComponent<BoxCollider>();
        if (collider != null) line.Append(" collider=" + (collider.enabled ? "on" : "off"));
        var audio = obj.GetComponent<AudioSource>();
        if (audio != null) line.Append($" audio={(audio.clip == null ? "none" : audio.clip.name)}:{(audio.isPlaying ? "playing" : "stopped")} vol={Number(audio.volume)}");
        var camera = obj.GetComponent<Camera>();
        if (camera != null) line.Append($" rect=({Number(camera.rect.x)}, {Number(camera.rect.y)}, {Number(camera.rect.width)}, {Number(camera.rect.height)}) size={Number(camera.orthographicSize)}");
        Console.WriteLine(line);
        for (int i = 0; i < t.childCount; i++) Show(t.GetChild(i), depth + 1);
    }

    static string Vector(Vector3 v) => $"({Number(v.x)}, {Number(v.y)}, {Number(v.z)})";

    // Invariant, at most 3 decimals, no trailing zeros, no negative zero.
    static string Number(double value)
    {
        double rounded = Math.Round(value, 3);
        return (rounded == 0 ? 0 : rounded).ToString("0.###", CultureInfo.InvariantCulture);
    }

    static float Number(string text) => float.Parse(text, CultureInfo.InvariantCulture);
}
