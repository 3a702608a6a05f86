/*
 * Exercises small game behaviours one fact at a time, each on its own scene objects built with
 * Body and Bone. Frames are advanced one at a time with Host.Step, or by seconds with Host.Run.
 * Contacts come from moving a Rigidbody body onto or off a collider between steps, so no forces
 * are involved. Assertions read the components' public fields, active flags and collider states
 * directly.
 */
using UnityEngine;
using Xunit;

// The small behaviours.
public class SmallBehaviourTests : Fresh
{
    /// <summary>
    /// Builds a named object at the given point with a Rigidbody and a BoxCollider. trigger picks a
    /// trigger volume or a solid collider.
    /// </summary>
    static GameObject Body(string name, Vector3 at, bool trigger = false)
    {
        GameObject g = new GameObject(name);
        g.transform.position = at;
        g.AddComponent<Rigidbody>();
        g.AddComponent<BoxCollider>().isTrigger = trigger;
        return g;
    }

    [Fact]
    public void PlantHidesCountsAndComesBackOnlyForOchiObjects()
    {
        ochi_wakame_m m = Make<ochi_wakame_m>("wakame_m");
        m.kaihuku_speed = 2;
        GameObject plant = new GameObject("wakame");
        plant.AddComponent<BoxCollider>().isTrigger = true;
        ochi_wakame w = plant.AddComponent<ochi_wakame>();
        BattleStage.Fill(w);
        w.ochi_wakame_m = m;
        // A body named zako enters the plant's trigger first, and tennsu is expected to stay at 0
        // for it; only the later ochi_body counts.
        GameObject other = Body("zako", new Vector3(5, 0, 0));
        // The body gets a frame away from the plant before it is moved in, so the overlap that
        // follows is a new entry.
        Host.Step();
        other.transform.position = Vector3.zero;
        Host.Step(2);
        Assert.Equal(0, m.tennsu);
        GameObject ochi = Body("ochi_body", new Vector3(5, 5, 0));
        Host.Step();
        ochi.transform.position = Vector3.zero;
        Host.Step(2);
        Assert.Equal(1, m.tennsu);
        Assert.False(w.hyouji_obj.activeSelf);
        Assert.False(plant.GetComponent<BoxCollider>().enabled);
        Assert.NotNull(GameObject.Find("eff(Clone)"));
        // The body leaves, and 2.1 seconds runs just past the kaihuku_speed of 2 set above. The
        // plant and its collider are expected back, and tennsu stays at 1, so the return is not
        // counted again.
        ochi.transform.position = new Vector3(5, 5, 0);
        Host.Run(2.1f);
        Assert.True(w.hyouji_obj.activeSelf);
        Assert.True(plant.GetComponent<BoxCollider>().enabled);
        Assert.Equal(1, m.tennsu);
    }

    [Fact]
    public void WaveFliesAlongItsFacingAndEndsAfterTwoSecondsOrAtAWall()
    {
        GameObject wave = Body("wave", Vector3.zero, true);
        // A 90 degree turn about Y points local forward along +X. After one second the wave is
        // expected at x 20, so it moves 20 units per second.
        wave.transform.rotation = Quaternion.Euler(0, 90, 0);
        wave.AddComponent<ochi_wave>();
        Host.Run(1);
        Assert.Equal(20, wave.transform.position.x, 0);
        // This brings the total past two seconds; Unity's overloaded == reports a destroyed object
        // as null.
        Host.Run(1.05f);
        Assert.True(wave == null);

        // The second wave keeps the default +Z facing, and a solid wall stands 5 units ahead. At
        // 20 units per second it reaches the wall in about 0.25 seconds, well before the
        // two-second limit.
        GameObject wave2 = Body("wave", Vector3.zero, true);
        wave2.AddComponent<ochi_wave>();
        GameObject wall = new GameObject("wall");
        wall.transform.position = new Vector3(0, 0, 5);
        wall.AddComponent<BoxCollider>();
        Host.Run(0.5f);
        Assert.True(wave2 == null);
    }

    [Fact]
    public void RagdollTakesThePoseAndIsFlungPerCase()
    {
        // col_r sits at x 50 and col_l at x -50. Once col_touch is set on col_r, the case 1
        // Generate below is expected to turn col_r's collider off for about a second.
        col_r right = Body("col_r", new Vector3(50, 0, 0)).AddComponent<col_r>();
        Body("col_l", new Vector3(-50, 0, 0)).AddComponent<col_l>();
        GameObject cannon = new GameObject("item07_m");
        item5_mot taihou = cannon.AddComponent<item5_mot>();
        GameObject original = new GameObject("ba01");
        original.transform.position = new Vector3(1, 0, 2);
        // Source pose: Hips turned 10 degrees about X and Spine 30 about Z, with no Rigidbodies.
        // The prefab repeats the same bone names with Rigidbodies, and the assertions find its
        // bones by those names.
        Transform hips = Bone("Hips", original.transform, false);
        Bone("Spine", hips, false).localRotation = Quaternion.Euler(0, 0, 30);
        hips.localRotation = Quaternion.Euler(10, 0, 0);

        GameObject prefab = Host.Prefab("ragdoll");
        prefab.AddComponent<return_model>();
        Bone("Spine", Bone("Hips", prefab.transform, true), true);
        RagdollGenerator gen = Make<RagdollGenerator>("generator");
        gen.ragdollPrefab = prefab;
        Host.Step();
        right.col_touch = true;

        // The generator is expected to move to the second argument, (3, 0, 0). Case 1 is the fling
        // checked here; case 2 below sets the cannon's taihou flag.
        gen.Generate(original.transform, new Vector3(3, 0, 0), 0, 1);
        GameObject ragdoll = GameObject.Find("ragdoll(Clone)");
        Assert.True(ragdoll.GetComponent<return_model>().retarn_state);
        Assert.Equal(new Vector3(1, 0, 2), ragdoll.transform.position);
        Transform rh = ragdoll.transform.Find("Hips");
        Assert.True(Quaternion.Angle(hips.localRotation, rh.localRotation) < 0.01f);
        Assert.True(Quaternion.Angle(Quaternion.Euler(0, 0, 30), rh.Find("Spine").localRotation) < 0.01f);
        // Hips and Spine get different velocities, and the exact values pin the case 1 fling for
        // each bone.
        Assert.Equal(new Vector3(5, 4.5f, -2.5f), rh.GetComponent<Rigidbody>().velocity);
        Assert.Equal(new Vector3(0, 1.5f, -1.5f), rh.Find("Spine").GetComponent<Rigidbody>().velocity);
        Assert.False(right.GetComponent<BoxCollider>().enabled);
        Assert.Equal(new Vector3(3, 0, 0), gen.transform.position);
        Host.Run(1.05f);
        Assert.True(right.GetComponent<BoxCollider>().enabled);

        gen.Generate(original.transform, Vector3.zero, 0, 2);
        Assert.True(taihou.taihou);
    }

