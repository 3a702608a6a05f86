/*
 * Drives enemies on a BattleStage built for a chosen st_lv and enemy count, after three seconds of
 * play. Hit lands the player's attack by setting oat01hit. Before that, it fixes the dodge outcome
 * through kaihi_hind (0 in the dodge-lost tests, 100 in the dodge-won one). It also turns the
 * enemy to face the player, or away from it when fromBehind is set.
 */
using UnityEngine;
using Xunit;

// Enemies, squads and the boss, on the example's battle stage.
public class EnemyTests : Fresh
{
    BattleStage stage;
    ochi_follow player;

    void Start(int st_lv, int enemies)
    {
        stage = BattleStage.Build(st_lv, enemies);
        Host.Run(3);
        player = stage.Player;
    }

    /// <summary>
    /// Enemies are read by child index, so after a death the next enemy becomes Enemy(0). The boss
    /// test calls Enemy(0) twice and gets two different enemies.
    /// </summary>
    zako Enemy(int i) { return stage.zakochara.transform.GetChild(i).GetComponent<zako>(); }

    // The player's attack lands on the enemy, which faces the player (or turns its back).
    void Hit(zako enemy, int kaihi_hind, bool fromBehind = false)
    {
        enemy.kaihi_hind = kaihi_hind;
        Vector3 toPlayer = player.transform.position - enemy.transform.position;
        enemy.transform.rotation = Quaternion.LookRotation(fromBehind ? -toPlayer : toPlayer);
        enemy.oat01hit = true;
        Host.Step();
    }

    static float Bar(zako enemy) { return enemy.hp_obj.GetComponent<hp_bar>().bar.transform.localScale.x; }

    [Fact]
    public void HitWithTheDodgeRollLostCostsThePlayersAttackAndScalesTheBar()
    {
        Start(2, 3);
        zako enemy = Enemy(0);
        Assert.Equal(1, Bar(enemy));
        // At st_lv 2, one front hit takes half the HP, so both the bar scale and life_keisan drop
        // from 1 to 0.5.
        Hit(enemy, 0);
        Assert.Equal(0.5f, Bar(enemy), 3);
        Assert.Equal(0.5f, enemy.hp_obj.GetComponent<hp_bar>().life_keisan, 3);
        Assert.Empty(Host.Errors);
    }

    [Fact]
    public void DodgeRollWonSlidesAsideAndTakesNoDamage()
    {
        Start(2, 3);
        zako enemy = Enemy(0);
        Hit(enemy, 100);
        Vector3 before = enemy.transform.position;
        Vector3 side = enemy.transform.right;
        // Within 0.25 seconds, the won dodge has moved the enemy more than one unit along its
        // right axis. A hit just after still does no damage, while one 3.5 seconds later halves
        // the bar.
        Host.Run(0.25f);
        Assert.Equal(1, Bar(enemy));
        Assert.True(Mathf.Abs(Vector3.Dot(enemy.transform.position - before, side)) > 1);
        Hit(enemy, 0);
        Assert.Equal(1, Bar(enemy));
        Host.Run(3.5f);
        Hit(enemy, 0);
        Assert.Equal(0.5f, Bar(enemy), 3);
    }

    [Fact]
    public void DeathCountsLeavesACorpseUnderTheSquadsAndDestroysTheEnemy()
    {
        // At st_lv 1, one hit kills. Two frames later the enemy is destroyed, tou_k counts it, and
        // a kirimomi corpse sits under syoutai.
        Start(1, 3);
        zako enemy = Enemy(1);
        Hit(enemy, 0);
        Host.Step(2);
        Assert.True(enemy == null);
        Assert.Equal(1, stage.score.tou_k);
        Assert.Equal(2, stage.zakochara.transform.childCount);
        Transform corpse = stage.syoutai.transform.GetChild(1);
        Assert.StartsWith("kirimomi", corpse.name);
        Assert.Empty(Host.Errors);
    }

