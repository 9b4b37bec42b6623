using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

/// <summary>
/// Does the host's part that Unity would: the game's four scenes with their Inspector fields, the
/// frame loop in real time, typed lines as button clicks, and the screen printed as text.
/// </summary>
public static class Host
{
    public static void Main()
    {
        Register();
        SceneManager.LoadScene(0);

        var lines = new ConcurrentQueue<string>();
        bool ended = false;
        new Thread(() =>
        {
            string line;
            while ((line = Console.ReadLine()) != null)
            {
                lines.Enqueue(line);
            }
            ended = true;
        }) { IsBackground = true }.Start();

        string shown = null;
        while (true)
        {
            bool done = ended;
            if (lines.TryDequeue(out string line))
            {
                string answer = Click(line);
                if (answer != null)
                {
                    Console.WriteLine(answer);
                }
            }
            else if (done)
            {
                break;
            }
            SceneManager.RunFrame();
            string screen = Screen();
            if (screen != shown)
            {
                Console.Write(shown = screen);
            }
            Thread.Sleep(16);
        }
    }

    /// <summary>
    /// The build list: 0 home, 1 planet choice, 2 item choice, 3 battle.
    /// </summary>
    public static void Register()
    {
        SceneManager.scenesInBuild = new List<Action> { Home, PlanetChoice, ItemChoice, Battle };
    }

    /// <summary>
    /// Calls the UI_Button_Actions method that a line names on the active scene; returns the answer
    /// to a line that no button calls, or null.
    /// </summary>
    public static string Click(string line)
    {
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        MethodInfo method = words.Length == 0 ? null : typeof(UI_Button_Actions).GetMethod(words[0], BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly);
        if (method == null)
        {
            return "No button calls \"" + line + "\"";
        }
        object[] args = new object[0];
        if (method.GetParameters().Length == 1)
        {
            if (words.Length < 2 || !int.TryParse(words[1], out int index))
            {
                return words[0] + " takes a scene index";
            }
            args = new object[] { index };
        }
        SceneManager.objects.Select(o => o.GetComponent<UI_Button_Actions>()).First(b => b != null).Call(words[0], args);
        return null;
    }

    /// <summary>
    /// The active scene's index, then each active object with the sprite or text it shows, and the
    /// players' x.
    /// </summary>
    public static string Screen()
    {
        var screen = new StringBuilder("scene " + SceneManager.GetActiveScene().buildIndex + "\n");
        foreach (GameObject o in SceneManager.objects.Where(o => o.activeSelf))
        {
            string shown = o.GetComponent<SpriteRenderer>()?.sprite?.name ?? o.GetComponent<Text>()?.text.Replace("\n", " / ");
            if (o.GetComponent<Player>() != null)
            {
                shown = "x " + o.transform.position.x.ToString("0.0");
            }
            if (shown != null)
            {
                screen.Append("  " + o.name + ": " + shown + "\n");
            }
        }
        return screen.ToString();
    }

    static void Home()
    {
        new GameObject("Buttons").AddComponent<UI_Button_Actions>();
    }

    static void PlanetChoice()
    {
        Home();
        var planet = new GameObject("Planet");
        planet.AddComponent<SpriteRenderer>();
        Placeholders(planet.AddComponent<PlanetManager>()).planetDescription = new GameObject("Description").AddComponent<Text>();
    }

    static void ItemChoice()
    {
        Home();
        for (int i = 1; i <= 2; i++)
        {
            Placeholders(Shown("Item" + i).AddComponent<ItemManager>()).itemManagerIndex = i;
        }
    }

    static void Battle()
    {
        Home();
        var logic = new GameObject("GameLogic").AddComponent<GameLogic>();
        logic.countdownText = new GameObject("Countdown");
        logic.countdownText.AddComponent<Text>();
        logic.countdownText.SetActive(false);
        logic.explosion = Shown("Explosion");
        logic.explosion.GetComponent<SpriteRenderer>().sprite = new Sprite("explosion");
        logic.explosion.AddComponent<DelayedDestroy>();
        logic.explosion.SetActive(false);
        for (int i = 0; i < 2; i++)
        {
            string name = "Player" + (i + 1);
            var player = new GameObject(name).AddComponent<Player>();
            player.player = i;
            player.transform.position = new Vector3(i == 0 ? -4 : 4, 0);
            player.planetChild = Shown(name + "Planet");
            player.itemChild1 = Shown(name + "Item1");
            player.itemChild2 = Shown(name + "Item2");
        }
    }

    static GameObject Shown(string name)
    {
        var o = new GameObject(name);
        o.AddComponent<SpriteRenderer>();
        return o;
    }

    /// <summary>
    /// Sets each public Sprite field to a blank placeholder named after the field, as the Inspector would.
    /// </summary>
    static T Placeholders<T>(T manager)
    {
        foreach (FieldInfo field in typeof(T).GetFields().Where(f => f.FieldType == typeof(Sprite)))
        {
            field.SetValue(manager, new Sprite(field.Name));
        }
        return manager;
    }
}
