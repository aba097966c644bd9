/*
 * Plays the whole game from boot through menu, tutorial, play, pause and the end screen, sending
 * typed commands through Player and checking the printed screen, sounds and music. PlayTests
 * covers boot, the menu settings, steering and contact with items and monsters; ActionTests covers
 * shooting, the shield, pausing, dying and replay. Tests that depend on where things spawn seed
 * UnityEngine.Random first. Helpers such as Meet and PickUpUntil, and the local Fill, Charges,
 * Near and Body, pull positions, gauge levels and counts out of the screen text.
 */
using System.Globalization;
using System.IO;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

public class PlayTests
{
    [Fact]
    public void BootShowsTheOpeningSlidesThenTheMenuAfterNineSeconds()
    {
        Player player = new Player();
        // Boot asks for a banner ad within the first second and shows Opening01; the slides change
        // every 3 s and the menu replaces them at 10 s.
        string boot = player.Do("wait 1");
        Assert.Contains("ad: SmartBanner banner asked", boot);
        Assert.Contains("openingSprite: sprite Opening01", player.Screen());
        Assert.Contains("openingSprite: sprite Opening02", player.Do("wait 3", "screen"));
        Assert.Contains("openingSprite: sprite Opening03", player.Do("wait 3", "screen"));
        string menu = player.Do("wait 3", "screen");
        Assert.Contains("highScoreLabel: \"HIGH SCORE: 0\"", menu);
        Assert.Contains("btnSound: sprite Button_SoundOn", menu);
        Assert.Contains("btnTutorial: sprite Tutorial_LabelOn", menu);
        Assert.Contains("music backgroundMusic playing volume 0.5", menu);
        Assert.DoesNotContain("openingSprite", menu);
        // By the time the menu shows, the prefs file has been written in the test's own data
        // folder.
        Assert.True(File.Exists(Path.Combine(player.Data, "prefs.txt")));
    }

    [Fact]
    public void SkipGoesStraightToTheMenu()
    {
        Player player = new Player();
        string menu = player.Do("wait 1", "tap btnSkip", "screen");
        Assert.Contains("btnStart:", menu);
        Assert.DoesNotContain("openingSprite", menu);
        // The skip button goes away with the opening, so a second tap is refused.
        Assert.Contains("tap: btnSkip is not on screen", player.Do("tap btnSkip"));
    }

    [Fact]
    public void StartShowsTheTutorialFirstWhileItIsOn()
    {
        Player player = new Player();
        // Fresh leaves tutorial on, so Start shows the tutorial page and no hero yet; tapping the
        // panel begins play with the hero at (0, 0).
        string tutorial = player.Do("wait 1", "tap btnSkip", "tap btnStart", "screen");
        Assert.Contains("sound: seClick", tutorial);
        Assert.Contains("tutorialPage:", tutorial);
        Assert.DoesNotContain("mainCharacter", tutorial);
        Assert.Contains("mainCharacter: sprite Character_Float01 at (0, 0)", player.Do("tap panelTutorial", "screen"));

        player = new Player();
        // Turning the tutorial off on the menu makes Start go straight to play with a zero score.
        string menu = player.Do("wait 1", "tap btnSkip", "tap btnTutorial", "screen");
        Assert.Contains("btnTutorial: sprite Tutorial_LabelOff", menu);
        string play = player.Do("tap btnStart", "screen");
        Assert.DoesNotContain("tutorialPage", play);
        Assert.Contains("mainCharacter:", play);
        Assert.Contains("scoreLabel: \"Score: 0\"", play);
    }

    [Fact]
    public void MusicTurnsOffAndOnFromTheMenuAndThePausePanel()
    {
        Player player = new Player();
        string off = player.Do("wait 1", "tap btnSkip", "tap btnSound", "screen");
        Assert.Contains("btnSound: sprite Button_SoundOff", off);
        Assert.Contains("music backgroundMusic playing volume 0", off);
        // With sound off, no click is played.
        Assert.DoesNotContain("sound: seClick", player.Do("tap btnStart"));
        player.Do("tap panelTutorial", "tap btnPause");
        // The pause panel's label names what the button will do, so with sound off it reads TURN
        // ON.
        Assert.Contains("soundLabel: \"TURN ON\"", player.Screen());
        string on = player.Do("tap btnPauseSound", "screen");
        Assert.Contains("sound: seClick", on);
        Assert.Contains("soundLabel: \"TURN OFF\"", on);
        Assert.Contains("btnPauseSound: sprite Button_SoundOn", on);
        Assert.Contains("music backgroundMusic playing volume 0.5", on);
    }

