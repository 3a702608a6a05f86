/*
 * Drives the battle player with touches on a BattleStage: its start values, walking, tap
 * targeting, dodging, damage and death, and the charge gauge that leads to the boss form. Input
 * stays locked through the opening, so most tests first call Started, which runs two more seconds.
 * Touch presses or releases at an x pixel on row 360 and steps one frame so the input is read.
 */
using UnityEngine;
using Xunit;

// The battle character, on the example's battle stage.
public class CharacterTests : Fresh
{
    readonly BattleStage stage;
    ochi_follow player;

    public CharacterTests()
    {
        stage = BattleStage.Build();
        // With soubi_f at 3, the start-up test expects ochi_kougeki to be 80.
        stage.score.soubi_f = 3;
        Host.Run(1);
        player = stage.Player;
    }

    void Started() { Host.Run(2); }

    void Touch(float x, bool down) { stage.Touch(x, 360, down); Host.Step(); }

    [Fact]
    public void StartTakesTheEquipmentAttackShowsHpAndUnlocksInputAfterTheOpening()
    {
        Assert.Equal(80, player.ochi_kougeki);
        Assert.Equal("100", GameObject.Find("ochi_hp").GetComponent<UILabel>().text);
        Assert.True(player.master_tap && player.master_move);
        Started();
        Assert.False(player.master_tap || player.master_move || player.master_fric);
        Assert.True(stage.timmer.timer_rock);
        Assert.Empty(Host.Errors);
    }

    [Fact]
    public void DragOver20PixelsWalksAtTheOffsetTimesMovePower()
    {
        Started();
        Touch(640, true);
        // A 15-pixel drag from 640 stays under the 20-pixel threshold, so walk stays off. The
        // 100-pixel drag to 740 turns it on, and its velocity x of 4 works out to 0.04 per pixel
        // of offset. A yaw of 90 shows the player turned toward +x.
        Touch(655, true);
        Assert.False(player.GetComponent<Animator>().GetBool("walk"));
        Touch(740, true);
        Host.Step(2);
        Assert.True(player.GetComponent<Animator>().GetBool("walk"));
        Assert.Equal(new Vector3(4, 0, 0), player.GetComponent<Rigidbody>().velocity);
        Assert.True(player.transform.position.x > 0);
        Assert.Equal(90, player.transform.eulerAngles.y, 1);
    }

    [Fact]
    public void TapAttacksTheNearestEnemyWithin15Units()
    {
        Started();
        // Finds the enemy nearest the player by straight-line distance; the tap should target it.
        GameObject nearest = null;
        foreach (Transform e in stage.zakochara.transform)
            if (nearest == null || Vector3.Distance(e.position, player.transform.position) < Vector3.Distance(nearest.transform.position, player.transform.position))
                nearest = e.gameObject;
        Touch(640, true);
        Touch(640, false);
        Assert.Same(nearest, player.zako_target);
    }

    [Fact]
    public void TapWithNoEnemyWithin15UnitsAttacksStraightAhead()
    {
        Started();
        // Moving every enemy 30 units along z takes it out of the 15-unit tap range, so the tap
        // has no target.
        foreach (Transform e in stage.zakochara.transform) e.position += new Vector3(0, 0, 30);
        Touch(640, true);
        Touch(640, false);
        Assert.Null(player.zako_target);
    }

    [Fact]
    public void QuickFlickDodgesAndASlowOneDoesNot()
    {
        Started();
        // Holding the press for a second before the 100-pixel swipe makes it too slow to dodge.
        // The same swipe done over consecutive frames sets kaihi and, one frame later, a speed of
        // 11.
        Touch(640, true);
        Host.Run(1);
        Touch(740, true);
        Touch(740, false);
        Assert.False(player.GetComponent<Animator>().GetBool("kaihi"));

        Host.Run(1);
        Touch(640, true);
        Touch(740, true);
        Touch(740, false);
        Assert.True(player.GetComponent<Animator>().GetBool("kaihi"));
        Host.Step();
        Assert.Equal(11, player.GetComponent<Rigidbody>().velocity.magnitude, 3);
    }

