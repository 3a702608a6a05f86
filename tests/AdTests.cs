/*
 * Checks the ad shown when score_total resumes from pause. With douga_on at 3, the second counted
 * resume calls ShowInterstitial then PreloadInterstitial and ends the time3 timer. A resume
 * flagged by tap_action only clears the flag.
 */
using UnityEngine;
using Xunit;

public class AdTests : Fresh
{
    readonly GameObject score;
    readonly tes_timer time3;

    public AdTests()
    {
        score = new GameObject("score");
        score.AddComponent<score_total>().douga_on = 3;
        time3 = Make<tes_timer>("time3");
        time3.nokori = 600;
        Host.Step();
        // Cleared after the start-up frame, so each test compares only the ad calls it causes, in
        // order.
        AppLovin.calls.Clear();
    }

    [Fact]
    public void EverySecondResumeShowsAnAdThatEndsThePickedRoomTimer()
    {
        Host.Send(score, "OnApplicationPause", false);
        Assert.DoesNotContain("ShowInterstitial", AppLovin.calls);
        Host.Send(score, "OnApplicationPause", false);
        Assert.Equal(new[] { "ShowInterstitial", "PreloadInterstitial" }, AppLovin.calls);
        Assert.True(time3.owari);
        Assert.Equal(0, time3.nokori);
    }

    [Fact]
    public void ATapActionResumeIsUsedUpWithoutCounting()
    {
        score.GetComponent<score_total>().tap_action = true;
        Host.Send(score, "OnApplicationPause", false);
        Host.Send(score, "OnApplicationPause", false);
        Assert.Empty(AppLovin.calls);
        Assert.False(score.GetComponent<score_total>().tap_action);
        Host.Send(score, "OnApplicationPause", false);
        Assert.Contains("ShowInterstitial", AppLovin.calls);
    }
}
