/*
 * Builds photo mode by hand. It makes a score_total with chara_lv 9 and Serecthair 1, an
 * ochi_tokuten_m, and a CaptureAndShareImage2 sharing its UI objects. It also adds a ch005 prefab
 * whose Head holds two hidden hair children, and six collider pages. Button makes a pose or ok
 * button and steps a frame before it is used.
 */
using System.IO;
using UnityEngine;
using Xunit;

// Photo mode, its scene as the inspector would wire it.
public class PhotoTests : Fresh
{
    readonly ochi_tokuten_m manager;
    readonly GameObject[] pages = new GameObject[6];

    public PhotoTests()
    {
        score_total score = Make<score_total>("score");
        Host.Step();
        score.chara_lv = 9;
        score.Serecthair = 1;
        GameObject m = new GameObject("tokuten_m");
        manager = m.AddComponent<ochi_tokuten_m>();
        CaptureAndShareImage2 capture = m.AddComponent<CaptureAndShareImage2>();
        BattleStage.Fill(manager, "ch005", "chara_m", "pege1", "pege2", "pege3", "pege4", "pege5", "pege6");
        foreach (string f in new[] { "oya", "ui1", "ui2", "title", "title2", "bg0", "bg1", "bg2", "bg3", "bg4", "bg5" })
            typeof(CaptureAndShareImage2).GetField(f).SetValue(capture, typeof(ochi_tokuten_m).GetField(f).GetValue(manager));
        // ch005 is the character expected for chara_lv 9; it shows up as ch005(Clone).
        manager.ch005 = Host.Prefab("ch005");
        manager.ch005.tag = "ochi_main";
        manager.ch005.AddComponent<Animator>();
        manager.ch005.AddComponent<ochi_toku_chara>();
        GameObject head = new GameObject("Head");
        head.transform.SetParent(manager.ch005.transform);
        // Both hair children start inactive, so the first test shows that only hair1, matching
        // Serecthair 1, was turned on.
        for (int i = 0; i < 2; i++)
        {
            GameObject hair = new GameObject("hair" + i);
            hair.transform.SetParent(head.transform);
            hair.SetActive(false);
        }
        foreach (GameObject hidden in new[] { manager.title, manager.title2, manager.bg1, manager.bg2, manager.bg3, manager.bg4, manager.bg5 })
            hidden.SetActive(false);
        for (int i = 0; i < 6; i++)
        {
            pages[i] = new GameObject("pege" + (i + 1));
            pages[i].AddComponent<BoxCollider>();
            // Each page field, pege1 to pege6, is set by name to an object whose collider the pose
            // lock disables.
            typeof(ochi_tokuten_m).GetField("pege" + (i + 1)).SetValue(manager, pages[i]);
        }
        Host.Step(2);
    }

    static GameObject Button<T>(string name) where T : MonoBehaviour, new()
    {
        GameObject b = new GameObject(name);
        b.AddComponent<Animator>();
        BattleStage.Fill(b.AddComponent<T>());
        Host.Step();
        return b;
    }

    [Fact]
    public void TheCharacterForTheLevelShowsWithItsChosenHair()
    {
        GameObject chara = GameObject.Find("ch005(Clone)");
        Assert.NotNull(chara);
        Assert.True(chara.transform.Find("Head/hair1").gameObject.activeSelf);
        Assert.False(chara.transform.Find("Head/hair0").gameObject.activeSelf);
    }

    [Fact]
    public void APoseLocksThePagesUntilItsOkReturnsIt()
    {
        GameObject pose3 = Button<ochi_tokuten_sentaku>("ochi3");
        GameObject pose5 = Button<ochi_tokuten_sentaku>("ochi5");
        GameObject ok = Button<ochi_tokuten_ok>("ok");
        Animator chara = GameObject.Find("ch005(Clone)").GetComponent<Animator>();
        // A pose click sets its bool and swaps c_pose0 for c_pose3. One frame later rock_b is 2
        // and the pages are off, so pose5 is ignored. The pose3 bool clears within 0.3 seconds.
        Host.Send(pose3, "OnClick");
        Assert.True(chara.GetBool("pose3"));
        Assert.False(manager.c_pose0.activeSelf);
        Assert.True(manager.c_pose3.activeSelf);
        Host.Step();
        Assert.Equal(2, manager.rock_b);
        Assert.False(pages[0].GetComponent<BoxCollider>().enabled);
        Host.Send(pose5, "OnClick");
        Assert.False(chara.GetBool("pose5"));
        Host.Run(0.3f);
        Assert.False(chara.GetBool("pose3"));

        // ok sets modori and brings back c_pose0. Within 0.6 seconds ok hides, rock_b returns to 0
        // and the pages take input again, so pose5 now works.
        Host.Send(ok, "OnClick");
        Assert.True(chara.GetBool("modori"));
        Assert.True(manager.c_pose0.activeSelf);
        Assert.False(manager.c_pose3.activeSelf);
        Host.Run(0.6f);
        Assert.False(ok.activeSelf);
        Assert.Equal(0, manager.rock_b);
        Assert.True(pages[5].GetComponent<BoxCollider>().enabled);
        Host.Send(pose5, "OnClick");
        Assert.True(chara.GetBool("pose5"));
    }

    [Fact]
    public void ShotWritesTheScreenshotSharesItAndBringsTheUiBack()
    {
        // English is set only around shot. Right after it, the UI, oya and bg0 are hidden, and
        // title2 plus exactly one of bg1 to bg5 are shown. Three frames later the last share
        // holds, at index 2, a file written under persistentDataPath, and the usual UI is back.
        Application.systemLanguage = SystemLanguage.English;
        manager.shot();
        Application.systemLanguage = SystemLanguage.Japanese;
        Assert.True(manager.title2.activeSelf);
        Assert.False(manager.ui1.activeSelf || manager.oya.activeSelf || manager.bg0.activeSelf);
        int shown = 0;
        foreach (GameObject bg in new[] { manager.bg1, manager.bg2, manager.bg3, manager.bg4, manager.bg5 }) if (bg.activeSelf) shown++;
        Assert.Equal(1, shown);
        Host.Step(3);
        string[] shared = SocialConnector.shared[SocialConnector.shared.Count - 1];
        Assert.StartsWith(Application.persistentDataPath + "/", shared[2]);
        Assert.True(File.Exists(shared[2]));
        Assert.True(manager.ui1.activeSelf && manager.ui2.activeSelf && manager.oya.activeSelf && manager.bg0.activeSelf);
        Assert.False(manager.bg1.activeSelf || manager.bg2.activeSelf || manager.bg3.activeSelf || manager.bg4.activeSelf || manager.bg5.activeSelf);
        Assert.Empty(Host.Errors);
    }
}
