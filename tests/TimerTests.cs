/*
 * Drives the round timer and the grapple contest on a BattleStage built with 1, 1, after one
 * second of start-up. The countdown runs against endDateTime measured from DateTime.Now. Tests
 * shift endDateTime or sleep the thread to change what it shows, while Host.Run moves game time.
 * The contest tests start a Stopwatch and step frames through Frames, grab the boss with Grapple,
 * then feed the contest with Tap.
 */
using System;
using System.Diagnostics;
using System.Threading;
using UnityEngine;
using Xunit;

// The round timer and the grapple contest, on the example's battle stage.
public class TimerTests : Fresh
{
    readonly BattleStage stage;

    public TimerTests()
    {
        stage = BattleStage.Build(1, 1);
        Host.Run(1);
    }

    string Label { get { return stage.timmer.GetComponent<UILabel>().text; } }

    [Fact]
    public void CountdownStartsWithTheRoundAndShowsMinutesAndSeconds()
    {
        Assert.False(stage.timmer.timer_rock);
        // Either 1:39 or 1:40 is accepted here. timer_rock is still off at this point and comes on
        // two seconds later.
        Assert.Matches("^1:(39|40)$", Label);
        Host.Run(2);
        Assert.True(stage.timmer.timer_rock);
        Assert.Matches("^1:(39|40)$", Label);
        // 65.5 seconds left reads 1:05; the fraction is dropped and 65 seconds becomes 1 minute 5.
        stage.timmer.endDateTime = DateTime.Now.AddSeconds(65.5);
        Host.Step();
        Assert.Equal("1:05", Label);
    }

    [Fact]
    public void PauseAndResumeKeepTheTimePlayedBeforeThePause()
    {
        Host.Run(2);
        // The sleep adds wall-clock time that Host.Run does not, on top of the two simulated
        // seconds.
        Thread.Sleep(1000);
        Host.Step();
        Assert.True(stage.score.ts.TotalSeconds >= 2);
        Host.Send(stage.timmer.gameObject, "OnApplicationPause", true);
        Host.Send(stage.timmer.gameObject, "OnApplicationPause", false);
        Host.Step();
        Assert.True(stage.score.ts.TotalSeconds >= 2);
        // Starting near 1:40, the two to three seconds played before the pause are kept, so the
        // label reads 1:37 or 1:38.
        Assert.Matches("^1:3[78]$", Label);
    }

    [Fact]
    public void TimeOutIsJudgedOnceAsASuccessWhileTheCountIsNotNegative()
    {
        Host.Run(2);
        stage.timmer.endDateTime = DateTime.Now.AddSeconds(-1);
        Host.Step();
        Assert.Equal("0:00", Label);
        Assert.True(stage.timmer.time_out_seikou);
        Assert.True(stage.timmer.timeup.activeSelf);
        Assert.False(stage.timmer.q_faild);
        // After a success has been judged, a negative tou_k set later must not turn it into a
        // failure.
        stage.score.tou_k = -1;
        Host.Step();
        Assert.False(stage.timmer.q_faild);
    }

    [Fact]
    public void TimeOutWithANegativeCountFailsTheQuest()
    {
        Host.Run(2);
        stage.score.tou_k = -1;
        stage.timmer.endDateTime = DateTime.Now.AddSeconds(-1);
        Host.Step();
        Assert.True(stage.timmer.q_faild);
        Assert.False(stage.timmer.time_out_seikou);
    }

    Stopwatch clock;
    float clockStart;

    // Once the clock is started, frames go at its pace, as example/Program.cs runs them: the contest
    // bar drains by the wall clock and is judged on game time.
    void Frames(int n)
    {
        for (int i = 0; i < n; i++)
        {
            Host.Step();
            if (clock == null) continue;
            // wait is how far game time since clockStart is ahead of the stopwatch, in
            // milliseconds. With game time 0.5 s ahead and 400 ms elapsed, it sleeps 100 ms; a
            // negative wait skips the sleep.
            int wait = (int)((Time.time - clockStart) * 1000 - clock.ElapsedMilliseconds);
            if (wait > 0) Thread.Sleep(wait);
        }
    }

    // The boss form grabs the boss; the contest's taps decide the grapple.
    ochi_follow Grapple()
    {
        Host.Run(2);
        zako enemy = stage.zakochara.transform.GetChild(0).GetComponent<zako>();
        // The first enemy under zakochara is set up to hit: kaihi_hind 0, facing the player, and
        // oat01hit raised.
        enemy.kaihi_hind = 0;
        enemy.transform.rotation = Quaternion.LookRotation(stage.Player.transform.position - enemy.transform.position);
        enemy.oat01hit = true;
        Host.Run(2.5f);
        stage.Player.ochi_sp();
        Host.Run(4);
        ochi_follow boss_form = stage.Player;
        Assert.Equal(2, boss_form.big_ba);
        // The stopwatch and clockStart are set together, so Frames paces from this moment.
        clock = Stopwatch.StartNew();
        clockStart = Time.time;
        Tap();
        Frames(60);
        Assert.False(stage.timmer.kumi_win.activeSelf || stage.timmer.kumi_lose.activeSelf);
        Assert.True(stage.score.game_on);
        return boss_form;
    }

    void Tap()
    {
        stage.Touch(640, 360, true);
        Frames(1);
        stage.Touch(640, 360, false);
        // One tap is a press held for one frame, then eight frames released: nine frames in all.
        Frames(8);
    }

    [Fact]
    public void TapsFillTheContestBarAndAWinGoesToTheCharacter()
    {
        ochi_follow boss_form = Grapple();
        // Forty taps, 360 frames, are expected to fill the bar to a win.
        for (int i = 0; i < 40; i++) Tap();
        Assert.True(stage.timmer.kumi_win.activeSelf);
        Assert.True(boss_form.kumi_seihi);
        Frames(60);
        Assert.False(stage.score.game_on);
        Assert.Empty(Host.Errors);
    }

    [Fact]
    public void WithoutTapsTheBarDrainsAndTheGrappleIsLost()
    {
        ochi_follow boss_form = Grapple();
        // 300 frames with no taps let the bar drain to a loss.
        Frames(300);
        Assert.True(stage.timmer.kumi_lose.activeSelf);
        Assert.False(boss_form.kumi_seihi);
    }
}
