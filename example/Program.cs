// The start: does the host's part for the game's first screen (the demo terms) on the engine stand-in.
// Usage: dotnet run --project example -- CODE
using System;
using UnityEngine;
using UnityEngine.UI;

static class Program
{
    static int Main(string[] args)
    {
        // Without an argument the code is the empty string, and that empty code is still typed in
        // and accepted below.
        string code = args.Length > 0 ? args[0] : "";
        new GameObject("EventSystem").AddComponent<UnityEngine.EventSystems.EventSystem>();
        var text = new GameObject("text"); text.AddComponent<Text>();
        var toggle = new GameObject("toggle"); toggle.AddComponent<Toggle>();
        // The label starts with this text, so the line printed at the end shows whether the screen
        // changed it.
        var wic = new GameObject("wic"); wic.AddComponent<Text>().text = "WATERMARK ID CODE (WIC):";
        var off = new GameObject("OFF");
        new GameObject("InputField");
        new GameObject("doneControlCanvasBtn");

        var screen = new GameObject("demoCanvas");
        // demoTerms is added while its object is inactive so that, as in Unity, its Awake and
        // OnEnable wait until the fields below have been assigned and the object is switched on.
        screen.SetActive(false);
        var terms = screen.AddComponent<demoTerms>();
        terms.text = text; terms.toggle = toggle; terms.wic = wic; terms.OFF = off;
        screen.SetActive(true);
        Host.Step(2);

        text.GetComponent<Text>().text = code;
        toggle.GetComponent<Toggle>().isOn = true;
        terms.acceptDemo();
        Host.Run(1f);

        Console.WriteLine(wic.GetComponent<Text>().text);
        string scene = UnityEngine.SceneManagement.SceneManager.GetActiveScene().name;
        // An empty active scene name, meaning no scene was loaded, is printed as (none).
        Console.WriteLine("next scene: " + (scene == "" ? "(none)" : scene));
        foreach (var e in Host.Exceptions) Console.Error.WriteLine(e);
        // The exit code is 0 only when the host recorded no exceptions; any recorded ones have
        // just been written to stderr.
        return Host.Exceptions.Count == 0 ? 0 : 1;
    }
}
