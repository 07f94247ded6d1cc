// The start: does the Unity player's part. It builds scene 0 (Scene.Build), runs the player loop in
// real time, and turns typed lines into a player's touches and keys, applied between frames.
//   example [service URL] [data folder]
using System;
using System.Collections.Concurrent;
using System.Linq;
using System.Threading;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Program
{
    /// <summary>
    /// Lines typed on the console, added by the reader thread and taken by the player loop between
    /// frames; CompleteAdding marks the end of input so that IsCompleted turns true once the last
    /// line is taken.
    /// </summary>
    static readonly BlockingCollection<string> lines = new BlockingCollection<string>();

    public static void Main(string[] args)
    {
        // With no arguments the service URL and the data folder fall back to these defaults; a
        // single argument sets only the URL.
        Server.ServiceURL = args.Length > 0 ? args[0] : "http://127.0.0.1:5080/Service.asmx";
        Host.SetDataPath(args.Length > 1 ? args[1] : "data");
        Host.RegisterScene(0, Scene.Build);
        // Console.ReadLine blocks, so reading runs on its own thread while frames go on; being a
        // background thread, it does not keep the process alive after Main returns.
        new Thread(() =>
        {
            string line;
            while ((line = Console.ReadLine()) != null)
            {
                lines.Add(line);
            }
            lines.CompleteAdding();
        }) { IsBackground = true }.Start();
        SceneManager.LoadScene(0);
        float waitUntil = 0f;
        Host.RunRealTime(() =>
        {
            // All waiting lines run in the same frame until one is a wait: after "wait 2" the
            // condition fails for two seconds of Time.time, so the lines typed after it stay
            // queued and run later, in order.
            while (Time.time >= waitUntil && lines.TryTake(out string line))
            {
                // Only the first space splits: "type Username Bob Smith" gives the command "type"
                // and the rest "Username Bob Smith", which the type case splits again into the
                // field "Username" and the text "Bob Smith".
                string[] words = line.Trim().Split(' ', 2);
                string rest = words.Length > 1 ? words[1] : string.Empty;
                switch (words[0])
                {
                    case "press":
                        Press(rest);
                        break;
                    case "type":
                        string[] field = rest.Split(' ', 2);
                        Text input = Find<Text>(field[0]).FirstOrDefault();
                        if (input == null)
                        {
                            Console.WriteLine("no field " + field[0]);
                        }
                        else
                        {
                            input.text = field.Length > 1 ? field[1] : string.Empty;
                        }
                        break;
                    case "click":
                        Click(rest);
                        break;
                    case "key":
                        // Any argument gives Escape, so "key escape" and "key x" act the same.
                        Host.HoldKey(KeyCode.Escape);
                        break;
                    case "wait":
                        waitUntil = Time.time + float.Parse(rest);
                        break;
                    case "show":
                        Show();
                        break;
                    case "quit":
                        // Ends the run the same way as the closing return does once input is over
                        // and no wait is left.
                        return false;
                    case "":
                        break;
                    default:
                        Console.WriteLine("commands: press NAME, type NAME TEXT, click NAME, click X Y, key escape, wait SECONDS, show, quit");
                        break;
                }
            }
            // Keeps going while a wait is pending or more input may come; lines still queued
            // behind a wait at end of input keep the loop alive through the wait and are taken
            // after it.
            return Time.time < waitUntil || !lines.IsCompleted;
        });
    }

    /// <summary>
    /// Matches the exact object name among the scene objects, inactive ones included, and keeps
    /// only those carrying a T.
    /// </summary>
    static System.Collections.Generic.IEnumerable<T> Find<T>(string name) where T : Component
    {
        return Host.SceneObjects.Where(o => o.name == name).Select(o => o.GetComponent<T>()).Where(c => c != null);
    }

    static void Press(string name)
    {
        Button[] buttons = Find<Button>(name).ToArray();
        // Several buttons may share a name (each tutorial window has its own "Next"), so the first
        // one that is both shown and interactable is pressed.
        Button button = buttons.FirstOrDefault(b => b.gameObject.activeInHierarchy && b.interactable);
        if (button != null)
        {
            button.onClick.Invoke();
        }
        else if (buttons.Length == 0)
        {
            Console.WriteLine("no button " + name);
        }
        else
        {
            // A button that exists but cannot be pressed is reported as "not shown" when every
            // button with that name is inactive, and as "not interactable" otherwise.
            Console.WriteLine("cannot press " + name + ": " + (buttons.Any(b => b.gameObject.activeInHierarchy) ? "not interactable" : "not shown"));
        }
    }

    static void Click(string target)
    {
        string[] xy = target.Split(' ');
        // Two numbers are screen pixels from the bottom left: "click 540 960" touches the centre
        // of the 1080 by 1920 screen, while anything else is looked up as an active object name.
        if (xy.Length == 2 && float.TryParse(xy[0], out float x) && float.TryParse(xy[1], out float y))
        {
            Host.Touch(new Vector3(x, y, 0f));
            return;
        }
        GameObject item = Host.SceneObjects.FirstOrDefault(o => o.name == target && o.activeInHierarchy);
        if (item == null)
        {
            Console.WriteLine("nothing named " + target);
            return;
        }
        // The object's world position goes through the main camera, and the resulting pixel point
        // is touched, as a finger on the object would be.
        Host.Touch(Camera.main.WorldToScreenPoint(item.transform.position));
    }

    static void Show()
    {
        // Only the windows that Scene registered are listed, and only those active in the
        // hierarchy.
        Console.WriteLine("windows: " + string.Join(", ", Scene.Windows.Where(w => w != null && w.activeInHierarchy).Select(w => w.name)));
        foreach (GameObject o in Host.SceneObjects.Where(o => o.activeInHierarchy))
        {
            Text text = o.GetComponent<Text>();
            // A button's own Text is not printed as a label, because the button is printed in
            // brackets below instead.
            if (text != null && o.GetComponent<Button>() == null)
            {
                Console.WriteLine("  " + o.name + ": " + text.text.Replace("\n", " "));
            }
            Button button = o.GetComponent<Button>();
            if (button != null)
            {
                Console.WriteLine("  [" + o.name + "]" + (button.interactable ? string.Empty : " (disabled)"));
            }
        }
        // Coffre sits on the tagged child of each item prefab, so the child's name is listed, for
        // example "TNT" and not "TNT item".
        Console.WriteLine("items: " + string.Join(", ", Host.SceneObjects.Where(o => o.activeInHierarchy && o.GetComponent<Coffre>() != null).Select(o => o.name)));
    }
}