    [Fact]
    public void KeysSteerTheHeroUpToTheEdgesOfThePlayArea()
    {
        UnityEngine.Random.InitState(1);
        Player player = new Player();
        player.ToPlay();
        // Each hold starts where the last one left the hero, so 4 s right must cross 900 px from
        // -450 and 3 s down must cross 500 px from 250.
        Assert.Equal(-450, Near(player.Do("key LeftArrow 3", "screen"))[0]);
        Assert.Equal(450, Near(player.Do("key RightArrow 4", "screen"))[0]);
        Assert.Equal(250, Near(player.Do("key UpArrow 2", "screen"))[1]);
        Assert.Equal(-250, Near(player.Do("key DownArrow 3", "screen"))[1]);
    }

    // The hero's place, to ten pixels: its float bobs it a few pixels up and down.
    private static float[] Near(string screen)
    {
        float[] at = Player.At(screen, "mainCharacter");
        // MathF.Round rounds halves to even: x -447 gives -44.7, then -45, then -450, while 245
        // gives 24.5, then 24, then 240.
        return new[] { System.MathF.Round(at[0] / 10) * 10, System.MathF.Round(at[1] / 10) * 10 };
    }

    [Fact]
    public void AnItemTouchedByTheHeroIsPickedUp()
    {
        // The seed fixes where things spawn; Meet steers toward candy0 and waits for the pick-up
        // sound.
        UnityEngine.Random.InitState(3);
        Player player = new Player();
        player.ToPlay();
        player.Do("send GameManager spawnItem 0");
        string seen = player.Meet("candy0", "sound: seGetCandy");
        Assert.Contains("sound: seGetCandy", seen);
        // A pick-up adds points, so the score's first digit is no longer 0.
        Assert.Matches("scoreLabel: \"Score: [1-9]", player.Screen());
    }

    [Fact]
    public void AMonsterTouchingTheHeroHurtsStunsOrBitesIt()
    {
        UnityEngine.Random.InitState(5);
        Player player = new Player();
        player.ToPlay();
        // The name goes into At's pattern as a group, so the alternation follows whichever of the
        // four monster kinds shows first; Meet stops once an injured sprite prints.
        string seen = player.Meet("scissors|bomb|missile|fish", "Character_Injured");
        Assert.Matches("sound: seHit(Hurt|Bomb)", seen);
        // Either injured frame may be on screen when it is captured.
        Assert.Matches("mainCharacter: sprite Character_Injured0[12]", seen);
    }
}

public class ActionTests
{
    [Fact]
    public void ShootNeedsEnergyAndAGunChargeAndSpendsThem()
    {
        UnityEngine.Random.InitState(7);
        Player player = new Player();
        player.ToPlay();
        // A shot needs both a gun charge and a quarter of the gauge, so a tap at the start makes
        // no shot sound.
        Assert.DoesNotContain("sound: seShoot", player.Do("tap btnShoot", "wait 0.1", "screen"));
        // Power-ups are picked up until the shoot label shows a charge and the gauge is at 0.25 or
        // more.
        string ready = player.PickUpUntil(s => !s.Contains("labelShoot: \"x 0\"") && Fill(s) >= 0.25f);
        string shot = player.Do("tap btnShoot", "wait 0.1", "screen");
        Assert.Contains("sound: seShoot", shot);
        Assert.Contains("fire:", shot);
        // One shot takes 0.25 off the gauge and one charge off labelShoot, so fill 0.6 with x 3
        // becomes 0.35 with x 2.
        Assert.Equal(Fill(ready) - 0.25f, Fill(shot), 2);
        Assert.Contains("labelShoot: \"x " + (Charges(ready, "labelShoot") - 1) + "\"", shot);
    }

