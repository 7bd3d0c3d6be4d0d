using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// The host: starts the build at a scene, runs a frame (or N) for each input line and prints what the
/// screen shows after it.
/// </summary>
public static class Program
{
    public static void Main(string[] args)
    {
        Launch(args.Length > 0 ? int.Parse(args[0]) : 0);
        string line;
        while (!PlayerLoop.quit && (line = Console.ReadLine()) != null)
            Console.WriteLine(Line(line));
    }

    public static void Launch(int scene)
    {
        CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
        Scenes.Register();
        PlayerLoop.Launch(scene);
    }

    /// <summary>
    /// Key names held (`W LeftShift`, blank for none) with `xN` to hold them N frames; `mouse DX DY`;
    /// `click NAME`; `slider NAME VALUE`; `dropdown NAME VALUE`; `type NAME TEXT`; `cheats` ticks the
    /// player's cheats box, as the inspector does.
    /// </summary>
    public static string Line(string line)
    {
        var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        var keys = new List<KeyCode>();
        var mouse = Vector2.zero;
        int frames = 1;
        string name = words.Length > 1 ? words[1] : "";
        var target = GameObject.Find(name);
        switch (words.FirstOrDefault())
        {
            case "mouse":
                mouse = new Vector2(float.Parse(words[1]), float.Parse(words[2]));
                break;
            case "click":
                if (target?.GetComponent<Button>() == null) return "no button " + name;
                target.GetComponent<Button>().onClick.Invoke();
                break;
            case "slider":
                if (target?.GetComponent<Slider>() == null) return "no slider " + name;
                target.GetComponent<Slider>().value = float.Parse(words[2]);
                break;
            case "dropdown":
                if (target?.GetComponent<TMP_Dropdown>() == null) return "no dropdown " + name;
                target.GetComponent<TMP_Dropdown>().value = int.Parse(words[2]);
                break;
            case "type":
                if (target?.GetComponent<TMP_InputField>() == null) return "no field " + name;
                foreach (char ch in line.Substring(line.IndexOf(name) + name.Length).TrimStart())
                    target.GetComponent<TMP_InputField>().Append(ch);
                break;
            case "cheats":
                if (!Scenes.player) return "no player";
                Scenes.player.cheats = true;
                break;
            default:
                foreach (var w in words)
                {
                    if (w.StartsWith("x") && int.TryParse(w.Substring(1), out frames)) continue;
                    if (!Enum.TryParse(w, out KeyCode k)) return "no key " + w;
                    keys.Add(k);
                }
                break;
        }
        for (int i = 0; i < frames && !PlayerLoop.quit; i++)
        {
            Input.Set(keys, i == 0 ? mouse : Vector2.zero);
            PlayerLoop.Frame();
        }
        return Screen();
    }

    /// <summary>Scene, state, player, camera, HUD, active panels, playing sounds, sliders, texts and cursor.</summary>
    public static string Screen()
    {
        var parts = new List<string> { "scene " + SceneManager.loadedIndex };
        if (Scenes.stats) parts.Add(Scenes.stats.gameState.ToString());
        if (Scenes.player)
            parts.Add("player " + (Scenes.player.gameObject.activeInHierarchy ? Scenes.player.transform.position.ToString() : "hidden"));
        if (GameObject.Find("Camera") is GameObject cam)
        {
            var look = cam.transform.eulerAngles;
            parts.Add($"camera {cam.transform.position} pitch {(look.x > 180 ? look.x - 360 : look.x):0} yaw {look.y:0}");
        }
        if (Scenes.hud.Count > 0)
            parts.Add(Scenes.hud[0].text.gameObject.activeInHierarchy
                ? "HUD " + string.Join(", ", Scenes.hud.Select(h => (h.label + " " + h.text.text).Trim()))
                : "HUD hidden");
        parts.Add("panels: " + string.Join(" ", Scenes.panels.Where(p => p.activeInHierarchy).Select(p => p.name)));
        parts.Add("sounds: " + string.Join(" ", PlayerLoop.Objects().Where(o => o.GetComponent<AudioSource>()?.isPlaying == true).Select(o => o.name)));
        parts.AddRange(Scenes.sliders.Select(s => $"{s.gameObject.name} {s.value:0.00}"));
        if (Scenes.sampleText) parts.Add("text \"" + Scenes.sampleText.text.Replace("\n", "\\n") + "\"");
        parts.AddRange(Scenes.fields.Select(f => $"{f.gameObject.name} \"{f.text}\""));
        parts.Add($"listener {AudioListener.volume:0.00}, cursor {(Cursor.visible ? "visible" : "hidden")} {Cursor.lockState}");
        if (PlayerLoop.quit) parts.Add("quit");
        return string.Join(" | ", parts);
    }
}
