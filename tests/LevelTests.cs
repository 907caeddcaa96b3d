/*
 * Plays the example's scenes end to end through Play. It feeds Play tokens such as key names,
 * "button=" and "mouse=" inputs, "click", and plain numbers that advance that many frames, then
 * checks the returned status text and the live scene objects. Each fact builds its own Play, and
 * Find, At and Count search the global object list, so every check reads the run driven last.
 * Level opens a numbered level from the menu and can first lift the player to layer 1, and saved
 * preferences live in the prefs file handed to Play.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Play;

public class LevelTests
{
    [Fact]
    public void MainMenuPlaysContinuesTheSavedLevelAlsoAfterARestartAndQuits()
    {
        // Both Play instances share one prefs file path, so the second run sees what the first
        // saved.
        var prefs = NewPrefsFile();
        var play = new Play(prefs);
        var menu = play.Do("1");
        Assert.Contains("scene=MainMenu", menu);
        Assert.Contains("[Play]", menu);
        Assert.DoesNotContain("[Continue]", menu);
        Assert.Contains("scene=0_1", play.Do("button=Play"));
        // Alpha4 loads 0_4, and once a level has been reached, Escape back to the menu must offer
        // Continue.
        Assert.Contains("[Continue]", play.Do("Alpha4", "1", "Escape", "1"));
        Assert.Contains("scene=0_4", play.Do("button=Continue"));

        // A fresh runner over the same file acts as a game restart, and Continue must still lead
        // to 0_4.
        var again = new Play(prefs);
        Assert.Contains("[Continue]", again.Do("1"));
        Assert.Contains("scene=0_4", again.Do("button=Continue"));
        again.Do("Escape", "1", "button=Quit");
        // The quit request shows up on the runner, not in the status text.
        Assert.True(again.runner.Quit);
    }

    [Fact]
    public void DigitKeysLoadTheirBuildIndexAndEscapeReturnsToTheMenu()
    {
        // Digit keys load scene 0_n directly, both from the menu and inside a level.
        var play = new Play();
        Assert.Contains("scene=0_5", play.Do("Alpha5"));
        Assert.Contains("scene=0_9", play.Do("1", "Alpha9"));
        Assert.Contains("scene=0_1", play.Do("1", "Alpha1"));
        Assert.Contains("scene=MainMenu", play.Do("1", "Escape"));
    }

    /// <summary>
    /// Steps one frame at a time and keeps the highest player y seen, starting from 0, which is
    /// below the resting height of 0.5.
    /// </summary>
    static float Peak(Play play, int frames)
    {
        float peak = 0;
        for (int i = 0; i < frames; i++)
        {
            play.Do("1");
            peak = Math.Max(peak, At("Player").y);
        }
        return peak;
    }

    [Fact]
    public void PlayerRunsJumpsDoubleJumpsOnceAndLandsWithTheCameraFollowingOnX()
    {
        var play = Level(1, false);
        // After 30 settling frames, ten more frames must move the player exactly 1 unit in x.
        play.Do("30");
        float x = At("Player").x;
        play.Do("10");
        Assert.Equal(x + 1, At("Player").x, 3);
        Assert.True(Player.onGround);
        play.Do("Space");
        // A lone jump peaks between 1.2 and 1.4 and settles back to 0.5 within 60 frames.
        float single = Peak(play, 60);
        Assert.InRange(single, 1.2f, 1.4f);
        Assert.Equal(0.5f, At("Player").y, 2);
        Assert.True(Player.onGround);

        // Fifteen frames after the first press the player is airborne. A third press must leave
        // the vertical speed below the reading taken after the second press, so only one extra
        // jump is granted.
        play.Do("Space", "15");
        Assert.False(Player.onGround);
        play.Do("Space");
        float rising = Find("Player").GetComponent<Rigidbody>().velocity.y;
        play.Do("Space");
        Assert.True(Find("Player").GetComponent<Rigidbody>().velocity.y < rising);
        Assert.True(Peak(play, 90) > single + 0.5f);
        Assert.Equal(0.5f, At("Player").y, 2);
        // After landing, the camera sits exactly 5 units ahead of the player in x.
        Assert.Equal(5, Camera.main.transform.position.x - At("Player").x, 3);
    }

    [Fact]
    public void WAndSSwitchLayersThroughTheRoofWithinBoundsAfterTheCooldown()
    {
        var play = Level(1, false);
        var bar = Find("LoadingBar").GetComponent<Image>();
        var number = Find("LayerNumeration").GetComponent<Text>();
        // S on layer 0 changes nothing, because the lowest layer is a bound.
        play.Do("S", "30");
        Assert.Equal(0, Player.numLayer);
        Assert.Equal(0.5f, At("Player").y, 2);
        // Ten frames into a W switch, the player is above the roof (y over 1) while z is still 0.
        play.Do("W", "10");
        Assert.Equal(0, At("Player").z);
        Assert.True(At("Player").y > 1);
        // z is always 5 × numLayer and the label shows numLayer + 1, so layer 1 gives z 5 and "2",
        // and layer 2 gives z 10 and "3".
        play.Do("50");
        Assert.Equal(5, At("Player").z);
        Assert.Equal(0.5f, At("Player").y, 2);
        Assert.Equal("2", number.text);
        Assert.Equal("55,71,79", Rgb(number.color));
        // Sixty frames after the switch, the bar is only partly refilled.
        Assert.InRange(bar.fillAmount, 0.6f, 0.7f);
        Assert.All(Engine.Objects.Where(o => o.name == "Ground"), g => Assert.Equal("Layer2", g.GetComponent<SpriteRenderer>().sharedMaterial.name));

        // S pressed while the bar refills leaves z at 5.
        play.Do(Aim(), "click", "S", "60");
        Assert.Equal(5, At("Player").z);
        play.Do("70");
        // Seventy frames later the bar is full, so the next W goes through.
        Assert.Equal(1, bar.fillAmount);
        play.Do("W", "60");
        Assert.Equal(10, At("Player").z);
        Assert.Equal("3", number.text);
        Assert.Equal("Layer3", Find("Ground").GetComponent<SpriteRenderer>().sharedMaterial.name);
        // With the bar full again, W on numLayer 2 is ignored, which makes 2 the top layer.
        play.Do("190", "W", "60");
        Assert.Equal(2, Player.numLayer);
        Assert.Equal(10, At("Player").z);
        play.Do("S", "60");
        Assert.Equal(5, At("Player").z);
        Assert.Equal("2", number.text);
    }

    [Fact]
    public void DefenderFollowsBlinksAimsAndClicksFireBurstsThatLeaveTheScreen()
    {
        var play = Level(1, false);
        play.Do("60");
        // The defender trails its anchor by between half a unit and one and a half units in x.
        Assert.InRange(At("DefenderAnchor").x - At("Defender").x, 0.5f, 1.5f);
        // Aiming 300 pixels above the defender's height tilts it between 5 and 60 degrees.
        play.Do(Aim(300));
        Assert.InRange(Angle("Defender"), 5, 60);
        play.Do("click");
        var bullet = Find("Bullet(Clone)");
        // The bullet appears at the muzzle point or up to 0.15 behind it.
        Assert.InRange(bullet.transform.position.x - At("BooletPoint").x, -0.15f, 0);
        play.Do("1");
        var velocity = bullet.GetComponent<Rigidbody>().velocity;
        // One frame later the bullet moves at twice the player's speed in x and climbs, because
        // the aim was upward.
        Assert.Equal(2 * Player.speed, velocity.x, 3);
        Assert.True(velocity.y > 0);

        // Four quick clicks give four bullets and a fireCount of 4. The bullets leave within 200
        // frames, fireCount drains to 0 within 300, and then a click fires again.
        play.Do("click", "click", "click", "click");
        Assert.Equal(4, Count("Bullet(Clone)"));
        Assert.Equal(4, Player.fireCount);
        Assert.True(play.Until(() => Count("Bullet(Clone)") == 0, 200));
        Assert.True(play.Until(() => Player.fireCount == 0, 300));
        play.Do("click");
        Assert.Equal(1, Count("Bullet(Clone)"));
        Assert.True(Find("DefenderEye").GetComponent<Animator>().parameters["isBlink"]);
    }

    [Fact]
    public void RobotFiresAtAPlayerInViewAndABulletKillsItLeavingATintedEffect()
    {
        // Left alone on layer 1, the robot shoots within 300 frames, by which time the player is
        // past x 18.
        var watched = Level(1);
        Assert.True(watched.Until(() => Count("EnemyBullet(Clone)") > 0, 300));
        Assert.True(At("Player").x > 18);

        var play = Level(1);
        // A level shot after 30 frames must remove the robot within 200 frames and leave no enemy
        // bullet.
        play.Do("30", Aim(), "click");
        Assert.True(play.Until(() => Find("Robot") == null, 200));
        Assert.Contains("KilledEnemy=\"1\"", play.status);
        Assert.Equal(0, Count("EnemyBullet(Clone)"));
        play.Do("1");
        // The robot top takes the same 55,71,79 tint as the layer-2 label and the near buildings.
        Assert.Equal("55,71,79", Rgb(Find("RobotTop").GetComponent<SpriteRenderer>().color));
        // The death effect still exists 290 frames after the kill and is gone 10 frames later.
        play.Do("289");
        Assert.NotNull(Find("EnemyDeath(Clone)"));
        play.Do("10");
        Assert.Null(Find("EnemyDeath(Clone)"));
    }

    [Fact]
    public void WallAndRobotBulletKillLeavingGravesAndTheDeathMenuRestartsOrExits()
    {
        var play = Level(1, false);
        // With no input on layer 0, the player dies within 500 frames. The status then drops the
        // player and the layer label and offers Restart and Exit.
        play.Do("500");
        Assert.Contains("player=none", play.status);
        Assert.Contains("[Restart] [Exit]", play.status);
        Assert.DoesNotContain("LayerNumeration", play.status);
        Assert.InRange(At("Grave(Clone)").x, 48.5f, 50);

        // Restart brings the player back with DeathPlayer at 1 and keeps the first grave.
        play.Do("button=Restart", "1");
        Assert.DoesNotContain("player=none", play.status);
        Assert.Contains("DeathPlayer=\"1\"", play.status);
        Assert.Equal(1, Count("Grave(Clone)"));
        play.Do("W", "300");
        Assert.Contains("player=none", play.status);
        Assert.Equal(2, Count("Grave(Clone)"));
        // Both graves still count as active after Exit loads the menu.
        Assert.Contains("scene=MainMenu", play.Do("button=Exit"));
        Assert.Equal(2, Count("Grave(Clone)"));
    }

    [Fact]
    public void GravesBeyondTheLimitAreSweptByTheCameraEdge()
    {
        var play = Level(1);
        // Three deaths, each followed by Restart, leave three graves.
        play.Do("300", "button=Restart", "1", "W", "60", "300", "button=Restart", "1", "W", "60", "300", "button=Restart", "1", "340");
        Assert.Equal(3, Count("Grave(Clone)"));
        // A fourth death keeps both the grave count and graveIndex between 1 and 3.
        play.Do("200", "button=Restart", "1", "340");
        Assert.InRange(Count("Grave(Clone)"), 1, 3);
        Assert.InRange(Find("VariableController").GetComponent<VariableController>().graveIndex, 1, 3);
    }

    [Fact]
    public void PPausesTimeAndThePlayerAndPAgainResumes()
    {
        var play = Level(2, false);
        // While paused, 30 frames move neither the player nor a building.
        play.Do("40", "P", "1");
        Assert.Equal(0, Time.timeScale);
        Assert.Contains("Pause=\"PAUSE\"", play.status);
        float x = At("Player").x, building = At("Building(Clone)").x;
        play.Do("30");
        Assert.Equal(x, At("Player").x);
        Assert.Equal(building, At("Building(Clone)").x);
        play.Do("P", "1");
        Assert.Equal(1, Time.timeScale);
        Assert.DoesNotContain("Pause=", play.status);
        Assert.Equal(5, Player.speed);
        Assert.True(At("Player").x > x);
    }

    [Fact]
    public void FinishGateSlowsThePlayerShowsGJAndLeavingLoadsTheNextLevel()
    {
        var play = Level(2);
        // The GJ label comes with the speed halved from 5 to 2.5, and scene 0_3 follows within 80
        // frames.
        play.Do("30", Aim(), "click");
        Assert.True(play.Until(() => play.status.Contains("LayerNumeration=\"GJ\""), 800));
        Assert.Equal(2.5f, Player.speed);
        Assert.True(play.Until(() => play.status.Contains("scene=0_3"), 80));
    }

    [Fact]
    public void BuildingsAndCloudsSpawnAheadEveryTwoSecondsAndScrollShrunkAndTinted()
    {
        var play = Level(1, false);
        play.Do("40");
        // After 40 frames, the near building (z 15) is 36 to 40 units ahead at scale 0.8, and the
        // far one (z 20) is 46 to 50 ahead at scale 0.5.
        Assert.Equal(2, Count("Building(Clone)"));
        Assert.Equal(2, Count("Cloud(Clone)"));
        var near = Engine.Objects.First(o => o.name == "Building(Clone)" && o.transform.position.z == 15);
        var far = Engine.Objects.First(o => o.name == "Building(Clone)" && o.transform.position.z == 20);
        Assert.InRange(near.transform.position.x - At("Player").x, 36, 40);
        Assert.InRange(far.transform.position.x - At("Player").x, 46, 50);
        Assert.Equal(0.8f, near.transform.localScale.x);
        Assert.Equal(0.5f, far.transform.localScale.x);
        Assert.Equal("55,71,79", Rgb(near.GetComponent<SpriteRenderer>().color));
        Assert.Equal("69,90,100", Rgb(far.GetComponent<SpriteRenderer>().color));
        float x = near.transform.position.x;
        play.Do("10");
        // Ten frames at 60 per second move the near building left by 0.5 × 10/60 ≈ 0.083, a scroll
        // of 0.5 units a second.
        Assert.Equal(x - 0.5f * 10 / 60, near.transform.position.x, 3);
        play.Do("120");
        // Two seconds (120 frames) later, each kind has doubled to 4.
        Assert.Equal(4, Count("Building(Clone)"));
        Assert.Equal(4, Count("Cloud(Clone)"));
    }

    [Fact]
    public void PassingTheTutorialGateStoresTheSeenFlag()
    {
        var play = Level(1, false);
        // Each Play gets a new prefs file, so the flag starts absent and reads "1" after 40
        // frames.
        Assert.False(PlayerPrefs.HasKey("tutoFlag"));
        play.Do("40");
        Assert.Equal("1", PlayerPrefs.GetString("tutoFlag"));
    }
}
