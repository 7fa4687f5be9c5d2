// The start: it does the editor's part, then runs a frame a line typed.
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Object = UnityEngine.Object;

public static class Program
{
    /// <summary>
    /// Each new GameObject adds itself to the static scene list, so calling this twice without
    /// clearing that list leaves two players, two cameras and two sets of coins.
    /// </summary>
    public static Player Scene()
    {
        At(0).AddComponent<Camera>();
        At(0).AddComponent<Text>();
        var o = At(0);
        o.AddComponent<Rigidbody>();
        o.AddComponent<AudioSource>();
        var player = o.AddComponent<Player>();
        Set(player, "leftBound", At(-4));
        Set(player, "rightBound", At(4));
        Set(player, "done", new AudioClip());
        At(2).AddComponent<Coin>();
        At(-2).AddComponent<Coin>();
        At(3).AddComponent<NoMovementZone>();
        At(-6).AddComponent<MovementZone>();
        return player;
    }

    static GameObject At(float x) => new GameObject { transform = { position = new Vector3(x, 0) } };

    /// <summary>
    /// Writes a non-public instance field of Player by name; a name with no such field makes
    /// GetField return null, so SetValue throws.
    /// </summary>
    static void Set(Player player, string field, object value) =>
        typeof(Player).GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(player, value);

    public static void Main()
    {
        var player = Scene();
        for (string line; (line = Console.ReadLine()) != null;)
        {
            // Each typed word must name a KeyCode exactly, so "D Space" holds D and Space for one
            // 0.125 s frame and an unknown word throws; runs of spaces give empty parts, which are
            // dropped.
            Engine.Frame(0.125f, line.Split().Where(key => key != "").Select(Enum.Parse<KeyCode>).ToArray());
            var p = player.transform.position;
            Console.WriteLine($"player {p.x:0.0} {p.y:0.0}  camera {Object.FindObjectOfType<Camera>().transform.position.x:0.0}  score {Object.FindObjectOfType<Text>().text}");
        }
    }
}
