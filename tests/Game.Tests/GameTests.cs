// Plays the levels that examples/Play builds, with clicks at world points, and checks what the scripts show.
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityStandardAssets.ImageEffects;
using Xunit;

public class GameTests {

    /// <summary>
    /// Tags are a round digit followed by an option digit, since round 1 offers 10 to 13 and round
    /// 2 offers 20 to 23. This list picks option 1 in each of the six rounds.
    /// </summary>
    static readonly int[] boss = { 11, 21, 31, 41, 51, 61 };

    /// <summary>
    /// These look up Camera.main on every use, so they follow the camera of the newest level. On
    /// the title they fail, because there is no camera.
    /// </summary>
    static state Game { get { return Camera.main.GetComponent<state>(); } }
    static input_controller Controller { get { return Camera.main.GetComponent<input_controller>(); } }

    static void Do (params string[] lines) {
        foreach (string line in lines)
            Play.Command(line);
    }

    static void Click (Vector3 p) {
        // The invariant culture matches the parsing in Play, so -2.5 is written with a point.
        Do(string.Format(CultureInfo.InvariantCulture, "click {0} {1}", p.x, p.y));
    }

    static void Pick (params int[] tags) {
        foreach (int tag in tags)
            Click(PlayerLoop.objects.Single(go => go.tag == tag.ToString() && Play.Clickable(go)).transform.position);
    }

    static List<string> ClickableTags () {
        return PlayerLoop.objects.Where(Play.Clickable).Select(go => go.tag).ToList();
    }

    static List<string> Art () {
        // This repeats Play.Screen's art rule: non-clickable sprites other than the background and
        // the hint board.
        return PlayerLoop.objects.Where(go => !Play.Clickable(go) && go.GetComponent<SpriteRenderer>() != null && go != Controller.bg_info.gameObject && go != Controller.bg_info.bg2).Select(go => go.name).ToList();
    }

    static SpriteRenderer Background { get { return Controller.bg_info.GetComponent<SpriteRenderer>(); } }
    static SpriteRenderer Board { get { return Controller.bg_info.bg2.GetComponent<SpriteRenderer>(); } }

    static string Playing (AudioSource audio) {
        // A silent source gives null, so a test can assert silence with Assert.Null.
        return audio.isPlaying ? audio.clip.name : null;
    }

    //from the title to the boss's first round
    static void StartGame () {
        // After start and the 0.5 s wait the game level is running. The click then leaves the
        // intro (state 0) for the boss's rounds (state 1).
        Play.Begin();
        Do("start", "wait 0.5", "click 0 0");
    }

    //from the title to the intern's first day
    static void StartDay () {
        StartGame();
        // The six boss picks lead to the start hint (state 2), and the click leads to the first
        // day (state 3).
        Pick(boss);
        Do("click 0 0");
    }

    //the intern's day with these picks, the boss's reaction and the punishments; the help is the first option offered
    static void PlayDay (int[] picks, params int[] malus) {
        // The order is: the intern's six picks, a click past the reaction, the chosen punishments,
        // then the first help option offered.
        Pick(picks);
        Do("click 0 0");
        foreach (int m in malus)
            Pick(m);
        Pick(int.Parse(ClickableTags()[0]));
    }

    [Fact]
    public void TitleFadesInStartLoadsTheGameHalfASecondLaterAndExitEndsPlay () {
        Play.Begin();
        Color logo = PlayerLoop.objects[0].GetComponent<SpriteRenderer>().color;
        Assert.InRange(logo.r, 0.05f, 0.2f);
        // The logo is partly faded after Begin's 5 frames, with red between 0.05 and 0.2, and
        // fully white after the 1.1 s of wait.
        Do("wait 1");
        Assert.Equal(1f, PlayerLoop.objects[0].GetComponent<SpriteRenderer>().color.r);
        // Start's 0.1 s plus wait's 0.3 s makes 0.4 s, which still shows the title. Another 0.3 s
        // later the game level is running.
        Do("start", "wait 0.2");
        Assert.Equal(0, PlayerLoop.level);
        Do("wait 0.2");
        Assert.Equal(1, PlayerLoop.level);

        Play.Begin();
        // Quit stops Frame from running, so the start and wait that follow change nothing.
        Do("exit");
        Assert.False(Application.isPlaying);
        Do("start", "wait 1");
        Assert.Equal(0, PlayerLoop.level);
    }

