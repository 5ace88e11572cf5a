// The host's part that Unity plays: builds the two levels that the scenes would hold, runs the frames,
// and takes typed mouse input, one command a line, printing after each what is on screen.
using System;
using System.Globalization;
using System.Text;
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.ImageEffects;

/// <summary>
/// Each static field below keeps the object that the latest run of BuildTitle or BuildGame made.
/// Screen reads logo on the title, and it leaves background and board out of its art list.
/// </summary>
public static class Play {

    /// <summary>
    /// Main prints this whenever a line has an unknown word, lacks a number or holds a number that
    /// does not parse.
    /// </summary>
    public const string commands = "commands: click X Y | move X Y | start | exit | wait S";

    static GameObject logo;
    static LoadOnClick start_button;
    static Exit exit_button;
    static GameObject background;
    static GameObject board;

    //level 0, the title: a fading logo, a Start button and an Exit button
    static void BuildTitle () {
        // PlayerLoop calls this as level 0 when that level is pending, after it has destroyed
        // every object of the running level.
        logo = new GameObject("logo");
        logo.AddComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("Sprites/logo");
        logo.AddComponent<FadeIn>();
        start_button = new GameObject("Start").AddComponent<LoadOnClick>();
        exit_button = new GameObject("Exit").AddComponent<Exit>();
    }

    //level 1, the game: the main camera with the state and the input, the background and the hint board
    static void BuildGame () {
        GameObject camera = new GameObject("Main Camera");
        camera.tag = "MainCamera";
        camera.AddComponent<Camera>();
        state game = camera.AddComponent<state>();
        game.audio_player = camera.AddComponent<AudioSource>();
        game.audio_player2 = camera.AddComponent<AudioSource>();
        game.sfx = camera.AddComponent<AudioSource>();
        game.sfx2 = camera.AddComponent<AudioSource>();
        game.message = new GameObject("message").AddComponent<Text>();
        game.message2 = new GameObject("message2").AddComponent<Text>();
        input_controller input = camera.AddComponent<input_controller>();
        // The blur starts disabled. Screen reports only this flag, and the tests expect it to turn
        // on during a punished day.
        camera.AddComponent<Blur>().enabled = false;

        board = new GameObject("hint board");
        board.AddComponent<SpriteRenderer>();
        board.AddComponent<properties>();
        background = new GameObject("background");
        background.AddComponent<SpriteRenderer>();
        // The tests reach the background and the hint board through bg_info and its bg2, as the
        // scripts themselves do.
        input.bg_info = background.AddComponent<bg_controller>();
        input.bg_info.bg2 = board;
    }

    public static void Begin () {
        // Begin makes level 0 pending, so the first frame of Run builds the title. Run(0.1f) is
        // round(0.1 / 0.02) = 5 frames.
        PlayerLoop.Begin(new Action[] { BuildTitle, BuildGame });
        PlayerLoop.Run(0.1f);
    }

    //one command, then a tenth of a second of frames
    public static void Command (string line) {
        // Because empty entries are dropped, extra spaces do no harm. An empty line reaches the
        // default case, and a missing number throws IndexOutOfRangeException on words[1].
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        switch (words.Length == 0 ? string.Empty : words[0]) {
        case "click":
            // The release is flagged after the position is set, so the first frame of the run
            // below sees GetMouseButtonUp(0) at this point. Frame then clears the flag, so exactly
            // one frame sees the click.
            Input.mousePosition = new Vector3(Number(words[1]), Number(words[2]), 0);
            PlayerLoop.ReleaseButton();
            break;
        // This moves the pointer without a release, which lets a script react to hovering.
        case "move":
            Input.mousePosition = new Vector3(Number(words[1]), Number(words[2]), 0);
            break;
        case "start":
            // This calls the title button's handler directly rather than clicking at its position.
            if (start_button != null)
                start_button.LoadWithDelay();
            break;
        case "exit":
            if (exit_button != null)
                exit_button.ClickExit();
            break;
        case "wait":
            // wait 0.5 runs round(0.5 / 0.02) = 25 frames, and the run after the switch adds 5
            // more.
            PlayerLoop.Run(Number(words[1]));
            break;
        default:
            throw new FormatException(line);
        }
        // Every command ends with a tenth of a second of frames, so the printed screen already
        // shows the command's effect.
        PlayerLoop.Run(0.1f);
    }

