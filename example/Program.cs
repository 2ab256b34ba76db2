// The host's part of Unity: builds the levels as their scenes would, then turns each typed line into frames.
using System;
using System.Globalization;
using UnityEngine;

public static class Program
{
    public static void Main()
    {
        Start();
        string line;
        while ((line = Console.ReadLine()) != null && Command(line)) { }
    }

    /// <summary>
    /// Loads level 0, the menu scene; level 1 is the game scene.
    /// </summary>
    public static void Start() => PlayerLoop.Start(MenuScene, GameScene);

    static void MenuScene()
    {
        var menu = (Menu)new GameObject("Menu").AddComponent(typeof(Menu));
        menu.MenuAudio = new GameObject("MenuAudio");
        new GameObject("Share").AddComponent(typeof(Share));
    }

    static void GameScene()
    {
        var spawner = (EnemyInstantiate)new GameObject("EnemyInstantiate").AddComponent(typeof(EnemyInstantiate));
        spawner.enemy1 = Prefab("enemy1");
        spawner.enemy2 = Prefab("enemy2");
        spawner.enemy3 = Prefab("enemy3");
        spawner.enemy4 = Prefab("enemy4");
        spawner.enemy5 = Prefab("enemy5");
    }

    /// <summary>
    /// A prefab is an asset, not an object of the level.
    /// </summary>
    static GameObject Prefab(string name)
    {
        var prefab = new GameObject(name);
        GameObject.scene.Remove(prefab);
        return prefab;
    }

    /// <summary>
    /// Runs the frames of one line: look, click X Y, key Escape, wait S or destroy NAME. False once the game has quit.
    /// </summary>
    public static bool Command(string line)
    {
        var words = line.Split(' ');
        switch (words[0])
        {
            case "look":
                return PlayerLoop.Frame(look: true);
            case "click":
                return PlayerLoop.Frame(tapX: float.Parse(words[1], CultureInfo.InvariantCulture), tapY: float.Parse(words[2], CultureInfo.InvariantCulture));
            case "key":
                return PlayerLoop.Frame(key: Enum.Parse<KeyCode>(words[1]));
            case "wait":
                for (var i = 0; i < Math.Round(double.Parse(words[1], CultureInfo.InvariantCulture) * 10); i++)
                    if (!PlayerLoop.Frame()) return false;
                return true;
            case "destroy":
                GameObject.Destroy(GameObject.Find(words[1]));
                return PlayerLoop.Frame();
        }
        return true;
    }
}