    [Fact]
    public void IntroFadesInWithTheMainThemeAndAClickStartsTheBossPick () {
        Play.Begin();
        Do("start", "wait 0.5");
        Assert.Equal(0, Game.current_state);
        Assert.Equal("intro", Background.sprite.name);
        Assert.InRange(Background.color.r, 0.01f, 0.99f);
        Assert.Equal("MainTheme", Playing(Game.audio_player));
        Assert.True(Game.audio_player.loop);
        Do("click 0 0");
        Assert.Equal(1, Game.current_state);
        Assert.Equal(new[] { "10", "11", "12", "13" }, ClickableTags());
    }

    [Fact]
    public void BossPicksOnePieceInEachOfSixRounds () {
        StartGame();
        // A click at 5, 5 holds no piece, so boss_pref stays all zeros and all four options stay
        // offered.
        Do("click 5 5");
        Assert.Equal(new int[6], Controller.boss_pref);
        Assert.Equal(4, ClickableTags().Count);
        Pick(12);
        Assert.Equal("12", Playing(Game.sfx));
        Assert.Equal(new[] { "20", "21", "22", "23" }, ClickableTags());
        Pick(23, 30, 43, 51, 60);
        Assert.Equal(new[] { 12, 23, 30, 43, 51, 60 }, Controller.boss_pref);
        Assert.Equal(2, Game.current_state);
    }

    [Fact]
    public void StartHintNeverNamesTheBossPick () {
        // The check runs over fifteen fresh games. Each time the board's sprite must be one of the
        // six listed names.
        for (int game = 0; game < 15; game++) {
            StartGame();
            Pick(boss);
            Assert.Contains(Board.sprite.name, new[] { "02", "03", "12", "13", "32", "33" });
        }
        Do("click 0 0");
        Assert.Equal(3, Game.current_state);
    }

    [Fact]
    public void InternWhoMatchesEveryPickWinsAndAClickGoesBackToTheTitle () {
        StartDay();
        Assert.Contains("d1", PlayerLoop.objects.Select(go => go.name));
        Assert.Equal("ThemeSpeedUp", Playing(Game.audio_player2));
        Assert.Null(Playing(Game.audio_player));
        Assert.Equal("Time Left: 59", Game.message2.text);
        // The counter reads 59 at the start of the day and 49 after 10 more seconds.
        Do("wait 10");
        Assert.Equal("Time Left: 49", Game.message2.text);
        Pick(boss);
        Assert.Equal(boss, Controller.intern_choice);
        Assert.Equal(7, Game.current_state);
        Assert.Equal("intern_win", Background.sprite.name);
        Assert.Equal("Oh Yeah", Playing(Game.sfx));
        Assert.Equal(string.Empty, Game.message.text + Game.message2.text);
        Assert.Empty(ClickableTags());

        // Clicking the win screen returns to the title. A new start rebuilds the game, so
        // boss_pref is all zeros again.
        Do("click 0 0");
        Assert.Equal(0, PlayerLoop.level);
        Do("start", "wait 0.5");
        Assert.Equal(0, Game.current_state);
        Assert.Equal(new int[6], Controller.boss_pref);
    }

    [Fact]
    public void TimeOutLosesTheGame () {
        StartDay();
        float day_start = Time.time;
        // Frames are stepped one at a time so the day's length is measured to within a frame,
        // between 59.8 s and 60.1 s.
        while (Game.current_state == 3)
            PlayerLoop.Frame();
        Assert.InRange(Time.time - day_start, 59.8f, 60.1f);
        Assert.Equal(8, Game.current_state);
        Assert.Equal("TIME IS UP!", Game.message.text);
        Do("wait 0.5");
        Assert.Equal(string.Empty, Game.message.text);
        Assert.Equal("boss_win", Background.sprite.name);
        Assert.Equal("LosingFinal", Playing(Game.sfx));
        Assert.Equal("DoorFlames", Playing(Game.sfx2));
        Assert.Empty(ClickableTags());
        Do("click 0 0");
        Assert.Equal(0, PlayerLoop.level);
    }

