/*
 * Checks that a first score_total run stores defaults (o_st1_m 250, item_f1 1) in PlayerPrefs, and
 * that after Host.Reset a new score_total reads the changed stored o_st1_m back.
 */
using UnityEngine;
using Xunit;

public class SaveDataTests : Fresh
{
    [Fact]
    public void FirstRunSavesDefaultsAndALaterLaunchLoadsThem()
    {
        score_total first = Make<score_total>("score");
        Host.Step();
        Assert.Equal(250, first.o_st1_m);
        Assert.Equal(1, PlayerPrefs.GetInt("item_f1"));

        PlayerPrefs.SetInt("o_st1_m", 300);
        Host.Step();
        Host.Reset(dataPath);
        score_total second = Make<score_total>("score");
        Host.Step();
        Assert.Equal(2, second.st_start01);
        Assert.Equal(300, second.o_st1_m);
        Assert.Equal(1000, second.kai1);
        Assert.Empty(Host.Errors);
    }
}
