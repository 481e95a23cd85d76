// The host's part, which the Unity engine plays in a real build: builds the scene that the scripts
// look up by name, with blank placeholders for the art, and runs frames from typed lines.
// Each line: FRAMES, then what is held in them: KeyCode names, click:X,Y (Fire1 at that screen
// point) or touch:X,Y (a finger there). --iphone plays as an iPhone; --no-exhibition lets Esc quit.
using System;
using System.Globalization;

public static class Play
{
    /// <summary>
    /// The three scripts are kept as static fields so Report and the tests can read their
    /// transforms once LoadScene has set them.
    /// </summary>
    public static Ball ball;
    public static PaddleA paddleA;
    public static PaddleB paddleB;

    public static void Main(string[] args)
    {
        // Flags count wherever they stand; exhibition play is on unless --no-exhibition is given.
        LoadScene(Array.IndexOf(args, "--iphone") >= 0, Array.IndexOf(args, "--no-exhibition") < 0);
        string line;
        // quitRequested is checked before each read, so no line is taken after Application.Quit.
        while (!UnityEngine.Application.quitRequested && (line = Console.ReadLine()) != null)
        {
            RunLine(line);
            Console.WriteLine(Report());
        }
    }

    public static void LoadScene(bool iphone, bool exhibitionVersion)
    {
        // Load empties the scene and the frame count first, so the objects made below form the
        // whole scene and the next frame sends Start.
        UnityEngine.PlayerLoop.Load();
        UnityEngine.Application.platform = iphone ? UnityEngine.RuntimePlatform.IPhonePlayer : UnityEngine.RuntimePlatform.LinuxPlayer;
        UnityEngine.Screen.width = 1024;
        UnityEngine.Screen.height = 768;
        // Height 768 over orthographicSize 20 gives 19.2 pixels per world unit, with world (0,0)
        // at pixel (512,384).
        UnityEngine.Camera camera = Box("Main Camera", 0, 0, 1, 1).AddComponent<UnityEngine.Camera>();
        camera.orthographicSize = 20;
        camera.transform.position = new UnityEngine.Vector3(0, 0, -10);

        UnityEngine.GameObject ballObject = Box("ball", 0, 0, 1, 1);
        ballObject.AddComponent<UnityEngine.Collider>();
        ballObject.AddComponent<UnityEngine.Renderer>();
        ball = ballObject.AddComponent<Ball>();
        ball.exhibitionVersion = exhibitionVersion;
        // Paddles are 1 by 3 at x ±17.5; the walls' inner edges lie at y ±18, and the edge boxes
        // cover x -20 to -19 and 19 to 20.
        paddleA = Trigger("paddleA", 17.5f, 0, 1, 3).AddComponent<PaddleA>();
        paddleB = Trigger("paddleB", -17.5f, 0, 1, 3).AddComponent<PaddleB>();
        Trigger("wall", 0, 18.5f, 40, 1);
        Trigger("wall", 0, -18.5f, 40, 1);
        Trigger("dieBlack", -19.5f, 0, 1, 40);
        Trigger("dieWhite", 19.5f, 0, 1, 40);
        // Sound objects have no Collider, so they never take part in trigger checks.
        foreach (string sound in new[] { "soundClick", "soundDieBlack", "soundDieWhite", "soundWonWhite",
            "soundWonBlack", "soundWall", "soundPad", "soundPadBlack" })
            Box(sound, 0, 0, 1, 1).AddComponent<UnityEngine.AudioSource>();

        ball.logoObject = Box("logo", 0, 0, 1, 1);
        // Every logo and claim field shares one blank texture with only its width of 64 set.
        ball.logo0 = ball.logo1 = ball.logo2 = ball.logo3 = ball.logo4 = ball.logo5 = ball.logo6 =
            ball.logo7 = ball.logo8 = ball.logo9 = ball.claim0 = new UnityEngine.Texture2D { width = 64 };
        ball.graphicStyle = ball.graphicStyleHistory = ball.graphicStyleMiddle = ball.graphicStyleMessage =
            new UnityEngine.GUIStyle();
    }