    [Fact]
    public void PunishmentsAndHelpTakeHoldOnTheNextDayOnly () {
        StartDay();
        // Three picks differ from the boss's, giving 3 errors and state 4.
        Pick(10, 20, 30, 41, 51, 61);
        Assert.Equal(4, Game.current_state);
        Assert.Equal(3, Controller.errors);
        Assert.Equal("click to continue...", Game.message.text.Trim());
        Do("click 0 0");
        Assert.Equal(5, Game.current_state);
        Assert.EndsWith("2 left to choose", Game.message.text);
        // Punishments are tagged 1 to 4. After 1 is taken only 2, 3 and 4 stay offered.
        Pick(1);
        Assert.Equal(new[] { "2", "3", "4" }, ClickableTags());
        Pick(4);
        List<string> help = ClickableTags();
        Assert.Equal(new[] { "10", "12", "13", "20", "22", "23", "30", "32", "40", "42", "43", "50", "60", "62" }, help);
        Pick(22);
        // The two clicks lead past the hint screens into the next day, where the chosen punishment
        // shows: blur on, cursor hidden and the previous picks drawn.
        Do("click 0 0", "click 0 0");
        Assert.Equal(3, Game.current_state);
        Assert.True(Camera.main.GetComponent<Blur>().enabled);
        Assert.False(Cursor.visible);
        Assert.Equal("Time Left: 59", Game.message2.text);
        Assert.Equal(new[] { "previous_choice", "10", "20", "30", "41", "51", "61" }, Art());

        // After this day's punishments 2 and 3, the blur and the hidden cursor from the day before
        // are already gone. The next day runs 20 s shorter and shows no art.
        PlayDay(new[] { 10, 20, 30, 41, 51, 61 }, 2, 3);
        Assert.False(Camera.main.GetComponent<Blur>().enabled);
        Assert.True(Cursor.visible);
        Do("click 0 0", "click 0 0");
        Assert.Equal("Time Left: 39", Game.message2.text);
        Assert.Empty(Art());

        // The third day has one error, so one punishment remains. The help now offers neither 22
        // nor 10, the options taken on the earlier days.
        Pick(10, 21, 31, 41, 51, 61);
        Do("click 0 0");
        Assert.EndsWith("1 left to choose", Game.message.text);
        Pick(1);
        Assert.Equal(help.Where(tag => tag != "22" && tag != "10").ToList(), ClickableTags());
    }

    [Fact]
    public void HintScreenShowsTheBossRageThenTheHelpThenTheNextDay () {
        StartDay();
        // One error leads to state 6, with the board "1_3" and SmallAngryBoss playing.
        PlayDay(new[] { 10, 21, 31, 41, 51, 61 }, 2);
        Assert.Equal(6, Game.current_state);
        Assert.Contains("r1", PlayerLoop.objects.Select(go => go.name));
        Assert.Equal("feedback_intern", Background.sprite.name);
        Assert.Equal("1_3", Board.sprite.name);
        Assert.Equal("SmallAngryBoss", Playing(Game.sfx));
        Do("click 0 0");
        Assert.Equal(new[] { "10" }, Art());
        Assert.Equal("hint", Board.sprite.name);
        Assert.EndsWith("it's better to avoid:", Game.message.text);
        Do("click 0 0");
        Assert.Equal(3, Game.current_state);
        Assert.Equal(1, Controller.turn);
        Assert.Contains("d2", PlayerLoop.objects.Select(go => go.name));
    }

    [Fact]
    public void InternWrongOnTheSixthDayLoses () {
        StartDay();
        int[] wrong = { 10, 20, 30, 40, 50, 60 };
        // Each of five all-wrong days ends in the larger rage. The sixth wrong day ends the game
        // in state 8.
        for (int day = 0; day < 5; day++) {
            PlayDay(wrong, 1, 2);
            Assert.Equal("feedback_intern2", Background.sprite.name);
            Assert.Equal("4_6", Board.sprite.name);
            Assert.Equal("MediumAngryBoss", Playing(Game.sfx));
            Assert.Equal("DoorFlames", Playing(Game.sfx2));
            Do("click 0 0", "click 0 0");
        }
        Assert.Equal(5, Controller.turn);
        Pick(wrong);
        Assert.Equal(8, Game.current_state);
        Assert.Equal("boss_win", Background.sprite.name);
    }

    [Fact]
    public void HoveredPieceGrowsAndShrinksBack () {
        StartGame();
        // Hovering over piece 11 grows it to 1.2. At -2.5 it stays grown, and at 0, 0 it is back
        // to 1.
        Do("move -2 2.4");
        Transform piece = PlayerLoop.objects.Single(go => go.tag == "11").transform;
        Assert.Equal(1.2f, piece.localScale.x, 4);
        Do("move -2.5 2.4");
        Assert.Equal(1.2f, piece.localScale.x, 4);
        Do("move 0 0");
        Assert.Equal(1f, piece.localScale.x);
    }
}
