// The start: does the engine's part in a console, building each level, reading keys and playing frames.
using System;
using TMPro;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.SceneManagement;

/// <summary>
/// Runs the game as a text loop in which each input line gives the keys to hold and, after an
/// optional star, how many 0.1-second frames to step with them. Build creates a level's objects,
/// and it runs again whenever a step changes the active scene. After each line the player's
/// position and size and the title's alpha are printed. The loop stops when input ends or when a
/// scene whose name starts with "end" becomes active.
/// </summary>
public static class Play
{
    static Transform player;
    static TMP_Text title;

    static void Build(string scene)
    {
        var body = new GameObject { tag = "Player" };
        body.AddComponent<Collider>();
        player = body.AddComponent<Player_ultimate>().transform;
        var port = new GameObject { tag = scene + "_port" };
        port.transform.position = new(0, 0, 30);
        port.AddComponent<Collider>().isTrigger = true;
        var guard = new GameObject();
        guard.transform.position = new(5, 0, 10);
        guard.AddComponent<NavMeshAgent>();
        guard.AddComponent<BOT>();
        var text = new GameObject();
        title = text.AddComponent<TMP_Text>();
        text.AddComponent<text_fade>().fade = title;
    }

    public static void Main()
    {
        SceneManager.LoadScene("1");
        Build("1");
        for (string line, scene = "1"; !scene.StartsWith("end") && (line = Console.ReadLine()) != null;)
        {
            var star = line.LastIndexOf('*');
            // For "w*10" the star is at index 1, so the keys are "w" and ten frames run. A line
            // with no star, such as "c", holds its whole text for one frame. "*6" holds no keys
            // for six frames.
            Input.keys = star < 0 ? line : line[..star];
            for (var frames = star < 0 ? 1 : int.Parse(line[(star + 1)..]); frames > 0; frames--)
            {
                Engine.Step(0.1f);
                if (SceneManager.GetActiveScene().name != scene)
                {
                    Build(scene = SceneManager.GetActiveScene().name);
                }
            }
            Console.WriteLine(FormattableString.Invariant(
                $"scene {scene}: player at {player.position.x:0.0}, {player.position.z:0.0}, size {player.localScale.x}; title alpha {title.color.a:0.0}"));
        }
    }
}
