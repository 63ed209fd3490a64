using System;
using System.IO;
using System.Linq;
using UnityEngine;

/// <summary>
/// The start: plays the scene's part by laying out a level with the game's own components, then
/// plays the frames typed on standard input.
/// </summary>
public static class Level
{
    static ChangeScene menu;

    public static void Main()
    {
        Play(Console.In, Console.Out);
    }

    // Lays out the level in an empty scene and returns the player.
    public static GameObject Layout()
    {
        Engine.Reset();
        GameObject bullet = Engine.Prefab("Bullet");
        bullet.AddComponent<Collider>();
        bullet.AddComponent<BulletScript>().bloop = Engine.Prefab("Light").AddComponent<Light>();

        GameObject player = new GameObject("Player");
        player.AddComponent<Collider>();
        player.AddComponent<PlayerMovement>();
        player.AddComponent<CollisionScript>();
        player.AddComponent<PlayerStats>();
        FireBullet fire = player.AddComponent<FireBullet>();
        fire.BulletPrefab = bullet;
        fire.SoundPrefab = Engine.Prefab("Sound");

        GameObject camera = new GameObject("Camera");
        camera.AddComponent<Camera>();
        camera.AddComponent<CameraFollow>().Player = player;

        Place("Wall", "Untagged", 3, 0);
        Place("TutorialGoal", "TutorialGoal", 0, 3);
        Place("NormalGoal", "NormalGoal", 0, -3);
        Place("Goal", "Goal", -3, 0);
        Place("Trap", "Trap", 3, 3);
        menu = new GameObject("Title").AddComponent<ChangeScene>();
        return player;
    }

    static void Place(string name, string tag, float x, float y)
    {
        GameObject thing = new GameObject(name) { tag = tag };
        thing.transform.position = new Vector3(x, y, 0);
        thing.AddComponent<Collider>();
    }

    // Each line is one frame, or N frames when it starts with N, with the keys it names held.
    public static void Play(TextReader input, TextWriter output)
    {
        PlayerStats stats = Layout().GetComponent<PlayerStats>();
        string line;
        while (!Engine.QuitAsked && (line = input.ReadLine()) != null)
        {
            string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            int frames = words.Length > 0 && int.TryParse(words[0], out int n) ? n : 1;
            KeyCode[] keys = words.Where(w => Enum.IsDefined(typeof(KeyCode), w))
                .Select(Enum.Parse<KeyCode>).ToArray();
            if (words.Contains("start"))
            {
                menu.StartGame();
            }
            if (words.Contains("title"))
            {
                menu.ReturnToTitle();
            }
            if (words.Contains("quit"))
            {
                menu.QuitGame();
            }
            for (int i = 0; i < frames; i++)
            {
                Engine.Frame(keys);
            }
            output.WriteLine(string.Join("  ", Engine.Scene.Select(g => g.name + " " + g.transform.position)));
            output.WriteLine("HP " + stats.HP + "  score " + stats.score + "  scene " + (Engine.SceneAsked ?? "-"));
        }
    }
}
