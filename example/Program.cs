// Plays the Unity editor's part: builds the objects as the scenes would, runs frames and feeds them
// input read from standard input, one command a line (see README.md).
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;

public static class Program
{
    static GameObject menu;

    public static void Main()
    {
        Build();
        // A zero-second frame runs every Start and the first Update without advancing Time.time.
        Engine.Frame(0);
        for (string line; (line = Console.ReadLine()) != null;)
            Command(line);
    }

    public static void Build()
    {
        // Parsing and printing use the invariant culture, so "0.5" parses and positions print with
        // a dot on any locale. Tests compare these lines as text.
        CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
        new GameObject("Main Camera") { tag = "MainCamera" }.AddComponent<Camera>();
        new GameObject("Analytics").AddComponent<GoogleAnalytics>();
        menu = new GameObject("Menu");
        menu.AddComponent<menuScriptJava>();
        menu.AddComponent<FacebookSharing>();
        menu.AddComponent<TestPauseScript>();
        MainManuScript main = menu.AddComponent<MainManuScript>();
        // Each public GameObject field declared on MainManuScript gets a new object named after
        // the field, as the scene's links would. Tests look these up by name, e.g. "QuitPanal".
        foreach (FieldInfo field in typeof(MainManuScript).GetFields().Where(f => f.DeclaringType == typeof(MainManuScript) && f.FieldType == typeof(GameObject)))
            field.SetValue(main, new GameObject(field.Name));
        // Both panels start hidden. A test expects Loading to become active only after "call
        // play".
        main.QuitPanal.SetActive(false);
        main.Loading.SetActive(false);
        new GameObject("LeftCorner").AddComponent<bord>().type = 1;
        new GameObject("RightCorner").AddComponent<bord>().type = 2;
        GameObject player = new GameObject("Player");
        player.AddComponent<FPSController>();
        player.AddComponent<FPSInputController>();
        GameObject blast = new GameObject("Blast");
        ParticleEmitter emitter = blast.AddComponent<ParticleEmitter>();
        emitter.minEmission = emitter.maxEmission = 20;
        rampDownParticle ramp = blast.AddComponent<rampDownParticle>();
        ramp.delayTime = ramp.delayPlusTime = 1;
        blast.AddComponent<destroyThisTimed>();
        GameObject controls = new GameObject("Controls");
        controls.AddComponent<J_EasyButtonTemplate>();
        controls.AddComponent<J_EasyJoystickTemplate>();
        controls.AddComponent<J_EasyTouchTemplate>();
    }

    public static void Command(string line)
    {
        string[] w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        float F(int i) => float.Parse(w[i]);
        // A blank line gives null, which matches no case, so it still runs one frame.
        switch (w.FirstOrDefault())
        {
            case "screen": Screen.width = int.Parse(w[1]); Screen.height = int.Parse(w[2]); break;
            case "click": Input.click = new Vector2(F(1), F(2)); break;
            case "key": Input.key = Enum.Parse<KeyCode>(w[1]); break;
            case "button": Input.button = w[1]; break;
            case "touch":
                // The move delta is read only when all six words are given, as in "touch Moved 150
                // 100 50 0". Otherwise it stays zero.
                Input.touches = new[] { new Touch { phase = Enum.Parse<TouchPhase>(w[1]), position = new Vector2(F(2), F(3)),
                    deltaPosition = w.Length > 5 ? new Vector2(F(4), F(5)) : default } };
                break;
            case "call": menu.SendMessage(w[1]); break;
            case "wait":
                // "wait 1.5" runs 150 frames of 10 ms. It returns so that no extra frame follows.
                for (int i = (int)Math.Round(F(1) * 100); i > 0; i--)
                    Engine.Frame(0.01f);
                return;
            case "show":
                foreach (GameObject o in Engine.objects)
                {
                    ParticleEmitter e = o.GetComponent<ParticleEmitter>();
                    Console.WriteLine($"{o.name} {o.activeSelf} {o.transform.position} {o.transform.eulerAngles}"
                        + (e ? $" emit={e.emit} min={e.minEmission:0.##} max={e.maxEmission:0.##}" : ""));
                }
                return;
        }
        // All other commands, unknown ones included, get one 10 ms frame so the input is seen
        // before Frame clears it.
        Engine.Frame(0.01f);
    }
}
