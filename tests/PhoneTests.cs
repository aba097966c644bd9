/*
 * Runs the game under a chosen platform argument and checks, through typed tilt, tap and key
 * commands, that phone-only behaviour appears there and not on the desktop run. Calibration is
 * checked across a restart that keeps the data folder, so the stored tilt values must come back
 * from the save file rather than from the statics that Fresh resets.
 */
using System.IO;
using System.Text.RegularExpressions;
using Xunit;

// The phone paths: tilt, calibration, Game Center, the back key; and the link buttons.
public class PhoneTests
{
    [Fact]
    public void TiltSteersTheHeroOnAPhoneOnlyUpToTheEdges()
    {
        // A fixed seed makes the spawns, and so the run, the same each time.
        UnityEngine.Random.InitState(1);
        Player desktop = new Player();
        desktop.ToPlay();
        // On the desktop run tilt is ignored and the hero stays at x 0.
        Assert.Equal(0, Player.At(desktop.Do("tilt -0.5 -0.4 0", "wait 2", "screen"), "mainCharacter")[0]);

        Player phone = new Player(null, "--platform", "Android");
        phone.ToPlay();
        // Fresh sets leftValue -0.03, rightValue 0.03, upValue -0.28 and downValue -0.5; a tilt of
        // (0, -0.4) lies inside both pairs and the hero stays put, while x -0.5 and 0.5 carry it
        // to the edges at -450 and 450.
        Assert.Equal(0, Player.At(phone.Do("tilt 0 -0.4 0", "wait 2", "screen"), "mainCharacter")[0]);
        Assert.Equal(-450, Player.At(phone.Do("tilt -0.5 -0.4 0", "wait 3", "screen"), "mainCharacter")[0]);
        Assert.Equal(450, Player.At(phone.Do("tilt 0.5 -0.4 0", "wait 4", "screen"), "mainCharacter")[0]);
        // Tilt y 0 lies above upValue and y -0.9 below downValue, moving the hero to about 250 and
        // about -250.
        Assert.InRange(Player.At(phone.Do("tilt 0 0 0", "wait 2", "screen"), "mainCharacter")[1], 245, 255);
        Assert.InRange(Player.At(phone.Do("tilt 0 -0.9 0", "wait 3", "screen"), "mainCharacter")[1], -255, -245);
    }

    [Fact]
    public void CalibrationMovesTheHeadStoresTheRestingTiltAndSurvivesARestart()
    {
        Player phone = new Player(null, "--platform", "Android");
        phone.Do("wait 1", "tap btnSkip", "tap btnCalibrate", "tilt 0.2 -0.4 0");
        // Tilted 0.2 right of the default rest, the head shows at x 15; once set, that tilt is the
        // new rest and the head is centred.
        Assert.Contains("calibrateHead: sprite Calibrate_Head at (15, 0)", phone.Do("wait 0.5", "screen"));
        phone.Do("tap btnCalibrateSet");
        Assert.Contains("calibrateHead: sprite Calibrate_Head at (0, 0)", phone.Do("wait 0.5", "screen"));
        Assert.Contains("btnStart:", phone.Do("tap btnCalibrateBack", "screen"));

        // Same data folder, so the statics put back by Fresh.Restart must be read again from the
        // saved file.
        Player restarted = new Player(phone.Data, "--platform", "Android");
        restarted.Do("wait 1");
        // Calibrating at (0.2, -0.4) stores a margin of 0.03 on each side in x and 0.11 on each
        // side in y.
        Assert.Equal(new[] { 0.2f - 0.03f, 0.2f + 0.03f, -0.4f + 0.11f, -0.4f - 0.11f }, new[] { gameData.leftValue, gameData.rightValue, gameData.upValue, gameData.downValue });
        restarted.Do("tap btnSkip", "tap btnCalibrate", "tilt 0.2 -0.4 0");
        Assert.Contains("calibrateHead: sprite Calibrate_Head at (0, 0)", restarted.Do("wait 0.5", "screen"));
    }

    [Fact]
    public void AFinishedGameOnIosPostsItsScoreAndGameCenterShowsTheBoard()
    {
        Player desktop = new Player();
        Assert.DoesNotContain("leaderboard", desktop.Do("wait 1", "tap btnSkip", "tap gameCenter"));

        Player phone = new Player(null, "--platform", "IPhonePlayer");
        Assert.Contains("game service: signed in", phone.Do("wait 1"));
        Assert.Contains("leaderboard: no scores", phone.Do("tap btnSkip", "tap gameCenter"));
        phone.ToPlay();
        phone.Do("send GameManager spawnItem 0", "send GameManager dealItem 0", "wait 100", "tap btnEndMenu");
        // The saved high score is read straight from the tab-separated prefs file.
        string saved = Regex.Match(File.ReadAllText(Path.Combine(phone.Data, "prefs.txt")), "highscore\t(\\d+)").Groups[1].Value;
        Assert.Contains("leaderboard com.torrinia.candydream.highscore: local player " + saved, phone.Do("tap gameCenter"));
    }

    [Fact]
    public void TheLinkButtonsOpenTheirAddresses()
    {
        Player player = new Player();
        string opened = player.Do("wait 1", "tap btnSkip", "tap btnLink", "tap btnFreeGame", "tap facebook");
        Assert.Contains("open URL: https://example.com/link", opened);
        Assert.Contains("open URL: https://example.com/free-game", opened);
        Assert.Contains("open URL: https://example.com/facebook", opened);
    }

    [Fact]
    public void TheAndroidBackKeyAsksToExitAndPausesPlay()
    {
        Player phone = new Player(null, "--platform", "Android");
        phone.ToPlay();
        // Escape stands for the Android back key; it opens the exit dialog and sets Time.timeScale
        // to 0.
        string back = phone.Do("key Escape 0.1", "screen");
        Assert.Contains("dialog: Exit Game: Are you sure you want to exit? [Yes/No]", back);
        Assert.Contains("btnResume:", back);
        Assert.Equal(0, UnityEngine.Time.timeScale);
    }
}
