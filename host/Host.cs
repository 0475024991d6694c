// The start, Unity's part of it: loads MainMenu, then reads typed lines (a click or contact, a key,
// a wait), each followed by 0.1 s frames, and prints the shown top-level objects after each.
using System;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;

public static class Host
{
    const float FrameTime = 0.1f;

    static void Main()
    {
        Scenes.Register();
        Engine.Load(0);
        Do("");
        string line;
        while (!Engine.quit && (line = Console.ReadLine()) != null)
            Do(line);
    }

    /// <summary>
    /// OBJECT METHOD [ARG], OBJECT SetActive true|false, wait SECONDS, or a key; then its frames.
    /// </summary>
    public static void Do(string line)
    {
        string[] words = line.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
        int frames = 1;
        try
        {
            if (words.Length == 1)
                Engine.Press((KeyCode)Enum.Parse(typeof(KeyCode), words[0]));
            else if (words.Length > 1 && words[0] == "wait")
                frames = (int)Math.Round(float.Parse(words[1], CultureInfo.InvariantCulture) / FrameTime);
            else if (words.Length > 1)
                Send(words);
        }
        catch (Exception e)
        {
            Report(e);
        }
        try
        {
            for (int i = 0; i < frames && !Engine.quit; i++)
                Engine.Frame(FrameTime);
        }
        catch (Exception e)
        {
            Report(e);
        }
        List<string> shown = new List<string>();
        foreach (GameObject go in Engine.objects)
        {
            if (go.transform.parent == null && go.activeSelf)
                shown.Add(go.name);
        }
        Console.WriteLine("shown: " + string.Join(", ", shown));
    }

    static void Report(Exception e)
    {
        Console.WriteLine((e.InnerException ?? e).Message);
    }

    static void Send(string[] words)
    {
        GameObject target = Named(words[0]);
        if (words[1] == "SetActive")
        {
            target.SetActive(bool.Parse(words[2]));
            return;
        }
        object arg = null;
        int number;
        float real;
        if (words.Length > 2 && int.TryParse(words[2], out number))
            arg = number;
        else if (words.Length > 2 && float.TryParse(words[2], NumberStyles.Float, CultureInfo.InvariantCulture, out real))
            arg = real;
        else if (words.Length > 2)
            arg = Named(words[2]).GetComponent<Collider>();
        target.SendMessage(words[1], arg, SendMessageOptions.RequireReceiver);
    }

    /// <summary>
    /// The scene's object of that name, shown or hidden.
    /// </summary>
    public static GameObject Named(string name)
    {
        GameObject found = Engine.objects.Find(delegate(GameObject go) { return go.name == name; });
        if (found == null)
            throw new ArgumentException("No object named " + name);
        return found;
    }
}
