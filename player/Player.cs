// The start: does the Unity player's part. It registers the game's scenes, loads scene 0 and runs
// frames for the commands that it reads, one a line, until the input ends or the game quits.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Player
{
    /// <summary>Seconds a frame.</summary>
    public const float Frame = 1f / 30;

    /// <summary>Frames that a drag takes to move.</summary>
    const int DragFrames = 10;

    public static void Main()
    {
        Scenes.Register();
        SceneManager.LoadScene(0);
        Engine.Step(0);
        string line;
        while (!Engine.quit && (line = Console.ReadLine()) != null) Run(line);
    }

    /// <summary>wait SECONDS, click NAME, key NAME, tap X Y, drag X1 Y1 X2 Y2 (world units), show.</summary>
    public static void Run(string line)
    {
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0) return;
        string rest = line.Trim().Substring(words[0].Length).Trim();
        float[] n = words.Skip(1).Select(w => float.TryParse(w, NumberStyles.Float, CultureInfo.InvariantCulture, out float f) ? f : float.NaN).ToArray();
        bool numbers = !n.Any(float.IsNaN);
        if (words[0] == "wait" && n.Length == 1 && numbers)
            for (float t = 0; t < n[0] - Frame / 2 && !Engine.quit; t += Frame) Step(false);
        else if (words[0] == "click" && rest != "") Click(rest);
        else if (words[0] == "key" && Enum.TryParse(rest, true, out KeyCode key))
        {
            Engine.keys.Add(key);
            Step(false);
        }
        else if (words[0] == "tap" && n.Length == 2 && numbers)
        {
            Step(true, n[0], n[1]);
            Step(false);
        }
        else if (words[0] == "drag" && n.Length == 4 && numbers)
        {
            for (int i = 0; i <= DragFrames; i++)
                Step(true, n[0] + (n[2] - n[0]) * i / DragFrames, n[1] + (n[3] - n[1]) * i / DragFrames);
            Step(false);
        }
        else if (words[0] == "show" && rest == "") Show();
        else Console.WriteLine("Unknown command: " + line.Trim());
    }

    /// <summary>One frame, with mouse button 0 held at the world point given or released.</summary>
    static void Step(bool held, float x = 0, float y = 0)
    {
        if (held)
        {
            Vector3 screen = Camera.main.WorldToScreenPoint(new Vector3(x, y, 0));
            Engine.mousePosition = new Vector3(screen.x, screen.y, 0);
        }
        Engine.mouseHeld = held;
        Engine.Step(Frame);
    }

    /// <summary>Clicks an active, interactable button of that name, then runs a frame.</summary>
    static void Click(string name)
    {
        Button button = UnityEngine.Object.FindObjectsOfType<Button>().FirstOrDefault(b => b.name == name && b.enabled);
        if (button == null) Console.WriteLine("No active button " + name);
        else if (!button.interactable) Console.WriteLine("Button " + name + " is not interactable");
        else
        {
            button.onClick.Invoke();
            Step(false);
        }
    }

    /// <summary>Each active object of the scene with its position, scale, text, sprite and colour.</summary>
    static void Show()
    {
        Console.WriteLine("Scene " + SceneManager.GetActiveScene().name);
        foreach (GameObject o in UnityEngine.Object.FindObjectsOfType<GameObject>())
        {
            string line = o.name;
            SpriteRenderer sprite = o.GetComponent<SpriteRenderer>();
            Image image = o.GetComponent<Image>();
            Text text = o.GetComponent<Text>();
            Camera camera = o.GetComponent<Camera>();
            if (sprite != null || camera != null) line += " at " + o.transform.position;
            if (sprite != null && o.transform.localScale.x != 1) line += " scale " + o.transform.localScale.x.ToString("0.00", CultureInfo.InvariantCulture);
            if (camera != null) line += " size " + camera.orthographicSize.ToString("0.00", CultureInfo.InvariantCulture);
            if (text != null) line += " \"" + text.text + "\"";
            if (image != null && image.fillAmount < 1) line += " filled " + image.fillAmount.ToString("0.00", CultureInfo.InvariantCulture);
            if (image != null && !image.enabled) line += " hidden";
            Color? color = sprite != null ? sprite.color : image != null ? image.color : text != null ? text.color : (Color?)null;
            if (color != null && color != Color.white) line += " colour " + color;
            Sprite shown = sprite != null ? sprite.sprite : image != null ? image.sprite : null;
            if (shown != null && shown.name != o.name.Replace("(Clone)", "")) line += " sprite " + shown.name;
            if (o.GetComponent<Button>() is Button b && !b.interactable) line += " not interactable";
            if (o.GetComponent<Animator>() is Animator a && a.state != null) line += " playing " + a.state;
            if (AudioListener.volume > 0)
                foreach (AudioSource audio in o.GetComponentsInChildren<AudioSource>().Where(s => s.gameObject == o && s.isPlaying && s.enabled))
                    line += " sound " + audio.clip;
            Console.WriteLine(line);
        }
    }
}
