using System;
using System.Diagnostics;
using System.Threading;
using UnityEngine;

/// <summary>
/// The start: does the host's part for the battle stage. It builds the scene, runs the frame loop
/// in real time (the round timer reads the clock), drags and taps on the play area, and prints the
/// timer label, the player's HP and the enemies left each second.
/// </summary>
public static class Program
{
    public static int Main(string[] args)
    {
        float seconds = args.Length > 0 ? float.Parse(args[0]) : 12;
        Host.Reset();
        PlayerPrefs.DeleteAll();
        BattleStage stage = BattleStage.Build();
        Stopwatch clock = Stopwatch.StartNew();
        int printed = -1;
        while (Time.time < seconds)
        {
            Drive(stage, Time.time);
            Host.Step();
            int wait = (int)(Time.time * 1000 - clock.ElapsedMilliseconds);
            if (wait > 0) Thread.Sleep(wait);
            if ((int)Time.time > printed)
            {
                printed = (int)Time.time;
                ochi_follow p = stage.Player;
                Console.WriteLine("{0,2}s  timer {1}  HP {2}  enemies {3}  player at {4} state {5}",
                    printed, stage.timmer.GetComponent<UILabel>().text, stage.score.ochi_hp,
                    stage.zakochara.transform.childCount, p == null ? "-" : p.transform.position.ToString(),
                    p == null ? "-" : Actions(p));
            }
        }
        foreach (string e in Host.Errors) Console.WriteLine("error: " + e.Split('\n')[0]);
        return 0;
    }

    static string Actions(ochi_follow p)
    {
        Animator a = p.GetComponent<Animator>();
        return (a.GetBool("walk") ? "walk " : "") + (a.GetBool("kaihi") ? "dodge " : "") + (p.zako_target != null ? "attacking " + p.zako_target.name : "");
    }

    // Touches: a drag to the right from 3.5 s to 5 s, then three taps.
    static void Drive(BattleStage stage, float t)
    {
        if (t >= 3.5f && t < 5f) stage.Touch(640 + Math.Min(1, (t - 3.5f) * 2) * 120, 300, true);
        else if (t >= 6 && t < 8.5f) stage.Touch(640, 360, (t - 6) % 0.8f < 0.15f);
        else stage.Touch(640, 360, false);
    }
}
