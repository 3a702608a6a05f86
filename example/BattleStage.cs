using System;
using System.Reflection;
using UnityEngine;
using AssemblyCSharp;

/// <summary>
/// Does what the battle scene ("ochi_ikusa_main") and the scenes before it would do: makes the
/// scene's objects with the real scripts and wires what the inspector would. Prefab and object
/// fields the scene leaves to art get blank placeholders.
/// </summary>
public class BattleStage
{
    public score_total score;
    public chara_hyouji cam_top;
    public ochi_timmer timmer;
    public syoutai syoutai;
    public GameObject zakochara, jyoutai, hitu_gage, boshp;
    public GameObject enemyPrefab;

    // Where the screen's touches go: the play area gets OnPress as NGUI would send it.
    public void Touch(float x, float y, bool down)
    {
        if (down && !Input.GetKey(KeyCode.Mouse0)) Host.Send(jyoutai, "OnPress", true);
        Host.Pointer(x, y, down);
    }

    public ochi_follow Player { get { return cam_top.chara_m == null ? null : cam_top.chara_m.GetComponent<ochi_follow>(); } }

    // st_lv picks the stage's enemies; buttle_tuto 1 means the tutorial was done, so the timer
    // starts with the round.
    public static BattleStage Build(int st_lv = 1, int enemies = 3)
    {
        BattleStage s = new BattleStage();
        GameObject scoreObj = new GameObject("score");
        s.score = scoreObj.AddComponent<score_total>();
        scoreObj.AddComponent<GoogleMobileAdsDemoScript>();
        new GameObject("fade").AddComponent<FadeManager>();
        Host.Step();
        s.score.st_lv = st_lv;
        s.score.buttle_tuto = 1;

        GameObject shake = new GameObject("ShakeCamera");
        shake.AddComponent<ShakeCamera>();
        GameObject cam = new GameObject("Main Camera");
        cam.tag = "MainCamera";
        cam.AddComponent<Camera>();
        camera_fade fade = cam.AddComponent<camera_fade>();
        cam.transform.SetParent(shake.transform);
        cam.transform.position = new Vector3(0, 8, -12);
        cam.transform.rotation = Quaternion.Euler(30, 0, 0);

        s.jyoutai = new GameObject("jyoutai");
        s.jyoutai.AddComponent<fin_hani>();
        s.hitu_gage = new GameObject("hitu_gage");
        s.hitu_gage.AddComponent<hitu_gage>();
        GameObject hp = new GameObject("ochi_hp");
        hp.AddComponent<UILabel>();
        hp.AddComponent<ochi_hp>();
        GameObject sound = new GameObject("ochi_sound_main");
        sound.AddComponent<AudioSource>();
        ochi_sound_main sound_main = sound.AddComponent<ochi_sound_main>();
        Fill(sound_main);
        s.boshp = new GameObject("boshp");
        Fill(s.boshp.AddComponent<boss_hp>());
        s.boshp.SetActive(false);

        GameObject squads = new GameObject("syoutai");
        s.zakochara = new GameObject("zakochara");
        s.zakochara.transform.SetParent(squads.transform);
        GameObject b_pos = new GameObject("b_pos");
        for (int i = 0; i < 3; i++)
        {
            GameObject p = new GameObject("b_pos" + i);
            p.transform.SetParent(b_pos.transform);
            p.transform.position = new Vector3(-10 + 10 * i, 0, 15);
        }
        s.enemyPrefab = Enemy("zako_st" + st_lv);
        GameObject bossPrefab = Enemy("boss_stb" + st_lv);
        s.syoutai = squads.AddComponent<syoutai>();
        s.syoutai.camera_fade = fade;
        s.syoutai.ochi_sound_main = sound_main;
        s.syoutai.boss_hp = s.boshp;
        s.syoutai.retChild = s.zakochara;
        s.syoutai.jikansa_f = 1;
        typeof(syoutai).GetField("ene0" + st_lv).SetValue(s.syoutai, s.enemyPrefab);
        typeof(syoutai).GetField("ene0" + st_lv + "_b").SetValue(s.syoutai, bossPrefab);
        Fill(s.syoutai);
        for (int i = 0; i < enemies; i++)
        {
            GameObject e = UnityEngine.Object.Instantiate(s.enemyPrefab);
            e.name = s.enemyPrefab.name;
            e.transform.SetParent(s.zakochara.transform);
            e.transform.position = new Vector3(-4 + 4 * i, 0, 8);
        }

        GameObject t = new GameObject("timmer");
        t.AddComponent<UILabel>();
        s.timmer = t.AddComponent<ochi_timmer>();
        s.timmer.syoutai = s.syoutai;
        Fill(s.timmer);

        GameObject top = new GameObject("cam_top");
        s.cam_top = top.AddComponent<chara_hyouji>();
        s.cam_top.main_stage = false;
        s.cam_top.camera_fade = fade;
        s.cam_top.babaa = PlayerPrefab("ba01");
        s.cam_top.babaa_b = PlayerPrefab("ba01_b");
        Fill(s.cam_top, "chara_m", "baba_m");
        return s;
    }