    [Fact]
    public void ShieldNeedsFullEnergyAndAChargeAndLastsWhileItsEnergyDrains()
    {
        UnityEngine.Random.InitState(11);
        Player player = new Player();
        player.ToPlay();
        Assert.DoesNotContain("Character_Shield", player.Do("tap btnShield", "wait 0.1", "screen"));
        // The shield needs a full gauge as well as a charge.
        player.PickUpUntil(s => !s.Contains("labelShield: \"x 0\"") && Fill(s) >= 1);
        string shielded = player.Do("tap btnShield", "wait 0.1", "screen");
        Assert.Contains("mainCharacter: sprite Character_Shield0", shielded);
        Assert.True(Fill(shielded) < 1);
        // The shield drains the gauge while it lasts; 12 s later the gauge is below half and the
        // shield sprite is gone.
        string spent = player.Do("wait 12", "screen");
        Assert.True(Fill(spent) < 0.5f);
        Assert.DoesNotContain("Character_Shield", spent);
    }

    public static float Fill(string screen)
    {
        // Takes the first powerGauge line, whatever its sprite, and parses its fill in invariant
        // culture.
        Match match = Regex.Match(screen, "powerGauge: sprite \\S+ fill ([0-9.]+)");
        return float.Parse(match.Groups[1].Value, CultureInfo.InvariantCulture);
    }

    private static int Charges(string screen, string label)
    {
        // Reads the count from a label shown as x followed by digits.
        return int.Parse(Regex.Match(screen, label + ": \"x (\\d+)\"").Groups[1].Value);
    }

    [Fact]
    public void PauseFreezesPlayUntilResumedAndItsMenuButtonGoesBack()
    {
        Player player = new Player();
        player.ToPlay();
        player.Do("wait 2", "tap btnPause");
        string paused = player.Screen();
        Assert.Contains("btnResume:", paused);
        Assert.Contains("btnPause: sprite Button_Resume", paused);
        // While paused, the screen apart from its time line stays the same over 2 s; after
        // resuming it changes.
        Assert.Equal(Body(paused), Body(player.Do("wait 2", "screen")));
        string resumed = player.Do("tap btnResume", "wait 1", "screen");
        Assert.DoesNotContain("btnResume:", resumed);
        Assert.NotEqual(Body(paused), Body(resumed));
        string menu = player.Do("tap btnPause", "tap btnPauseMenu", "screen");
        Assert.Contains("btnStart:", menu);
        Assert.DoesNotContain("mainCharacter", menu);
    }

    // The screen without its first line, which tells the time.
    private static string Body(string screen)
    {
        // IndexOf gives -1 for a one-line screen, so Substring(0) keeps the whole string.
        return screen.Substring(screen.IndexOf('\n') + 1);
    }

    [Fact]
    public void TheHeroDiesEndsTheGameSavesTheHighScoreAndAReplayStartsAgain()
    {
        Player player = new Player();
        player.ToPlay();
        // The test then expects one dealt item to leave a saved high score of 10 or more.
        player.Do("send GameManager spawnItem 0", "send GameManager dealItem 0");
        // After 100 s with no steering, the hero is dead and the replay button is shown.
        string end = player.Do("wait 100", "screen");
        Assert.Contains("mainCharacter: sprite Character_Dead01", end);
        Assert.Contains("btnReplay:", end);
        string saved = Regex.Match(File.ReadAllText(Path.Combine(player.Data, "prefs.txt")), "highscore\t(\\d+)").Groups[1].Value;
        Assert.True(int.Parse(saved) >= 10);

        // Replay resets the hero to (0, 0), the score to 0 and the music to volume 0.5 without
        // going through the menu.
        string replay = player.Do("tap btnReplay", "screen");
        Assert.DoesNotContain("btnReplay:", replay);
        Assert.Contains("mainCharacter: sprite Character_Float01 at (0, 0)", replay);
        Assert.Contains("scoreLabel: \"Score: 0\"", replay);
        Assert.Contains("music backgroundMusic playing volume 0.5", replay);

        // A restart on the same data folder shows the saved score on the menu.
        Player again = new Player(player.Data);
        Assert.Contains("\"HIGH SCORE: " + saved + "\"", again.Do("wait 1", "tap btnSkip", "screen"));
    }

    [Fact]
    public void TheEndScreensMenuButtonGoesBackToTheMenu()
    {
        Player player = new Player();
        player.ToPlay();
        // The end screen is reached by waiting 100 s, as in the test above.
        Assert.Contains("btnEndMenu:", player.Do("wait 100", "screen"));
        string menu = player.Do("tap btnEndMenu", "screen");
        Assert.Contains("btnStart:", menu);
        Assert.DoesNotContain("mainCharacter", menu);
    }
}
