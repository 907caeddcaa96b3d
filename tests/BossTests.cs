/*
 * Plays boss levels 3, 6 and 9 through the Play helper and checks each boss from outside: where it
 * appears, how its parts turn, how hits lower the static Boss.bossHp and the health bar fill, and
 * what happens when the boss or the player wins. Each test starts with Level, feeds input to
 * play.Do and reads positions and angles with At, Angle, Toward and Find. An Assert.True around
 * play.Until makes the wait part of the check, while a bare play.Until only waits and never fails
 * the test.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Play;

public class BossTests
{
    [Fact]
    public void FirstBossDropsCrawlsEyesThePlayerAndSinksWhenHitsDrainItsHealth()
    {
        var play = Level(3);
        Assert.Equal(3, Boss.bossHp);
        play.Do("30", Aim(), "click");
        Assert.True(play.Until(() => Find("FirstBoss(Clone)") != null, 300));
        var boss = Find("FirstBoss(Clone)").transform;
        Assert.InRange(boss.position.x - Camera.main.transform.position.x, 7, 9);
        Assert.Equal(5, boss.position.z);
        play.Do(Aim(), "click", "click", "click", "20");
        // The boss must have landed at height 0.8, to two decimals, before it starts moving left.
        Assert.Equal(0.8f, boss.position.y, 2);
        float x = boss.position.x, saw = Angle("BossSaw");
        play.Do("10");
        Assert.True(boss.position.x < x);
        Assert.NotEqual(saw, Angle("BossSaw"));
        Assert.Equal(Toward("BossEye"), Angle("BossEye"), 1);
        var bar = Find("BossHpBar").GetComponent<Image>();
        Assert.True(play.Until(() => Boss.bossHp < 3, 120));
        // Dividing by 3f keeps the fraction: with 2 health left, the bar must read 2/3, about
        // 0.667, to three decimals.
        Assert.Equal(Boss.bossHp / 3f, bar.fillAmount, 3);
        Assert.True(play.Until(() => Boss.bossHp == 0, 60));
        Assert.True(play.Until(() => boss.position.y < -2, 60));
        Assert.NotNull(Player);
        Assert.True(play.Until(() => Find("FirstBoss(Clone)") == null, 300));
    }

    [Fact]
    public void FirstBossKillsOnTouchIsSweptAtTheLeftEdgeAndDropsOnThePlayerAtTheFinish()
    {
        var play = Level(3, false);
        Assert.True(play.Until(() => Player == null, 450));
        Assert.NotNull(Find("FirstBoss(Clone)"));
        Assert.True(play.Until(() => Find("FirstBoss(Clone)") == null, 400));

        play.Do("button=Restart", "1");
        // Moving the player straight to x 70 skips the run to the finish, where the boss drops on
        // it.
        Find("Player").transform.position = new Vector3(70, 0.5f, 5);
        Assert.True(play.Until(() => Find("FirstBoss(Clone)") != null, 200));
        Assert.Contains("LayerNumeration=\"GJ\"", play.status);
        Assert.Equal(At("Player").x, At("FirstBoss(Clone)").x, 1);
        // The boss must appear over the player, at its x and at height 20.5, and kill it within
        // 20.
        Assert.Equal(20.5f, At("FirstBoss(Clone)").y, 1);
        Assert.True(play.Until(() => Player == null, 20));
    }

    [Fact]
    public void SecondBossRisesWaitsSinksAndGoesTakingTheGroundsMaterialAndHits()
    {
        var play = Level(6);
        Assert.Equal(2, Boss.bossHp);
        play.Do("30", Aim(), "click");
        Assert.True(play.Until(() => Find("SecondBoss(Clone)") != null, 300));
        var boss = Find("SecondBoss(Clone)").transform;
        Assert.True(boss.position.y < -5);
        play.Do("1");
        Assert.Equal("Layer2", Find("Boss2Body").GetComponent<SpriteRenderer>().sharedMaterial.name);
        Assert.True(play.Until(() => boss.position == At("Boss2Target"), 200));
        Assert.Equal(Toward("LeftEye"), Angle("LeftEye"), 1);
        // The two saws turn as mirrors: one angle is the negative of the other, to two decimals.
        Assert.Equal(Angle("Saw1"), -Angle("Saw2"), 2);

        Assert.True(play.Until(() => At("Player").x > 38, 200));
        play.Do(Aim(), "click", "click");
        Assert.True(play.Until(() => Boss.bossHp == 1, 200));
        // With 2 starting health, one hit leaves 1, so the bar must read 1/2 = 0.5.
        Assert.Equal(0.5f, Find("Boss2HpBar").GetComponent<Image>().fillAmount, 3);
        Assert.True(play.Until(() => Boss.bossHp == 0, 20));
        Assert.True(play.Until(() => boss.position.y < At("Boss2Target2").y + 0.1f, 200));
        Assert.True(play.Until(() => Find("SecondBoss(Clone)") == null, 400));
        Assert.NotNull(Player);
    }

    [Fact]
    public void SecondBossRisesUnderThePlayerNearTheFinishWhileItHasHealth()
    {
        var play = Level(6);
        play.Do("120", "W", "60");
        Assert.True(play.Until(() => Player == null, 700));
        Assert.InRange(At("Grave(Clone)").x, 70, 73);
        Assert.InRange(At("Grave(Clone)").x - At("SecondBoss(Clone)").x, 0, 1);
    }

    [Fact]
    public void ThirdBossAimsFiresSwingsPulsesAndItsLimbsStopBullets()
    {
        var play = Level(9);
        Assert.Equal(4, Boss.bossHp);
        float swing = Angle("Limb1");
        Assert.InRange(swing, 20, 60);
        Assert.Equal(-swing, Angle("Limb2"), 1);
        play.Do("120", "W", "60");
        Assert.True(play.Until(() => Angle("Limb1") < swing, 100));
        Assert.True(play.Until(() => Angle("Limb1") > swing, 300));
        // small starts above and large below any expected scale, so the first sample replaces
        // both; over 60 single steps the heart's x scale must dip under 0.9 and rise over 1.1.
        float small = 2, large = 0;
        for (int i = 0; i < 60; i++)
        {
            play.Do("1");
            small = System.Math.Min(small, Find("Heart").transform.localScale.x);
            large = System.Math.Max(large, Find("Heart").transform.localScale.x);
        }
        Assert.True(small < 0.9f && large > 1.1f);

        play.Until(() => At("Player").x > 50, 200);
        float rise = (1900 - Camera.main.WorldToScreenPoint(At("Defender")).x) * (2.5f - 0.7f) / (68 - At("BooletPoint").x);
        play.Do(Aim(rise), "click", "1");
        var bullet = Find("Bullet(Clone)").transform;
        float last = 0;
        // Once the clone is gone, only the last recorded x is left, so last is updated while the
        // clone is still found; the bullet must stop between x 67 and 69 without lowering the
        // boss's 4 health.
        Assert.True(play.Until(() => { if (Find("Bullet(Clone)") != null) last = bullet.position.x; return Find("Bullet(Clone)") == null; }, 200));
        Assert.InRange(last, 67, 69);
        Assert.Equal(4, Boss.bossHp);

        Assert.True(play.Until(() => Count("EnemyBullet(Clone)") > 0, 200));
        Assert.Equal(Toward("Turret1"), Angle("Turret1"), 1);

        // A bullet in any limb's box lets a bullet on a limb pass.
        play.Until(() => At("Player").x > 60, 200);
        var passing = UnityEngine.Object.Instantiate(Player.boolet, At("Limb1"), Quaternion.identity);
        UnityEngine.Object.Instantiate(Player.boolet, At("Limb1Box"), Quaternion.identity);
        play.Do("1");
        // passing != null uses the Object operator, under which a destroyed object equals null, so
        // this checks that the bullet on Limb1 survives the step; Assert.NotNull would not see the
        // destruction.
        Assert.True(passing != null);
    }

    [Fact]
    public void ThirdBossDefeatDropsTheScoreStopsThePlayerAndReturnsToAnErasedMenu()
    {
        var play = Level(9);
        play.Do("120", "W", "60");
        play.Until(() => At("Player").x > 44, 300);
        play.Do(Aim(), "click", "click", "click", "click");
        Assert.True(play.Until(() => Boss.bossHp == 0, 200));
        // The score window starts at height 21.5, must fall below 2 and then settle at 1.5.
        Assert.Equal(21.5f, At("ScoreWindow(Clone)").y, 1);
        Assert.Null(Find("ThirdBoss"));
        Assert.Equal(0, Player.speed);
        Assert.True(play.Until(() => At("ScoreWindow(Clone)").y < 2, 150));
        play.Do("10");
        Assert.Equal(1.5f, At("ScoreWindow(Clone)").y, 1);
        Assert.Contains("ScoreKilled=\"0\" ScoreDeaths=\"0\"", play.status);
        play.Do("P", "1");
        Assert.Equal(1, Time.timeScale);
        Assert.True(PlayerPrefs.HasKey("level"));
        // The saved level key survives until the main menu loads and must be gone once it has.
        Assert.True(play.Until(() => play.status.Contains("scene=MainMenu"), 200));
        Assert.False(PlayerPrefs.HasKey("level"));
    }
}