    [Fact]
    public void AHitFromBehindKillsAnEnemyAtOnce()
    {
        Start(2, 3);
        zako enemy = Enemy(1);
        // At st_lv 2 a front hit only halves HP, but a hit on an enemy turned away kills it and
        // leaves b_die.
        Hit(enemy, 0, fromBehind: true);
        Host.Step(2);
        Assert.True(enemy == null);
        Assert.NotNull(stage.syoutai.transform.Find("b_die(Clone)"));
    }

    [Fact]
    public void LastFallenEnemyBringsTheWarningAndThenTheBoss()
    {
        Start(1, 2);
        // The first of two deaths brings no boss. The second sets boss_tou and shows the warning
        // and the boss HP, and starts the main sound.
        Hit(Enemy(0), 0);
        Host.Step(2);
        Assert.False(stage.syoutai.boss_tou);
        Hit(Enemy(0), 0);
        Host.Step(2);
        float bossCalled = Time.time;
        Assert.True(stage.syoutai.boss_tou);
        Assert.True(stage.syoutai.boss_tyui.activeSelf);
        Assert.True(stage.boshp.activeSelf);
        Assert.True(GameObject.Find("ochi_sound_main").GetComponent<AudioSource>().isPlaying);
        Host.Run(1.9f);
        Assert.Equal(0, stage.zakochara.transform.childCount);
        while (stage.zakochara.transform.childCount == 0) Host.Step();
        Assert.Equal(2, Time.time - bossCalled, 1);
        Transform boss = stage.zakochara.transform.GetChild(0);
        Assert.Equal("boss_stb1(Clone)", boss.name);
        Assert.Equal(10, boss.position.z, 3);
        Host.Run(2);
        Assert.False(stage.syoutai.boss_tyui.activeSelf);
        Assert.False(GameObject.Find("ochi_sound_main").GetComponent<AudioSource>().isPlaying);
        Assert.Empty(Host.Errors);
    }

    [Fact]
    public void EndlessSquadsSpawnAtThePointNearestThePlayer()
    {
        Start(1, 1);
        stage.syoutai.mugen = true;
        // With mugen on, no boss comes. The asserted ±0.5 windows around x 0 and z 15 match
        // ran_pos of 0.5. The loop gives up after 300 frames.
        stage.syoutai.ran_pos = 0.5f;
        Hit(Enemy(0), 0);
        for (int i = 0; i < 300 && stage.zakochara.transform.childCount == 0; i++) Host.Step();
        Assert.False(stage.syoutai.boss_tou);
        Transform spawned = stage.zakochara.transform.GetChild(0);
        Assert.Equal("zako_st1(Clone)", spawned.name);
        Vector3 p = spawned.position;
        Assert.InRange(p.x, -0.5f, 0.5f);
        Assert.InRange(p.z, 14.5f, 15.5f);
    }

    [Fact]
    public void BossChargesShowTheBossCameraAndSwitchTheChargeHitOff()
    {
        Start(1, 1);
        Hit(Enemy(0), 0);
        Host.Run(2.5f);
        zako boss = Enemy(0);
        boss.enkyori_ran = 100;
        // hanare_bos turns on the boss camera (boss_at) for about three seconds. at_hit_totu then
        // hanare_bos2 start the charge with totu and totu_col, and totu_col is off again within
        // 1.1 seconds.
        Host.Send(boss.gameObject, "hanare_bos");
        camera_fade fade = GameObject.Find("Main Camera").GetComponent<camera_fade>();
        Assert.True(fade.boss_at);
        Host.Run(3.1f);
        Assert.False(fade.boss_at);
        Host.Send(boss.gameObject, "at_hit_totu");
        Host.Send(boss.gameObject, "hanare_bos2");
        Assert.True(boss.GetComponent<Animator>().GetBool("totu"));
        Assert.True(boss.totu_col.activeSelf);
        Host.Run(1.1f);
        Assert.False(boss.totu_col.activeSelf);
        Assert.Empty(Host.Errors);
    }
}
