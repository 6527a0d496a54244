// The start: it does the engine's part for the game's scripts on the Unity stand-in. It loads Logo,
// then runs frames at 60 a second while it reads one command a line (see README.md).
using System;
using System.Globalization;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;

public static class Program
{
    /// <summary>
    /// Runs until input ends or a script calls Application.Quit, which sets Engine.quit; each input
    /// line prints exactly one reply line.
    /// </summary>
    static void Main()
    {
        Begin("Logo");
        string line;
        while (!Engine.quit && (line = Console.ReadLine()) != null)
        {
            Console.WriteLine(Command(line));
        }
    }

    /// <summary>
    /// Reset clears Engine.scenes, so Register must come after it. LoadScene only queues the name,
    /// and the Frame call builds the scene at its end, so that scene's scripts first Start on the
    /// next frame.
    /// </summary>
    public static void Begin(string scene)
    {
        Engine.Reset();
        Scenes.Register();
        SceneManager.LoadScene(scene);
        Engine.Frame();
    }

    // Runs one command; returns the status line, or one line saying why nothing was done.
    public static string Command(string line)
    {
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0) return Status();
        float[] numbers = new float[words.Length - 1];
        // The key argument is a name, not a number, so it is not parsed and numbers keeps its
        // zeros.
        for (int i = 1; i < words.Length && words[0] != "key"; i++)
        {
            // Invariant culture reads 0.5 the same on every machine, and one unreadable word stops
            // the command before any frame runs.
            if (!float.TryParse(words[i], NumberStyles.Float, CultureInfo.InvariantCulture, out numbers[i - 1])) return "cannot read the number " + words[i];
        }
        GameObject ball = GameObject.FindGameObjectWithTag("Ball");
        switch (words[0])
        {
            // A case whose when test fails falls to default. With numbers that gives "unknown
            // command"; without them the word is tried as a button, so "wait" with no number looks
            // for a method named wait.
            case "wait" when numbers.Length == 1:
                Run(numbers[0]);
                break;
            case "tap" when numbers.Length == 0 || numbers.Length == 2:
                // Without coordinates the tap lands at the screen centre, (540, 960) on the 1080
                // by 1920 screen.
                Input.mousePosition = numbers.Length == 2 ? new Vector3(numbers[0], numbers[1], 0) : new Vector3(Screen.width / 2f, Screen.height / 2f, 0);
                Input.mouseDown = true;
                // Frame clears mouseDown and key at its end, so a press is seen for exactly this
                // one frame.
                Engine.Frame();
                break;
            case "key":
                // Enum.TryParse also accepts digits such as 7, and IsDefined then turns away
                // values that have no named key.
                if (words.Length != 2 || !Enum.TryParse(words[1], out KeyCode key) || !Enum.IsDefined(key)) return "unknown key";
                Input.key = key;
                Engine.Frame();
                break;
            case "land" when numbers.Length < 2:
                // A ball that still has a DistanceJoint2D counts as hanging on a dot, not flying.
                if (ball == null || ball.GetComponent<DistanceJoint2D>() != null) return "no ball in flight";
                // "land" alone aims at the next dot, "land 2" at the one after it and "land 0" at
                // the current one; a fraction is cut, so 1.9 gives 1.
                int ahead = numbers.Length == 1 ? (int)numbers[0] : 1;
                Circle dot = ball.GetComponent<Ball>().currentCircle;
                for (int i = 0; i < ahead && dot != null; i++) dot = dot.nextCircle?.GetComponent<Circle>();
                // A negative count skips the walk above, so it is caught here; a chain that ends
                // early leaves dot null.
                if (ahead < 0 || dot == null) return "no such dot";
                Land(ball, dot);
                break;
            case "fly" when numbers.Length == 2:
                if (ball == null) return "no ball in this scene";
                // Moves the ball by an offset, with no physics in between.
                ball.transform.position = ball.transform.position + new Vector3(numbers[0], numbers[1], 0);
                Engine.Frame();
                break;
            default:
                if (numbers.Length > 0 || !Click(words[0])) return "unknown command: " + line;
                break;
        }
        return Status();
    }

    static void Run(float seconds)
    {
        // The frame count is the seconds divided by the 1/60 second step, rounded: 0.5 gives 30
        // frames, and a value under half a frame gives none.
        for (int i = (int)Math.Round(seconds / Time.deltaTime); i > 0 && !Engine.quit; i--) Engine.Frame();
    }

    // What the physics would do: the ball flies for half a second, then reaches the lower left edge
    // of the dot and collides with it.
    static void Land(GameObject ball, Circle dot)
    {
        Run(0.5f);
        // A dot of scale 10 gives radius 5 and an edge 3 left of and 4 below its centre. Since 0.6
        // and 0.8 make a unit vector, that point lies on the circle.
        float radius = dot.transform.localScale.x / 2;
        Vector3 edge = dot.transform.position + new Vector3(-0.6f * radius, -0.8f * radius, 0);
        // Doubling the gap gives the speed that covers it in half a second; the gap is measured
        // before the ball is moved.
        ball.GetComponent<Rigidbody2D>().velocity = (Vector2)(edge - ball.transform.position) * 2;
        ball.transform.position = edge;
        // SendMessage calls OnCollisionEnter2D on each script of the ball that has it.
        ball.SendMessage("OnCollisionEnter2D", new Collision2D { gameObject = dot.gameObject });
    }

    // A UI button click: the public method of that name on the scene's scripts that have it.
    static bool Click(string methodName)
    {
        bool found = false;
        // A copy, because an invoked method may make GameObjects, which adds to Engine.objects and
        // would make a foreach over the live list throw.
        foreach (GameObject obj in Engine.objects.ToArray())
        {
            foreach (MonoBehaviour behaviour in obj.GetComponents<MonoBehaviour>())
            {
                // DeclaredOnly and Type.EmptyTypes limit matches to parameterless methods declared
                // on the script's own class, and every script that has one is called, not only the
                // first.
                MethodInfo method = behaviour.GetType().GetMethod(methodName, BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly, Type.EmptyTypes);
                method?.Invoke(behaviour, null);
                found |= method != null;
            }
        }
        return found;
    }

    static string Status()
    {
        string status = "[" + SceneManager.GetActiveScene().name + "]";
        GameObject ball = GameObject.FindGameObjectWithTag("Ball");
        // The Logo and Menu builders make no ball, so in those scenes the line is only the
        // bracketed name, such as [Menu].
        if (ball == null) return status;
        // The score texts are reached through the ball's own SceneControl reference, which
        // BuildMain sets.
        SceneControl sceneControl = ball.GetComponent<Ball>().sceneControl;
        return status + " score " + sceneControl.scoreText.text + " (" + sceneControl.addScore.text + ") | high score " + sceneControl.highScore.text
            + " | dots " + GameObject.FindGameObjectsWithTag("Circle").Length
            + " | ball " + Point(ball.transform.position) + " | camera " + Point(Camera.main.transform.position);
    }

    /// <summary>
    /// The format "0.#" keeps at most one decimal, so the starting ball shows as (0, -15) and 12.34
    /// shows as 12.3.
    /// </summary>
    static string Point(Vector3 point) => string.Format(CultureInfo.InvariantCulture, "({0:0.#}, {1:0.#})", point.x, point.y);
}
