/*
 * Drives menu buttons on a score_total set up with its menu helpers. Click makes an object named
 * after the button, gives it an AudioSource and a ui_botton with a clip, steps a frame and sends
 * OnClick, so the name decides the action. The tests cover battle, material, story, link and clear
 * buttons, the score singleton, and the rock_b lock.
 */
using Novel;
using UnityEngine;
using Xunit;

public class MenuTests : Fresh
{
    readonly score_total score;

    public MenuTests()
    {
        GameObject s = new GameObject("score");
        score = s.AddComponent<score_total>();
        s.AddComponent<GoogleMobileAdsDemoScript>();
        Make<PlacementExample>("PlacementExample");
        Make<FadeManager>("fade");
        Host.Step();
    }

    GameObject Click(string name)
    {
        GameObject button = new GameObject(name);
        button.AddComponent<AudioSource>();
        button.AddComponent<ui_botton>().audioClip = new AudioClip { name = "click" };
        Host.Step();
        Host.Send(button, "OnClick");
        return button;
    }

    [Fact]
    public void BattleButtonResetsTheRoundAndFadesIntoTheBattleScene()
    {
        // item_lock and model_count_j start nonzero, so the battle button's reset of them to 0 can
        // be seen.
        score.item_lock = 1;
        score.model_count_j = 3;
        GameObject button = Click("ikusa_b");
        Assert.Equal(1, score.faze);
        Assert.Equal(0, score.item_lock);
        Assert.Equal(0, score.model_count_j);
        Assert.Same(button.GetComponent<ui_botton>().audioClip, button.GetComponent<AudioSource>().clip);
        // No scene has loaded at 0.2 seconds; by 0.5 seconds the fade has loaded ochi_ikusa_main.
        Host.Run(0.2f);
        Assert.Empty(Host.LoadedScenes);
        Host.Run(0.3f);
        Assert.Equal(new[] { "ochi_ikusa_main" }, Host.LoadedScenes);
        // Unity's == reports destroyed objects as null, so this shows the load did not destroy the
        // score object.
        Assert.True(score != null, "the score object survives the load");
        Assert.True(FadeManager.Instance != null);
        Assert.Empty(Host.Errors);
    }

    [Fact]
    public void SecondScoreObjectAfterALoadDestroysItselfAndTheFirstStays()
    {
        Click("ikusa_b");
        Host.Run(0.5f);
        // A second score_total made after the load destroys itself in its first frame, and
        // Instance still returns the first one.
        score_total second = Make<score_total>("score");
        Host.Step();
        Assert.True(second == null);
        Assert.Same(score, SingletonMonoBehaviour<score_total>.Instance);
    }

    [Fact]
    public void MaterialButtonStartsAQuestOnTheRoad()
    {
        Click("sozai_b3");
        Host.Step();
        Assert.Equal(0, score.quest_type);
        Assert.Equal(3, score.st_lv);
        Assert.Equal(1, score.load_s);
        Assert.Equal(new[] { "road" }, Host.LoadedScenes);
    }

    [Fact]
    public void StoryButtonPicksTheScenarioForTheLanguage()
    {
        // The language is set just before each click: English plays tall/scene2e and Japanese
        // plays tall/scene2. Only the last two scenarios are compared.
        Application.systemLanguage = SystemLanguage.English;
        Click("sucsess2");
        Application.systemLanguage = SystemLanguage.Japanese;
        Click("sucsess2");
        var played = NovelSingleton.StatusManager.scenarios;
        Assert.Equal(new[] { "tall/scene2e", "tall/scene2" }, played.GetRange(played.Count - 2, 2));
        Assert.Equal(2, score.eve);
    }

    [Fact]
    public void LinkButtonOpensItsStoreAddress()
    {
        Click("r_oku");
        Assert.Single(Application.OpenedURLs);
        Assert.EndsWith("id=com.mirinix2.okusuri", Application.OpenedURLs[0]);
    }

    [Fact]
    public void ClearRecordsTheEndingAndResetsTheRound()
    {
        // With ending 2, the clear sets ending_3 and saves syukai as 4 + 1 = 5. It also resets
        // st3_rock to 0, st1_rock to 1, st2_m to 700 and kai1 to 1000, then loads the title scene
        // within 3.1 seconds.
        score.ending = 2;
        score.syukai = 4;
        score.st3_rock = 1;
        score.st2_m = 5;
        score.kai1 = 7;
        Click("ok_clear");
        Assert.Equal(1, PlayerPrefs.GetInt("jiji8_2"));
        Assert.Equal(1, PlayerPrefs.GetInt("kami_end"));
        Assert.Equal(1, PlayerPrefs.GetInt("ending_3"));
        Assert.Equal(5, PlayerPrefs.GetInt("syukai"));
        Assert.Equal(0, score.st3_rock);
        Assert.Equal(1, score.st1_rock);
        Assert.Equal(700, score.st2_m);
        Assert.Equal(1000, score.kai1);
        Host.Run(3.1f);
        Assert.Equal(new[] { "tittle0" }, Host.LoadedScenes);
    }

    [Fact]
    public void LockedButtonsDoNothing()
    {
        score.rock_b = true;
        Click("ikusa_b");
        Click("r_oku");
        Click("ok_clear");
        // Four seconds outlasts the delays of the battle and clear buttons, so no scene loading
        // shows that they were blocked.
        Host.Run(4);
        Assert.Equal(0, score.faze);
        Assert.Empty(Application.OpenedURLs);
        Assert.Empty(Host.LoadedScenes);
        Assert.Equal(0, PlayerPrefs.GetInt("syukai"));
    }
}