    [Fact]
    public void HitsLowerHpAndDeathLoadsTheResults()
    {
        Started();
        UILabel hp = GameObject.Find("ochi_hp").GetComponent<UILabel>();
        // HP worked through: 100 - 25 = 75, then 75 - 15 = 60, then 60 - 60 = 0. At 0, shibou
        // becomes 1 and timmer.sibou is set, and the result scene loads within 4.5 seconds.
        player.gud_damege_s(25);
        Host.Step();
        Assert.Equal(75, stage.score.ochi_hp);
        Assert.Equal("75", hp.text);
        player.fire_damege(15, false);
        Host.Step();
        Assert.Equal(60, stage.score.ochi_hp);
        Assert.Equal("60", hp.text);
        Assert.Equal(0, player.shibou);
        player.gud_damege_l(60);
        Host.Step();
        Assert.Equal(1, player.shibou);
        Assert.True(stage.timmer.sibou);
        Host.Run(4.5f);
        Assert.Equal(new[] { "ochi_result" }, Host.LoadedScenes);
        Assert.Empty(Host.Errors);
    }

    [Fact]
    public void HoldingStillChargesTheGaugeAndAFullGaugeStartsTheBossForm()
    {
        hitu_gage gauge = stage.hitu_gage.GetComponent<hitu_gage>();
        // Before Started, input is locked, so 1.2 seconds of holding still adds nothing to the
        // gauge.
        Touch(640, true);
        Host.Run(1.2f);
        Touch(640, false);
        Assert.Equal(0, gauge.gage);
        Assert.False(player.GetComponent<Animator>().GetBool("tame"));
        Started();
        Touch(640, true);
        // After the opening, 0.4 seconds of holding has not charged the gauge yet, but 1.4 seconds
        // in total has.
        Host.Run(0.4f);
        Assert.Equal(0, gauge.gage);
        Host.Run(1);
        Assert.True(gauge.gage > 0);
        Assert.True(player.GetComponent<Animator>().GetBool("tame"));
        Host.Send(stage.hitu_gage, "OnClick");
        Host.Run(4);
        Assert.True(stage.syoutai.hitu_on);
        Touch(640, false);
        // With the gauge full, the click spends it: hitu_on drops and the gauge returns to 0. The
        // player grows, and about 3.2 seconds later ba01 is replaced by ba01_b, so stage.Player is
        // read again.
        Host.Send(stage.hitu_gage, "OnClick");
        Assert.False(stage.syoutai.hitu_on);
        Assert.Equal(0, gauge.gage);
        Host.Run(1);
        Assert.InRange(player.transform.localScale.x, 1.6f, 2.0f);
        Host.Run(2.2f);
        Assert.Null(GameObject.Find("ba01(Clone)"));
        Assert.Equal("ba01_b(Clone)", stage.cam_top.chara_m.name);
        ochi_follow boss_form = stage.Player;
        Assert.Equal(1, boss_form.big_ba);

        Host.Run(1);
        float yaw = boss_form.transform.eulerAngles.y;
        Touch(640, true);
        Touch(640, false);
        Host.Run(1.7f);
        // In boss form a tap turns the body 270 degrees within 1.7 seconds. For example, from a
        // yaw of 90 the expected yaw is (90 + 270) % 360 = 0.
        Assert.Equal((yaw + 270) % 360, boss_form.transform.eulerAngles.y, 0);

        // Refilling the gauge and clicking again in boss form does not transform a second time:
        // the form stays the only player-tagged object and the same stage.Player.
        for (int i = 0; i < 20; i++) gauge.gage_up2();
        Assert.True(stage.syoutai.hitu_on);
        Host.Send(stage.hitu_gage, "OnClick");
        Host.Run(4);
        Assert.Equal(1, gauge.gage);
        Assert.Single(GameObject.FindGameObjectsWithTag(boss_form.tag));
        Assert.Same(boss_form, stage.Player);
        Assert.Empty(Host.Errors);
    }
}
