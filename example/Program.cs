// The program's start: loads build index 0 and runs one frame per line of stdin (see README.md).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Runs the game from typed lines: each line is one frame whose tokens are its input, or a number N
/// for N frames without input; after each line, the status line (and what `show` asks for).
/// </summary>
public class Runner
{
    public Runner(string playerPrefsPath)
    {
        Engine.Reset();
        PlayerPrefs.Open(playerPrefsPath);
        Scenes.Register();
        SceneManager.LoadScene(0);
        Engine.Step();
    }

    public bool Quit => Application.quitRequested;

    public string Run(string line)
    {
        var tokens = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        bool show = false;
        if (tokens.Length == 1 && int.TryParse(tokens[0], out int frames))
        {
            Input.Set(new KeyCode[0], false);
            for (int i = 0; i < frames && !Quit; i++) Engine.Step();
        }
        else
        {
            var keys = new List<KeyCode>();
            var buttons = new List<string>();
            bool click = false;
            foreach (var token in tokens)
            {
                if (token == "click") click = true;
                else if (token == "show") show = true;
                else if (token.StartsWith("button=")) buttons.Add(token.Substring(7));
                else if (token.StartsWith("mouse="))
                {
                    var xy = token.Substring(6).Split(',');
                    Input.mousePosition = new Vector3(Number(xy[0]), Number(xy[1]), 0);
                }
                else if (Enum.TryParse(token, out KeyCode key)) keys.Add(key);
                else Console.Error.WriteLine("unknown input: " + token);
            }
            Input.Set(keys, click);
            foreach (var name in buttons)
            {
                var button = Find<Button>(name);
                if (button == null) Console.Error.WriteLine("no active button " + name);
                else button.onClick.Invoke();
            }
            Engine.Step();
        }
        return Status(show);
    }

    static float Number(string text) => float.Parse(text, CultureInfo.InvariantCulture);

    static string F(float f) => f.ToString("F2", CultureInfo.InvariantCulture);

    static string F(Vector3 v) => F(v.x) + "," + F(v.y) + "," + F(v.z);

    static T Find<T>(string name) where T : Component
    {
        foreach (var go in Engine.Objects)
            if (go.name == name && go.activeInHierarchy && go.GetComponent<T>() != null) return go.GetComponent<T>();
        return null;
    }

    string Status(bool show)
    {
        var player = GameObject.Find("Player");
        var text = new StringBuilder("frame=" + Engine.frameCount + " scene=" + SceneManager.GetActiveScene().name
            + " player=" + (player == null ? "none" : F(player.transform.position)));
        foreach (var go in Engine.Objects)
        {
            if (!go.activeInHierarchy) continue;
            if (go.GetComponent<Text>() != null) text.Append(" " + go.name + "=\"" + go.GetComponent<Text>().text + "\"");
            if (go.GetComponent<Image>() != null) text.Append(" " + go.name + "=" + F(go.GetComponent<Image>().fillAmount));
            if (go.GetComponent<Button>() != null) text.Append(" [" + go.name + "]");
        }
        if (!show) return text.ToString();
        foreach (var go in Engine.Objects)
        {
            var sprite = go.GetComponent<SpriteRenderer>();
            var animator = go.GetComponent<Animator>();
            if (!go.activeInHierarchy || (sprite == null && animator == null)) continue;
            var t = go.transform;
            text.Append("\n  " + go.name + " pos=" + F(t.position) + " scale=" + F(t.localScale)
                + " rotz=" + F(2 * Mathf.Atan2(t.rotation.z, t.rotation.w) * Mathf.Rad2Deg));
            if (sprite != null)
            {
                Color32 c = sprite.color;
                text.Append(" color=" + c.r + "," + c.g + "," + c.b + "," + c.a + " material=" + (sprite.sharedMaterial == null ? "none" : sprite.sharedMaterial.name));
            }
            if (animator != null)
                foreach (var flag in animator.parameters) text.Append(" " + flag.Key + "=" + flag.Value);
        }
        return text.ToString();
    }

    public static void Main()
    {
        var runner = new Runner("playerprefs.txt");
        string line;
        while (!runner.Quit && (line = Console.ReadLine()) != null) Console.WriteLine(runner.Run(line));
    }
}
