// What the tests share: a fresh engine and the player's scenes for each test, the player's own
// commands for input, and the steps of a customer at the check-in counter.
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

// The engine stand-in is global state: tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class Play : IDisposable
{
    readonly StringWriter output = new StringWriter();
    readonly TextWriter console = Console.Out;

    protected Play()
    {
        Engine.Reset();
        Scenes.Register();
        TsAdsManager.FirstTimeFlag = false;
        LoadingScene.showVideoAd = false;
        Console.SetOut(output);
    }

    public void Dispose() => Console.SetOut(console);

    /// <summary>What the game printed since the test began.</summary>
    protected string Output => output.ToString();

    protected static string Scene => SceneManager.GetActiveScene().name;

    protected static void Run(params string[] commands)
    {
        foreach (string command in commands) Player.Run(command);
    }

    /// <summary>Loads the scene at the end of one frame; its scripts start on the next.</summary>
    protected static void Load(string scene)
    {
        SceneManager.LoadScene(scene);
        Engine.Step(Player.Frame);
    }

    protected static GameObject Find(string name) => GameObject.Find(name);

    protected static string Text(string name) => Find(name).GetComponent<Text>().text;

    protected static GameObject Clone(string prefix) =>
        UnityEngine.Object.FindObjectsOfType<GameObject>().LastOrDefault(o => o.name.StartsWith(prefix) && o.name.EndsWith("(Clone)"));

    protected static void Level(int customers, int level, int seconds)
    {
        SelectionScene.numberOfCharacterApears = customers;
        SelectionScene.selectedLevelNumber = level;
        SelectionScene.selectedTimeForThisLevel = seconds;
    }

    /// <summary>The arrival scene of a level, on its start page.</summary>
    protected static void Arrival(int customers, int level, int seconds)
    {
        Level(customers, level, seconds);
        Load("3.ArrivalScene");
        Run("wait 0.2");
    }

    /// <summary>The counter with one seated guest, character 0 (a boy), come to the desk.</summary>
    protected static void Counter()
    {
        Level(1, 1, 300);
        ArrivalScene.arrayOfCharacterNumberUsed.Clear();
        ArrivalScene.arrayOfCharacterNumberUsed.Add(0);
        ArrivalScene.arrayOfCharacterLocationUsed.Clear();
        ArrivalScene.arrayOfCharacterLocationUsed.Add(1);
        Load("4.GamePlayScene");
        GamePlay.instance.GameStates = GameState.Playing;
        Run("wait 3.5");
    }

    protected static void Drag(Vector3 from, Vector3 to) =>
        Run(FormattableString.Invariant($"drag {from.x} {from.y} {to.x} {to.y}"));

    /// <summary>Clicks the on-screen keys of the text, then Enter.</summary>
    protected static void Type(string text)
    {
        foreach (char c in text) Run("click " + (c == ' ' ? "Space" : char.ToUpper(c).ToString()));
        Run("click Enter");
    }

    /// <summary>Drags what lies on the table, the ID card or the printed ticket, to the computer.</summary>
    protected static void TableToComputer() => Run("drag 10.3 -1.7 7.3 -2");

    protected static void TypeIdCard()
    {
        TableToComputer();
        Type(Text("IDName"));
        Type(Text("IDAccount"));
    }

    /// <summary>The bag's tool to the bin, then the customer's walk back and the ticket's printing.</summary>
    protected static void Scan()
    {
        Run("wait 7");
        Drag(Clone("Bag0").transform.Find("Tool").position, Find("DustBin").transform.position);
        Run("wait 12");
    }

    protected static readonly string[] TicketFields = { "TicketNumber", "TicketName", "TicketLocation", "TicketValue", "TicketFare" };

    /// <summary>Returns the fare.</summary>
    protected static int TypeTicket()
    {
        TableToComputer();
        int fare = int.Parse(Text("TicketFare"));
        foreach (string field in TicketFields) Type(Text(field));
        Run("wait 1.2");
        return fare;
    }

    /// <summary>The notes on the pile, in the order that a tap picks them.</summary>
    protected static GameObject[] Pile() => UnityEngine.Object.FindObjectsOfType<SpriteRenderer>()
        .Where(r => r.name.EndsWith("Note") && r.GetComponent<BoxCollider2D>() == null && r.transform.localScale.x == 1)
        .Select(r => r.gameObject).ToArray();

    /// <summary>Each note from the pile to the slot of its name, then the stamp.</summary>
    protected static void Pay()
    {
        foreach (GameObject note in Pile()) Drag(note.transform.position, Find(note.name).transform.position);
        Run("wait 5.5");
    }
}
