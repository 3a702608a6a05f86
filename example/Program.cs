using System;
using System.Collections.Generic;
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
            if (stage.Player != null) Animate(stage.Player);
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
        AnimatorStateInfo s = a.GetCurrentAnimatorStateInfo(0);
        string state = s.fullPathHash == 0 ? "-" : s.IsName("Idle") ? "idle" : s.IsName("ikusa_kaihi") ? "dodge" : "attack";
        return state + (a.GetBool("walk") ? " walk" : "") + (p.zako_target != null ? " target " + p.zako_target.name : "");
    }

    static readonly Dictionary<string, bool> was = new Dictionary<string, bool>();
    static float clipEnd;
    static string endEvent;

    // What the character's controller asset plays for the touches driven here: Idle first; a raised attack
    // bool plays its attack state and, at the clip's end, sends its mot_end event; a dodge plays
    // its state; the follow-through returns to Idle.
    static void Animate(ochi_follow p)
    {
        Animator a = p.GetComponent<Animator>();
        if (a.GetCurrentAnimatorStateInfo(0).fullPathHash == 0) a.Play("Idle");
        for (int n = 1; n <= 3; n++)
            if (Rose(a, "at0" + n)) { a.Play("ikusa_at0" + n); clipEnd = Time.time + 0.5f; endEvent = "mot_end" + n; }
        if (Rose(a, "kaihi")) { a.Play("ikusa_kaihi"); clipEnd = Time.time + 0.5f; endEvent = null; }
        if (clipEnd > 0 && Time.time >= clipEnd)
        {
            clipEnd = 0;
            if (endEvent != null) Host.Send(p.gameObject, endEvent);
            else a.Play("Idle");
        }
        if (a.GetBool("fw")) a.Play("Idle");
    }

    static bool Rose(Animator a, string flag)
    {
        bool now = a.GetBool(flag), before;
        was.TryGetValue(flag, out before);
        was[flag] = now;
        return now && !before;
    }

    // Touches: a drag to the right from 3.5 s to 5 s, three taps, then a flick.
    static void Drive(BattleStage stage, float t)
    {
        if (t >= 3.5f && t < 5f) stage.Touch(640 + Math.Min(1, (t - 3.5f) * 2) * 120, 300, true);
        else if (t >= 6 && t < 8.5f) stage.Touch(640, 360, (t - 6) % 0.8f < 0.15f);
        else if (t >= 10 && t < 10.2f) stage.Touch(640 - (t - 10) * 1000, 360, true);
        else stage.Touch(640, 360, false);
    }
}
