// Console host: plays the engine's part for the game's scripts, which Unity would play. It starts on
// the main menu, reads one command a line from standard input and runs one frame after each. No game
// rules live here.
using System;
using System.Globalization;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Host
{
    const string Usage = "usage: click NAME | drag X | release | collide NAME | trigger NAME | wait S | show | quit";

    public static void Main()
    {
        Scenes.Start();
        string line;
        while ((line = Console.ReadLine()) != null && line.Trim() != "quit")
        {
            if (!Run(line))
                Console.WriteLine(Usage);
        }
    }

    /// <summary>Carries out one command, then runs one frame; false when the line is no command.</summary>
    public static bool Run(string line)
    {
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        string command = words.Length > 0 ? words[0] : "";
        string argument = words.Length > 1 ? words[1] : null;
        float number = 0;
        if (words.Length != (command == "release" || command == "show" ? 1 : 2))
            return false;
        if ((command == "drag" || command == "wait") && !float.TryParse(argument, NumberStyles.Float, CultureInfo.InvariantCulture, out number))
            return false;
        switch (command)
        {
            case "click":
                // A button or an event: the public method of that name on the behaviour that has it.
                if (!Deliver(argument, BindingFlags.Public | BindingFlags.DeclaredOnly, true))
                    Console.WriteLine("nothing here handles " + argument);
                break;
            case "drag":
                Input.mousePosition = new Vector3(number, 0, 0);
                Deliver("OnMouseDrag", BindingFlags.NonPublic | BindingFlags.Public, false);
                break;
            case "release":
                Deliver("OnMouseUp", BindingFlags.NonPublic | BindingFlags.Public, false);
                break;
            case "collide":
            case "trigger":
                Collider2D collider = GameObject.Find(argument)?.GetComponent<Collider2D>();
                if (collider == null)
                    Console.WriteLine("no collider named " + argument);
                else if (command == "collide")
                    Deliver("OnCollisionEnter2D", BindingFlags.NonPublic | BindingFlags.Public, false, new Collision2D { gameObject = collider.gameObject });
                else
                    Deliver("OnTriggerEnter2D", BindingFlags.NonPublic | BindingFlags.Public, false, collider);
                break;
            case "wait":
                Engine.Run(number);
                break;
            case "show":
                Show();
                break;
            default:
                return false;
        }
        Engine.Frame();
        return true;
    }

    /// <summary>Calls the method on the behaviours of active objects that have it, or on the first alone.</summary>
    static bool Deliver(string method, BindingFlags visibility, bool firstOnly, params object[] args)
    {
        bool delivered = false;
        foreach (GameObject owner in Engine.Objects)
        {
            foreach (MonoBehaviour behaviour in owner.GetComponents<MonoBehaviour>())
            {
                MethodInfo handler = behaviour.GetType().GetMethod(method, visibility | BindingFlags.Instance);
                if (!owner.activeSelf || handler == null || handler.GetParameters().Length != args.Length)
                    continue;
                handler.Invoke(behaviour, BindingFlags.DoNotWrapExceptions, null, args, null);
                delivered = true;
                if (firstOnly)
                    return true;
            }
        }
        return delivered;
    }

    static void Show()
    {
        Console.WriteLine("scene " + SceneManager.GetActiveScene().name + ", volume " + AudioListener.volume);
        foreach (GameObject shown in Engine.Objects)
        {
            Transform place = shown.transform;
            string line = string.Format(CultureInfo.InvariantCulture, "{0} {1} x={2} y={3} rotation={4}", shown.name,
                shown.activeSelf ? "on" : "off", place.localPosition.x, place.localPosition.y, place.localEulerAngles.z);
            Text text = shown.GetComponent<Text>();
            Sprite sprite = shown.GetComponent<Image>()?.sprite ?? shown.GetComponent<SpriteRenderer>()?.sprite;
            if (text != null)
                line += " text=\"" + text.text + "\"";
            if (sprite != null)
                line += " sprite=" + sprite.name;
            Console.WriteLine(line);
        }
    }
}