    /// <summary>
    /// Adds a child bone that keeps its local placement (SetParent with false). It gets a Rigidbody
    /// only when body is true, so source bones have none and prefab bones do.
    /// </summary>
    static Transform Bone(string name, Transform parent, bool body)
    {
        GameObject b = new GameObject(name);
        b.transform.SetParent(parent, false);
        if (body) b.AddComponent<Rigidbody>();
        return b.transform;
    }

    [Fact]
    public void WallsKeepTheirContactAndHideForASecond()
    {
        GameObject wall = new GameObject("col_l");
        wall.AddComponent<BoxCollider>();
        col_l l = wall.AddComponent<col_l>();
        GameObject body = Body("item", new Vector3(0, 5, 0));
        // col_touch follows contact: false while the body is 5 above, true once it overlaps the
        // wall, false again after it leaves. Each move gets two steps before the check.
        Host.Step(2);
        Assert.False(l.col_touch);
        body.transform.position = Vector3.zero;
        Host.Step(2);
        Assert.True(l.col_touch);
        body.transform.position = new Vector3(0, 5, 0);
        Host.Step(2);
        Assert.False(l.col_touch);
        // hihyouji turns the wall's collider off, and it is expected back after about one second.
        l.hihyouji();
        Assert.False(wall.GetComponent<BoxCollider>().enabled);
        Host.Run(1.05f);
        Assert.True(wall.GetComponent<BoxCollider>().enabled);
    }

    [Fact]
    public void RadarFollowsTheCharacterAtItsFirstOffset()
    {
        BattleStage stage = BattleStage.Build();
        GameObject r = new GameObject("radar");
        r.transform.position = new Vector3(0, 10, 0);
        r.AddComponent<radar>();
        // The radar starts 10 above the origin. After the character moves to (4, 0, 4), the radar
        // is expected to keep its first offset and end at (4, 10, 4).
        Host.Step(3);
        stage.Player.transform.position = new Vector3(4, 0, 4);
        Host.Run(2);
        Assert.True(Vector3.Distance(new Vector3(4, 10, 4), r.transform.position) < 0.01f);
    }

    [Fact]
    public void MainStageShowsBothCharacters()
    {
        Make<score_total>("score");
        chara_hyouji top = new GameObject("cam_top").AddComponent<chara_hyouji>();
        top.main_stage = true;
        top.ch1 = Host.Prefab("ch1");
        top.babaa = Host.Prefab("babaa");
        top.babaa.transform.position = new Vector3(0, 1, 2);
        Host.Step();
        Assert.Equal("ch1(Clone)", top.chara_m.name);
        // babaa sits at x 0, and its copy baba_m is expected at x 0.95 with Y and Z kept.
        Assert.Equal(new Vector3(0.95f, 1, 2), top.baba_m.transform.position);
    }

    [Fact]
    public void OneOfTheTwoSlowCamerasComesOn()
    {
        slo_camera s = Make<slo_camera>("slo");
        s.cam1 = new GameObject("cam1");
        s.cam2 = new GameObject("cam2");
        s.cam1.SetActive(false);
        s.cam2.SetActive(false);
        Host.Step();
        // XOR requires exactly one of the two cameras to be active, whichever it is.
        Assert.True(s.cam1.activeSelf ^ s.cam2.activeSelf);
    }

    [Fact]
    public void ParticleObjectTurnsOffOnceItsSystemStops()
    {
        GameObject fx = new GameObject("fx");
        ParticleSystem ps = fx.AddComponent<ParticleSystem>();
        fx.AddComponent<particle_deactive>();
        // Two steps with the system running leave the object on. Only the step after Stop turns it
        // off.
        Host.Step(2);
        Assert.True(fx.activeSelf);
        ps.Stop();
        Host.Step();
        Assert.False(fx.activeSelf);
    }

    [Fact]
    public void TankLabelShowsTheDamageWhenItChanges()
    {
        score_total score = Make<score_total>("score");
        score.bou_damege = 7;
        GameObject label = new GameObject("tank");
        label.AddComponent<UILabel>();
        label.AddComponent<tank_label>();
        // The label is expected to show bou_damege as text and to follow each change on the next
        // step.
        Host.Step();
        Assert.Equal("7", label.GetComponent<UILabel>().text);
        score.bou_damege = 12;
        Host.Step();
        Assert.Equal("12", label.GetComponent<UILabel>().text);
    }
}