    public static string Screen () {
        StringBuilder s = new StringBuilder("level " + PlayerLoop.level);
        Camera camera = Camera.main;
        // Only BuildGame tags an object MainCamera, so a null camera means the title is running.
        if (camera == null) {
            s.Append("\nlogo: colour " + Colour(logo.GetComponent<SpriteRenderer>().color) + "\nbuttons: start, exit");
            return s.ToString();
        }
        state game = camera.GetComponent<state>();
        input_controller input = camera.GetComponent<input_controller>();
        // The day is shown from 1, so turn 0 prints "day 1".
        s.Append(", state " + game.current_state + ", day " + (input.turn + 1) + ", errors " + input.errors);
        // Newlines become " / " so the message stays on one printed line.
        s.Append("\nmessage: " + game.message.text.Trim().Replace("\n", " / "));
        s.Append("\nmessage2: " + game.message2.text);
        s.Append("\nbackground: " + Art(background));
        s.Append("\nboard: " + Art(board));
        s.Append("\nplaying:");
        foreach (AudioSource audio in new[] { game.audio_player, game.audio_player2, game.sfx, game.sfx2 })
            if (audio.isPlaying)
                s.Append(" " + audio.clip.name + (audio.loop ? " (loop)" : string.Empty) + ";");
        s.Append("\nblur " + (camera.GetComponent<Blur>().enabled ? "on" : "off") + ", cursor " + (Cursor.visible ? "shown" : "hidden"));
        StringBuilder art = new StringBuilder("\nart:");
        StringBuilder clickable = new StringBuilder("\nclickable:");
        // Clickable objects are listed by tag, with their name only when it differs from the tag,
        // followed by position and x scale. Other sprites count as art, except the background and
        // the board.
        foreach (GameObject go in PlayerLoop.objects) {
            Vector3 p = go.transform.position;
            if (Clickable(go))
                clickable.Append(" " + go.tag + (go.name == go.tag ? string.Empty : " (" + go.name + ")") + " at " + Number(p.x) + "," + Number(p.y) + " x" + Number(go.transform.localScale.x) + ";");
            else if (go.GetComponent<SpriteRenderer>() != null && go != background && go != board)
                art.Append(" " + go.name + ";");
        }
        return s.Append(art).Append(clickable).ToString();
    }

    /// <summary>
    /// This is the same test Physics2D.Raycast uses to pick a hit: an enabled BoxCollider2D.
    /// </summary>
    public static bool Clickable (GameObject go) {
        BoxCollider2D box = go.GetComponent<BoxCollider2D>();
        return box != null && box.enabled;
    }

    static string Art (GameObject go) {
        SpriteRenderer renderer = go.GetComponent<SpriteRenderer>();
        return (renderer.sprite == null ? "none" : renderer.sprite.name) + ", colour " + Colour(renderer.color);
    }

    static string Colour (Color c) {
        return Number(c.r) + " " + Number(c.g) + " " + Number(c.b) + " " + Number(c.a);
    }

    static string Number (float f) {
        // With "0.##" at most two decimals are kept: 1.2f prints "1.2", 0.333f prints "0.33" and
        // 1f prints "1".
        return f.ToString("0.##", CultureInfo.InvariantCulture);
    }

    static float Number (string word) {
        // The invariant culture lets "2.4" parse the same way whatever the machine's culture is.
        return float.Parse(word, CultureInfo.InvariantCulture);
    }

    static void Main () {
        Begin();
        Console.WriteLine(Screen());
        string line;
        // The loop ends when exit has quit the game or when input runs out.
        while (Application.isPlaying && (line = Console.ReadLine()) != null) {
            try {
                Command(line);
                Console.WriteLine(Screen());
            } catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException) {
                Console.WriteLine(commands);
            }
        }
    }
}
