// Stand-in for the Unity player: starts a scene, runs the frames, takes typed keys and clicks from standard
// input and prints what is on screen. Commands, one a line:
//   hold KEY... [N]   the keys (KeyCode names) held for N frames (1), then one frame with them released
//   wait N            N frames, no key held
//   click NAME        the Button of the object NAME is clicked, then one frame
//   show [TEXT]       what is on screen: each live object (whose name holds TEXT)
//   quit              PlayerPrefs are saved and the player ends (so does the end of input, or Application.Quit())
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Program
{
    public static int Main(string[] args)
    {
        Console.OutputEncoding = Encoding.UTF8;
        Start(args.Length > 0 ? args[0] : Scenes.First);
        string line;
        while (!Engine.QuitRequested && (line = Console.ReadLine()) != null)
        {
            try
            {
                if (!Command(line)) break;
            }
            catch (Exception e) when (e is ArgumentException || e is FormatException || e is NullReferenceException || e is IndexOutOfRangeException)
            {
                Console.WriteLine("? " + line + " (" + e.Message + ")");
            }
        }
        PlayerPrefs.Save();
        return 0;
    }

    public static void Start(string scene)
    {
        Scenes.Setup();
        Engine.Start(scene);
        Frame();
    }

    /// <summary>Carries out one command line; false for quit.</summary>
    public static bool Command(string line)
    {
        string[] words = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0) return true;
        switch (words[0])
        {
            case "hold":
                List<string> names = words.Skip(1).ToList();
                int frames = names.Count > 1 && int.TryParse(names[^1], out int n) ? n : 1;
                if (names.Count > 1 && int.TryParse(names[^1], out _)) names.RemoveAt(names.Count - 1);
                KeyCode[] keys = names.Select(k => Enum.Parse<KeyCode>(k, true)).ToArray();
                for (int i = 0; i < frames && !Engine.QuitRequested; i++) Frame(keys);
                Run(1);
                return true;
            case "wait":
                Run(int.Parse(words[1]));
                return true;
            case "click":
                GameObject target = GameObject.Find(string.Join(" ", words.Skip(1)));
                if (!target) throw new ArgumentException("no object " + string.Join(" ", words.Skip(1)));
                target.GetComponent<Button>().onClick.Invoke();
                Run(1);
                return true;
            case "show":
                Show(string.Join(" ", words.Skip(1)));
                return true;
            case "quit":
                return false;
            default:
                throw new ArgumentException("unknown command");
        }
    }

    static void Run(int frames)
    {
        for (int i = 0; i < frames && !Engine.QuitRequested; i++) Frame();
    }

    // One frame; a scene loaded at its end gets a frame more, as Unity starts a scene before it is seen.
    static void Frame(params KeyCode[] keys)
    {
        Scenes.Loaded = false;
        Engine.RunFrame(keys);
        if (Scenes.Loaded && !Engine.QuitRequested) Frame();
    }

    static void Show(string text)
    {
        Console.WriteLine($"scene {SceneManager.GetActiveScene().name} frame {Time.frameCount} timeScale {Time.timeScale} fullScreen {Screen.fullScreen}");
        foreach (GameObject go in Engine.SceneObjects.Where(g => g.name.Contains(text)))
        {
            StringBuilder sb = new StringBuilder($"  {go.name} {go.transform.position} x{go.transform.localScale.x:0.##}");
            foreach (Component c in go.m_Components)
            {
                switch (c)
                {
                    case RectTransform rt: sb.Append($" anchored {rt.anchoredPosition3D}"); break;
                    case SpriteRenderer sr:
                        sb.Append($" sprite {sr.sprite?.name ?? "-"} {sr.color}");
                        if (sr.drawMode == SpriteDrawMode.Sliced) sb.Append($" size {sr.size}");
                        break;
                    case Text t: sb.Append($" text \"{t.text}\" {t.color}"); break;
                    case Image im: sb.Append($" image {im.sprite?.name ?? "-"} {im.color}"); break;
                    case Button b: sb.Append($" button {b.colors.normalColor}"); break;
                    case Animator a:
                        AnimatorStateInfo s = a.GetCurrentAnimatorStateInfo(0);
                        sb.Append($" anim {s.m_Name ?? "-"} {s.normalizedTime:0.##}");
                        break;
                    case Camera cam: sb.Append($" camera {cam.orthographicSize:0.##}"); break;
                }
            }
            Console.WriteLine(sb);
        }
    }
}
