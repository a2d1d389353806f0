// The start: does the Unity player's part. It opens "Title", runs the frames, takes typed keys
// and clicks from standard input, one command a line, and prints the screen as plain text.
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
Scenes.Register();
SceneManager.LoadScene("Title", LoadSceneMode.Single);
Engine.Step();
Show();
string line;
while ((line = Console.ReadLine()) != null)
{
    string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
    float seconds = 0;
    bool timed = words.Length == 2 && float.TryParse(words[1], out seconds);
    if (timed && words[0] == "wait")
    {
        Engine.Run(seconds);
    }
    else if (timed && (words[0] == "left" || words[0] == "right"))
    {
        KeyCode key = words[0] == "left" ? KeyCode.LeftArrow : KeyCode.RightArrow;
        Input.held.Add(key);
        Engine.Run(seconds);
        Input.held.Remove(key);
    }
    else if (words.Length == 2 && words[0] == "click")
    {
        if (!Click(words[1]))
        {
            Console.WriteLine(words[1] + " is no active button: it can't be pressed");
            continue;
        }
    }
    else
    {
        Console.WriteLine("unread: " + line + " (wait S, left S, right S, click NAME)");
        continue;
    }
    Show();
}

// Presses a button as a Unity button does, by calling OnClick on its object, then runs a frame.
static bool Click(string name)
{
    GameObject button = GameObject.Find(name);
    Component handler = button?.components.FirstOrDefault(c => c.GetType().GetMethod("OnClick") != null);
    if (handler == null)
    {
        return false;
    }
    handler.GetType().GetMethod("OnClick").Invoke(handler, BindingFlags.DoNotWrapExceptions, null, null, null);
    Engine.Step();
    return true;
}

// The whole renderer: the time, each active object with its position and z angle, and the text of
// each enabled Text on it.
static void Show()
{
    Console.WriteLine($"-- time {Engine.frame * Time.deltaTime:0.00}");
    foreach (GameObject obj in Engine.scene.Where(o => o.activeSelf))
    {
        Vector3 p = obj.transform.position;
        string shown = $"{obj.name} ({p.x:0.00}, {p.y:0.00}) z {obj.transform.localEulerAngles.z:0.0}";
        foreach (Text text in obj.components.OfType<Text>().Where(t => t.enabled))
        {
            shown += " \"" + text.text.Replace("\n", " ") + "\"";
        }
        Console.WriteLine(shown);
    }
}