    /// <summary>
    /// Every box sits at z 0 with depth 1, so only x and y decide whether two boxes overlap.
    /// </summary>
    private static UnityEngine.GameObject Box(string name, float x, float y, float width, float height)
    {
        UnityEngine.GameObject o = new UnityEngine.GameObject(name);
        o.transform.position = new UnityEngine.Vector3(x, y, 0);
        o.transform.localScale = new UnityEngine.Vector3(width, height, 1);
        return o;
    }

    private static UnityEngine.GameObject Trigger(string name, float x, float y, float width, float height)
    {
        UnityEngine.GameObject o = Box(name, x, y, width, height);
        o.AddComponent<UnityEngine.Collider>();
        return o;
    }

    /// <summary>
    /// Holds the line's input for its frames, stopping early if the game quits.
    /// </summary>
    public static void RunLine(string line)
    {
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        int frames;
        // A missing or non-integer count prints the usage and returns with nothing changed; a
        // negative count runs no frames but still releases held input.
        if (words.Length == 0 || !int.TryParse(words[0], out frames))
        {
            Console.WriteLine("expected: FRAMES [KEY | click:X,Y | touch:X,Y]...");
            return;
        }
        // Clearing first means held input lasts only for this line's frames.
        UnityEngine.Input.keys.Clear();
        UnityEngine.Input.fire1 = false;
        UnityEngine.Input.touches = new UnityEngine.Touch[0];
        for (int i = 1; i < words.Length; i++)
        {
            // "click:500,20" splits into click, 500 and 20; a key name stays one part.
            string[] point = words[i].Split(':', ',');
            UnityEngine.KeyCode key;
            // Any other shape goes to the key parse and is reported unknown unless it names a
            // KeyCode.
            if (point.Length == 3 && (point[0] == "click" || point[0] == "touch"))
            {
                // A finger also works the mouse, as in Unity, so a tap is a click.
                UnityEngine.Touch touch = new UnityEngine.Touch();
                // An unreadable coordinate makes float.Parse throw, and nothing here catches it.
                touch.position = new UnityEngine.Vector2(Number(point[1]), Number(point[2]));
                UnityEngine.Input.fire1 = true;
                UnityEngine.Input.mousePosition = new UnityEngine.Vector3(touch.position.x, touch.position.y, 0);
                // Several touch words hold several fingers; the last point on the line sets the
                // mouse.
                if (point[0] == "touch") UnityEngine.Input.touches = [.. UnityEngine.Input.touches, touch];
            }
            else if (Enum.TryParse(words[i], out key))
                UnityEngine.Input.keys.Add(key);
            else
                Console.WriteLine("unknown input: " + words[i]);
        }
        // A quit mid-line drops the remaining frames.
        for (int i = 0; i < frames && !UnityEngine.Application.quitRequested; i++)
            UnityEngine.PlayerLoop.RunFrame();
    }

    private static float Number(string text)
    {
        return float.Parse(text, CultureInfo.InvariantCulture);
    }

    public static string Report()
    {
        // t is the stub clock, 0.02 seconds a frame, so 100 frames after loading reads 2.00.
        string text = string.Format(CultureInfo.InvariantCulture,
            "t={0:0.00} ball=({1:0.00}, {2:0.00}) paddleA y={3:0.00} h={4:0.00} paddleB y={5:0.00} h={6:0.00}",
            UnityEngine.Time.realtimeSinceStartup, ball.transform.position.x, ball.transform.position.y,
            paddleA.transform.position.y, paddleA.transform.localScale.y,
            paddleB.transform.position.y, paddleB.transform.localScale.y);
        // Line breaks become " / " so each label of the last OnGUI stays on one output line.
        foreach (string label in UnityEngine.GUI.labels)
            text += "\n  | " + label.Replace("\n", " / ");
        return text;
    }
}
