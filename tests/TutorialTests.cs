/*
 * Walks the battle tutorial from start to end on a BattleStage built with 1, 0 and buttle_tuto 0.
 * The constructor builds six inactive step panels under tuto_m, each with an ochi_tuto and an OK
 * panel whose next is the following step. It also adds one hidden enemy under ene_toujyou. The
 * test feeds each step its input through Touch and confirms the prompt through Ok. It then checks
 * the manager's shintyoku and the player's tuto flags as the inputs are unlocked.
 */
using UnityEngine;
using Xunit;

// The battle tutorial, on the example's battle stage with buttle_tuto 0.
public class TutorialTests : Fresh
{
    readonly BattleStage stage;
    readonly ochi_tuto_m manager;
    readonly GameObject[] steps = new GameObject[7];
    readonly GameObject enemy;

    public TutorialTests()
    {
        stage = BattleStage.Build(1, 0);
        stage.score.buttle_tuto = 0;
        GameObject enemies = new GameObject("ene_toujyou");
        ene_toujyou toujyou = enemies.AddComponent<ene_toujyou>();
        enemy = Object.Instantiate(stage.enemyPrefab);
        enemy.transform.SetParent(enemies.transform);
        enemy.SetActive(false);
        GameObject m = new GameObject("tuto_m");
        manager = m.AddComponent<ochi_tuto_m>();
        // The loop counts from 6 down to 1, so steps[i + 1] already exists when step i's OK panel
        // takes it as next; step 6's OK gets null.
        for (int i = 6; i >= 1; i--)
        {
            GameObject step = Panel("tuto" + i, m.transform);
            ochi_tuto t = step.AddComponent<ochi_tuto>();
            BattleStage.Fill(t);
            t.ene_toujyou = toujyou;
            // The OK panel is a sibling of its step under tuto_m, not a child, so deactivating the
            // step does not hide it.
            GameObject ok = Panel("tuto" + i + "ok", step.transform.parent);
            ochi_tuto_ok o = ok.AddComponent<ochi_tuto_ok>();
            BattleStage.Fill(o);
            o.next = i < 6 ? steps[i + 1] : null;
            t.ok = ok;
            steps[i] = step;
        }
        // Only steps 1 to 5 go to the manager; step 6 is reached through step 5's OK next.
        manager.tuto1 = steps[1]; manager.tuto2 = steps[2]; manager.tuto3 = steps[3];
        manager.tuto4 = steps[4]; manager.tuto5 = steps[5];
        Host.Run(1);
    }

    /// <summary>
    /// Panels start inactive with an Animator, so any panel seen active was opened by the tutorial
    /// code.
    /// </summary>
    static GameObject Panel(string name, Transform parent)
    {
        GameObject p = new GameObject(name);
        p.transform.SetParent(parent);
        p.AddComponent<Animator>();
        p.SetActive(false);
        return p;
    }

    /// <summary>
    /// Sends a press or release at x with y 360, steps one frame, then runs any extra seconds.
    /// </summary>
    void Touch(float x, bool down, float seconds = 0) { stage.Touch(x, 360, down); Host.Step(); Host.Run(seconds); }

    // The prompt for the step done comes up; its OK opens the next step.
    void Ok(int step)
    {
        // After 4.5 seconds the finished step is expected closed and its OK up; after OnClick, 1.1
        // seconds brings up the next step.
        Host.Run(4.5f);
        Assert.False(steps[step].activeSelf);
        GameObject ok = steps[step].GetComponent<ochi_tuto>().ok;
        Assert.True(ok.activeSelf);
        Host.Send(ok, "OnClick");
        Host.Run(1.1f);
        Assert.True(steps[step + 1].activeSelf);
    }

    [Fact]
    public void StepsUnlockTheInputsInTurnAndTheLastOkStartsTheRound()
    {
        ochi_follow player = stage.Player;
        Assert.True(player.tutorial && player.tuto_tap && player.tuto_flic && player.tuto_tame);
        Host.Run(2);
        Assert.True(steps[1].activeSelf);
        Assert.False(stage.timmer.timer_rock);

        // Step 1's input: a press at 640, a move to 700 held 0.2 seconds, then a release.
        Touch(640, true);
        Touch(700, true, 0.2f);
        Touch(700, false);
        Ok(1);
        // shintyoku rises by two per step: 3, 5, 7, then 9. Each step's tuto flag goes false as
        // the next one stays true.
        Assert.Equal(3, manager.shintyoku);
        Assert.False(player.tuto_tap);
        Assert.True(player.tuto_flic);

        // Step 2's input: two press and release pairs at the same x, then 1.5 seconds.
        Touch(640, true);
        Touch(640, false);
        Touch(640, true);
        Touch(640, false, 1.5f);
        Ok(2);
        Assert.Equal(5, manager.shintyoku);
        Assert.False(player.tuto_flic);
        Assert.True(player.tuto_tame);

        // Step 3's input: a press at 640, a move to 760, then a release followed by one second.
        Touch(640, true);
        Touch(760, true);
        Touch(760, false, 1);
        Ok(3);
        Assert.Equal(7, manager.shintyoku);
        Assert.False(player.tuto_tame);

        // After one second held, hitu_gage's tuto_tame_f is 2. The press is then kept four more
        // seconds before the release.
        Touch(640, true, 1);
        Assert.Equal(2, stage.hitu_gage.GetComponent<hitu_gage>().tuto_tame_f);
        Host.Run(4);
        Touch(640, false);
        Ok(4);
        Assert.Equal(9, manager.shintyoku);

        Host.Send(stage.hitu_gage, "OnClick");
        Host.Run(0.5f);
        Assert.Equal(2, player.tuto_razer_f);
        Ok(5);

        // The enemy stays hidden until step 6 has been clicked twice. After that it is shown,
        // buttle_tuto 1 is saved, and the timer is locked.
        Assert.False(enemy.activeSelf);
        Host.Send(steps[6], "OnClick");
        Host.Send(steps[6], "OnClick");
        Assert.True(enemy.activeSelf);
        Assert.Equal(1, PlayerPrefs.GetInt("buttle_tuto"));
        Assert.True(stage.timmer.timer_rock);
        Host.Run(1.1f);
        Assert.False(steps[6].activeSelf);
        Assert.Empty(Host.Errors);
    }
}
