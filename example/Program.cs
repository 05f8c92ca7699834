// The example: plays the engine's player. Loads saved preferences and scene 0, then runs one player
// command a line from standard input (see README.md) until the input ends or the game quits.
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
    const string PrefsFile = "PlayerPrefs.txt";

    static void Main()
    {
        CultureInfo.DefaultThreadCurrentCulture = CultureInfo.InvariantCulture;
        Scenes.Setup();
        Host.LoadPrefs(PrefsFile);
        Host.Load(0);
        string line;
        while (!Host.QuitRequested && (line = Console.ReadLine()) != null)
        {
            if (line.Trim().Length == 0 || line.TrimStart().StartsWith("#")) continue;
            Console.WriteLine("> " + line.Trim());
            Command(line);
        }
        Host.SavePrefs(PrefsFile);
    }

    static float Number(string word) => float.Parse(word, CultureInfo.InvariantCulture);

    /// <summary>Runs one player command, such as "tap btn_level 3" or "wait 5".</summary>
    public static void Command(string line)
    {
        string[] w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        switch (w[0])
        {
            case "tap":
                Tap(w[1], w.Length > 2 ? w[2] : null);
                Host.Frame();
                break;
            case "key": Host.Key(Enum.Parse<KeyCode>(w[1])); break;
            case "tilt": Host.Tilt(Number(w[1])); break;
            case "drag": Host.Drag(Number(w[1]), Number(w[2])); break;
            case "slide":
                GameObject.Find(w[1]).GetComponent<Slider>().value = Number(w[2]);
                Scenes.SliderHandlers[w[1]]();
                break;
            case "wait": Host.Run(Number(w[1])); break;
            case "show": Show(GameObject.Find("Canvas").transform, 0); break;
            default: Console.WriteLine("unknown command " + w[0]); break;
        }
    }

    /// <summary>Runs the public method of the first active behaviour that has it, as a button does in a frame.</summary>
    static void Tap(string method, string argument)
    {
        foreach (MonoBehaviour b in Host.Behaviours)
        {
            MethodInfo m = b.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly);
            if (m == null) continue;
            object[] args = m.GetParameters().Select(p => Convert.ChangeType(argument, p.ParameterType, CultureInfo.InvariantCulture)).ToArray();
            m.Invoke(b, args);
            return;
        }
        Console.WriteLine("no active button runs " + method);
    }

    static void Show(Transform t, int depth)
    {
        if (!t.gameObject.activeSelf) return;
        string line = new string(' ', depth * 2) + t.name;
        if (t.GetComponent<Text>() is Text text) line += ": " + text.text;
        if (t.GetComponent<Slider>() is Slider slider) line += " = " + slider.value.ToString("0.##", CultureInfo.InvariantCulture);
        if (t.GetComponent<Button>() is Button button && !button.interactable) line += " (off)";
        Console.WriteLine(line);
        for (int i = 0; i < t.childCount; i++) Show(t.GetChild(i), depth + 1);
    }
}
