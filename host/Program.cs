// The start: registers the scenes, loads the title and runs frames of 1/30 s of game time,
// driven by typed commands: tap OBJECT METHOD [ARG], wait SECONDS, screen, quit.
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Program
{
    public const float Step = 1 / 30f;

    public static void Main(string[] args)
    {
        Start();
        string line;
        while (!Engine.quit && (line = Console.ReadLine()) != null) Command(line);
    }

    public static void Start()
    {
        Scenes.Register();
        SceneManager.LoadScene("title");
        Engine.Step(Step);
        Engine.Step(Step);
    }

    public static void Command(string line)
    {
        string[] words = line.Split(' ', 4, StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0) return;
        if (words[0] == "tap" && words.Length > 2) Tap(words[1], words[2], words.Length > 3 ? words[3] : null);
        else if (words[0] == "wait" && words.Length > 1) Engine.Run(float.Parse(words[1], CultureInfo.InvariantCulture), Step);
        else if (words[0] == "screen") Console.Write(Screen());
        else if (words[0] == "quit") Application.Quit();
        else Console.WriteLine("commands: tap OBJECT METHOD [ARG], wait SECONDS, screen, quit");
    }

    // Each active Text as "object: text", in scene order; a text coloured clear is hidden.
    public static string Screen() => string.Concat(Engine.Objects().Where(o => o.activeInHierarchy)
        .SelectMany(o => o.GetComponents<Text>().Where(t => t.color.a > 0).Select(t => o.name + ": " + t.text + "\n")));

    // What a button's On Click does: its onClick listeners, then SetActive on the object, else
    // METHOD on a script of the object or of its nearest parent that has one. Only an object
    // active in the hierarchy can be tapped, except to show it.
    public static void Tap(string name, string method, string arg = null)
    {
        GameObject go = Engine.Find(name, false) ?? Engine.Find(name, true);
        if (go == null) { Console.WriteLine("no object " + name); return; }
        Button button = go.GetComponent<Button>();
        if ((!go.activeInHierarchy && method != "SetActive") || (button != null && !button.interactable)) { Console.WriteLine(name + " can't be tapped now"); return; }
        button?.onClick.Invoke();
        object value = arg == null ? null : int.TryParse(arg, out int i) ? i : bool.TryParse(arg, out bool b) ? b : (object)arg;
        if (method == "SetActive") { go.SetActive(value is bool on && on); return; }
        for (Transform t = go.transform; t != null; t = t.parent)
            foreach (var c in t.gameObject.GetComponents<MonoBehaviour>())
            {
                MethodInfo m = c.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public);
                if (m == null) continue;
                try { m.Invoke(c, m.GetParameters().Length == 1 ? new[] { value } : null); }
                catch (TargetInvocationException e) { Debug.LogError(e.InnerException); }
                return;
            }
        Console.WriteLine(name + " has no " + method);
    }
}