    // The player's prefab: the character with its Animator, body and colliders.
    static GameObject PlayerPrefab(string name)
    {
        GameObject p = Body(name, "big_ba", 10);
        Fill(p.AddComponent<ochi_follow>(), "zako_target");
        Bone(p, "Hips", "waist2");
        return p;
    }

    // A rigged character prefab: Animator, body, capsule and ragdoll switch.
    static GameObject Body(string name, string tag, int layer)
    {
        GameObject b = Host.Prefab(name);
        b.tag = tag;
        b.layer = layer;
        b.AddComponent<Animator>();
        b.AddComponent<Rigidbody>();
        b.AddComponent<CapsuleCollider>();
        b.AddComponent<RagdollHelper2>();
        return b;
    }

    // An enemy prefab: zako with its Animator, agent, body, collider and HP bar.
    static GameObject Enemy(string name)
    {
        GameObject e = Body(name, "ene_hon", 9);
        e.AddComponent<NavMeshAgent>();
        e.AddComponent<Pausable>();
        zako z = e.AddComponent<zako>();
        GameObject bar = new GameObject("hp");
        bar.transform.SetParent(e.transform);
        hp_bar hb = bar.AddComponent<hp_bar>();
        GameObject fill = new GameObject("bar");
        fill.transform.SetParent(bar.transform);
        hb.bar = fill;
        z.hp_obj = bar;
        z.kirimomi = Corpse("kirimomi");
        z.kirimomi_tate = Corpse("kirimomi_tate");
        z.b_die = Corpse("b_die");
        Fill(z, "tank", "ochi", "kirimomi_wtu", "ya_utu");
        Bone(e, "waist", "waist");
        if (name.StartsWith("boss")) Bone(e, "kumi_ba", "boss");
        return e;
    }

    // What a fallen enemy leaves.
    static GameObject Corpse(string name)
    {
        GameObject c = Host.Prefab(name);
        c.AddComponent<kirimomi_s>();
        return c;
    }

    // A child bone with its own kinematic body and trigger collider, as the rigged models have.
    static void Bone(GameObject owner, string name, string tag)
    {
        GameObject b = new GameObject(name);
        b.tag = tag;
        b.transform.SetParent(owner.transform);
        b.transform.localPosition = new Vector3(0, 1, 0);
        b.AddComponent<Rigidbody>();
        b.AddComponent<SphereCollider>().radius = 0.2f;
    }

    // Gives every unset public object field a blank placeholder of its type, but for the fields
    // the script sets itself (skip).
    public static void Fill(Component c, params string[] skip)
    {
        foreach (FieldInfo f in c.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public))
        {
            if (Array.IndexOf(skip, f.Name) >= 0) continue;
            object v = f.GetValue(c);
            if (v is UnityEngine.Object ? (UnityEngine.Object)v != null : v != null) continue;
            Type t = f.FieldType;
            if (t == typeof(GameObject)) f.SetValue(c, Host.Prefab(f.Name));
            else if (t == typeof(Transform)) f.SetValue(c, Host.Prefab(f.Name).transform);
            else if (t == typeof(AudioClip)) f.SetValue(c, new AudioClip { name = f.Name });
            else if (t == typeof(AnimationClip)) f.SetValue(c, new AnimationClip { name = f.Name });
            else if (typeof(Component).IsAssignableFrom(t) && !t.IsAbstract) f.SetValue(c, Host.Prefab(f.Name).AddComponent(t));
        }
    }
}
