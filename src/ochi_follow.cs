/*
 * Controls a player character: Update reads one touch or mouse button each frame and sorts it into
 * a tap, a drag or a flick, then turns these into animator bools and movement flags, and
 * FixedUpdate turns those flags into Rigidbody velocity and rotation. Attacks chain when a tap
 * made during an attack state is buffered in tapon and read by the mot_end* callbacks, which pick
 * the next motion. Damage comes in through the public *_damege methods, which only set odm_hit
 * flags for the next Update to apply. Start has to run before any of this, because it caches every
 * scene component and sets the mode from the spawned object's name. Game state is shared through
 * score_total, ochi_timmer, syoutai and camera_fade, and many short methods are named callbacks
 * run through Invoke strings.
 */
using System.Collections.Generic;
using UnityEngine;
using System.Collections;
using GoogleMobileAds.Api;
using System;
using AssemblyCSharp;


/// <summary>
/// Start and later methods fetch an Animator, Rigidbody, Collider, CapsuleCollider and
/// RagdollHelper2 from this same GameObject and use them without null checks, so all of them have
/// to be present.
/// </summary>
public class ochi_follow : MonoBehaviour
{
    private GoogleMobileAdsDemoScript GoogleMobileAdsDemoScript;

    /// <summary>
    /// Input locks. all_rock sets all three and all_rock_false clears them. master_tap blocks tap
    /// attacks and charging, master_fric blocks flicks, and master_move blocks dragging and
    /// charging.
    /// </summary>
    public bool master_tap;
    public bool master_fric;
    public bool master_move;

    private chara_hyouji chara_hyouji;

    AnimatorStateInfo currentBaseState;
    public int kougeki_zako;
    private zako_kougeki zako_kougeki;
    private ochi_hp ochi_hp;
    /// <summary>
    /// Attack power from the equipment level: Start and kime_end_on set it to 10, 20, 40, 80 or 160
    /// for soubi_f 0 to 4, doubling at each level, and hp_kei multiplies it further.
    /// </summary>
    public float ochi_kougeki;
    private Vector3 offset;
    public float smoothing = 0.01f;
    /// <summary>
    /// One-frame request, consumed at the top of the next Update, which ends the trails and sets
    /// the "fw" animator bool.
    /// </summary>
    private bool fw_f;


    protected Animator anim;
    int speedId;
    public GameObject at01hit;
    public GameObject at02hit;
    public GameObject at03hit;
    public GameObject at04hit;
    public GameObject at05hit;
    public GameObject at06hit;
    public GameObject at07hit;
    public GameObject at_sp_hit;
    public GameObject attotuhit;
    public GameObject at_pro_at;
    public GameObject at_pro_at2;
    public GameObject at_walk_at;

    private hitu_gage hitu_gage;
    private fin_hani fin_hani;
    public GameObject zako_target;

    public GameObject yari0_r;
    public GameObject yari1_r;
    public GameObject yari2_r;
    public GameObject yari3_r;
    public GameObject yari4_r;
    public GameObject yari0_l;
    public GameObject yari1_l;
    public GameObject yari2_l;
    public GameObject yari3_l;
    public GameObject yari4_l;
    public GameObject razer;
    public bool razer_tyu;

    public GameObject sp_ef;
    public GameObject tame_ef;
    public GameObject kaihou_ef;

    public GameObject totu_ef;
    GameObject totu_ef_i;
    public GameObject totu_ef_pos;

    public GameObject kaen_ef;
    public GameObject koori_ef;
    GameObject kaen_ef_i;

    public Xft.XWeaponTrail SimpleTrail;
    public Xft.XWeaponTrail SimpleTrail2;
    public Xft.XWeaponTrail Trail_leg_r;
    public Xft.XWeaponTrail Trail_leg_l;

    private ShakeCamera ShakeCamera;

    public GameObject hit_s;
    public GameObject hit_m;
    public GameObject hit_l;
    public GameObject eff_pos;
    GameObject eff_pos_i;



    /// <summary>
    /// Screen-space distance in pixels between the press position and the current or release
    /// position. More than 20 while held counts as a drag, and more than 80 on release counts as a
    /// flick.
    /// </summary>
    float dis_frick;
    /// <summary>
    /// isFlick stays true for 0.8 s after a press and isClick for 0.4 s, and these windows separate
    /// a flick and a tap from a slow release.
    /// </summary>
    private bool isFlick;
    private bool isClick;


    bool kaiten;
    bool front_idou;
    bool n_idou;
    Vector3 touchStartPos;
    Vector3 touchEndPos;
    Vector3 tapStartPos;
    Vector3 tapEndPos;
    /// <summary>
    /// Converts drag pixels into velocity. With 0.04, a drag of 100 px to the right gives x = 4.
    /// ChangeClip raises it to 0.1 for the swapped clip set.
    /// </summary>
    float movePower = 0.04f;
    public Vector3 point;
    public Vector3 velocity;
    float directionX;
    float directionY;
    float radian;
    score_total score_t;
    float x;
    float z;
    Vector3 desiredVelocity;
    /// <summary>
    /// Multiplier on the sokudo vector while homing on a target. sokudo already triples the offset,
    /// so the velocity becomes 6 times the offset.
    /// </summary>
    float at_s = 2f;

    bool totu_idou;
    bool tapon;
    bool dm_start_f;
    /// <summary>
    /// While true, every FixedUpdate steers the Rigidbody toward zako_target, or forward when there
    /// is none. stop_m clears it.
    /// </summary>
    bool atk_idou;
    bool atk_idou2;
    float atk_end_timing;
    /// <summary>
    /// Set on every frame the base layer is in an attack, damage or get-up state, and cleared at
    /// Idle. While set, drag input changes no velocity.
    /// </summary>
    bool at_rock;
    /// <summary>
    /// The initial value is replaced in Start by a mask of every layer except the one this object
    /// was on at Start.
    /// </summary>
    int layerMask = 1 << 10;

    /// <summary>
    /// When true, a tap is buffered in tapon for the next chain step instead of starting a new
    /// attack through ichigekime.
    /// </summary>
    bool f_inpact;

    bool mrock_totu;

    public GameObject cam_sp;
    GameObject cam_sp_i;
    public GameObject cam_shibou;
    public GameObject cam_shibou2;
    GameObject cam_shibou_i;
    public GameObject cam_slo;
    public GameObject cam_kime;
    public GameObject cam_kime2;
    public GameObject cam_start;
    public GameObject cam_time;

    bool ene_kaiten;
    bool ene_kaiten2;


    float iryoku;
    public bool idoufw;
    float speed_mag;
    bool dm_rock;
    float dis_zako;
    bool at_idou_loop;
    /// <summary>
    /// Counts attacks started at close range. two_geki_ful resets it 3 s after the last one, and
    /// kensaku compares it with 1 to choose the approach motion.
    /// </summary>
    int syogeki_kaisu;

    /// <summary>
    /// Pending small, medium and large hits. Update clears each one on the frame after it is set,
    /// whether or not the hit is applied.
    /// </summary>
    public bool odm_hit;
    public bool odm_hit_m;
    public bool odm_hit_l;

    bool sp_dm;
    public bool sp_tame;
    public bool sp_tame2;
    bool hutobi_f;
    public bool cont_on;
    public bool mup;
    public bool tukami;

    public bool fade_anim;

    Rigidbody rb;
    private Vector3 zVel;

    /// <summary>
    /// 0 while alive. life_keisan sets it to 1 once HP reaches zero, and after that input is
    /// ignored and hits use the "hutobi" motion.
    /// </summary>
    public int shibou;

    public bool fail_ui;
    public bool comp_ui;
    public bool start_ui;
    public bool time_ui;
    public ochi_timmer timmer;
    string overridefw = "f2_fw 2";
    string overridewalk = "ikusa_walk";
    string overriderun01 = "ikusa_run01";
    string overriderun02 = "ikusa_run02";

    public bool game_end;
    bool time_out_f;
    bool q_faild_f;

    private RaycastHit hit;
    /// <summary>
    /// Setting this to 1 from outside makes Update start slow motion once and then moves it to 2,
    /// so the trigger does not repeat.
    /// </summary>
    public int stels;

    float ochi_m_hp;

    public bool kaen_dm;

    /// <summary>
    /// Throttles the fire or ice effect to once per second. fire_inter_ful clears it.
    /// </summary>
    bool kaen_ef_inter;

    public bool st_rock;

    public bool tutorial;
    public bool tuto_tap;
    public bool tuto_tame;
    public bool tuto_flic;
    public int tuto_idou_f;
    public int tuto_tap_f;
    public int tuto_flic_f;
    public int tuto_tame_f;
    public int tuto_razer_f;
    public GameObject vo1;
    GameObject vo1_i;
    public GameObject vo2;
    GameObject vo2_i;
    public GameObject vo3;
    GameObject vo3_i;
    public GameObject vo4;
    GameObject vo4_i;
    public GameObject vo5;
    GameObject vo5_i;
    GameObject vmake1_i;

    public GameObject kachi1;
    GameObject kachi1_i;

    public GameObject vhuri1;
    GameObject vhuri1_i;
    public GameObject vhuri2;
    GameObject vhuri2_i;
    public GameObject vhuri3;
    GameObject vhuri3_i;
    public GameObject vhuri4;
    GameObject vhuri4_i;
    public GameObject vhuri5;
    GameObject vhuri5_i;
    public GameObject vhuri6;
    GameObject vhuri6_i;
    public GameObject vhuri7;
    GameObject vhuri7_i;
    public GameObject vtame;
    GameObject vtame_i;
    public GameObject vrazer;
    GameObject vrazer_i;
    public GameObject v_r_dm1;
    GameObject v_r_dm1_i;
    public GameObject v_run;
    GameObject v_run_i;
    bool run_f_one;
    bool tame_s;
    /// <summary>
    /// Set once in Start to a whole number from 0 to 99 inclusive, because the integer form of
    /// Random.Range excludes its upper bound.
    /// </summary>
    int v_ran;

    public bool sp_hit;

    private ochi_sound_main ochi_sound_main;
    private syoutai syoutai;
    /// <summary>
    /// Chooses which of the three motions kensaku plays: 0 picks the first, 1 the second through
    /// atmot2, and 2 the third followed by at047. at042 sets it to 1 and at044 to 2, and
    /// sumiwake_off puts it back to 0 two seconds after a chain ends.
    /// </summary>
    int mot_sumiwake;
    /// <summary>
    /// Attack route: 0 for "ba01(Clone)", and 1 or 2 for "ba01_b(Clone)" depending on
    /// syoutai.boss_tou. ochi_sp also forces it to 1, and ichigekime, the flick and shibou_com
    /// branch on it.
    /// </summary>
    public int big_ba;

    /// <summary>
    /// Grapple state: 0 means none, 1 means being pulled toward kumi_ba in FixedUpdate, 2 means
    /// arrived and the grapple game has started, and 3 lets a tap run the b_atk03 attack on the
    /// waist target.
    /// </summary>
    public int big_tukami;

    GameObject kumi_ba;

    zako zako;

    public GameObject kumi_camera;
    GameObject kumi_camera_i;
    public GameObject waza_camera1;
    GameObject waza_camera1_i;
    public GameObject waza_camera2;
    GameObject waza_camera2_i;
    public GameObject waza_camera3;
    public GameObject waza_camera4;
    public GameObject waza_camera5;
    public GameObject waza_camera6;

    Vector3 zako_pos;
    GameObject zako_pos_o;

    public bool kumi_seihi;

    [SerializeField]
    AnimationClip fw_clip;
    [SerializeField]
    AnimationClip walk_clip;

    AnimatorOverrideController overrideController; //上書き用のオーバーライドコントローラ
    bool finish_idou;

    private Rigidbody[] rigidBodies;
    private Rigidbody myrigid;
    private bool boss_on_f;

    public GameObject waist;
    float p_k_kougeki;

    public GameObject foot_eff;
    GameObject foot_eff_i;
    public GameObject hit_eff_p;
    GameObject hit_eff_p_i;
    public GameObject pro_eff_pos;
    public GameObject hedbad_eff_pos;
    public GameObject el_eff_pos;


    float ry_self;
    /// <summary>
    /// Toggles between 0 and 1 so that successive kensaku_pro calls alternate between b_atk01 and
    /// b_atk02.
    /// </summary>
    int pro_at_f;
    private camera_fade camera_fade;

    /// <summary>
    /// Alternates between 0 and 1 on each grapple success, so kumi_seikou reads se_waza1 and
    /// se_waza2 in turn.
    /// </summary>
    int se_waza_kaisu;

    public GameObject p_hit_se1;
    GameObject p_hit_se1_i;
    public GameObject p_hit_se2;
    GameObject p_hit_se2_i;
    public GameObject p_hit_se3;
    GameObject p_hit_se3_i;
    public GameObject p_hit_se4;
    GameObject p_hit_se4_i;
    public GameObject p_hit_se5;
    GameObject p_hit_se5_i;
    public GameObject p_dmv1;
    GameObject p_dmv1_i;
    public GameObject p_dmv2;
    GameObject p_dmv2_i;


    void Start()
    {
        // Every lookup by name here is used straight away, so if a named scene object is missing,
        // Start throws and the rest of the setup does not run.
        chara_hyouji = GameObject.Find("cam_top").GetComponent<chara_hyouji>();
        score_t = GameObject.Find("score").GetComponent<score_total>();
        //オブジェクトからアニメーターを取得しておく
        anim = GetComponent<Animator>();
        //オーバーライドコントローラを生成する
        overrideController = new AnimatorOverrideController();
        //任意のアニメーターの、オーバーライド前のコントローラをセットする
        overrideController.runtimeAnimatorController = anim.runtimeAnimatorController;
        //任意のアニメーターに、オーバーライドコントローラをセットする
        anim.runtimeAnimatorController = overrideController;
        timmer = GameObject.Find("timmer").GetComponent<ochi_timmer>();
        score_t.game_on = false;
        se_waza_kaisu = 0;
        syoutai = GameObject.Find("syoutai").GetComponent<syoutai>();

        camera_fade = GameObject.Find("Main Camera").GetComponent<camera_fade>();
        // The clone name decides the mode. "ba01(Clone)" starts with HP 100 and every lock on
        // until start_ensyutu releases them. "ba01_b(Clone)" swaps its clips and takes p_k_kougeki
        // from kumi_lv 0 to 4, and any other kumi_lv leaves it at 0. With any other name both
        // branches are skipped.
        if (transform.name == "ba01(Clone)")
        {
            big_ba = 0;
            score_t.ochi_hp = 100;
            ochi_m_hp = 100;
            score_t.ochi_damege = 0;
            all_rock();
        }
        else if (transform.name == "ba01_b(Clone)")
        {
            ChangeClip();
            st_rock = true;
            if (syoutai.boss_tou)
            {
                big_ba = 2;
            }
            else
            {
                big_ba = 1;
            }
            if (score_t.kumi_lv == 0)
            {
                p_k_kougeki = score_t.kougeki_w0;
            }
            else if (score_t.kumi_lv == 1)
            {
                p_k_kougeki = score_t.kougeki_w1;
            }
            else if (score_t.kumi_lv == 2)
            {
                p_k_kougeki = score_t.kougeki_w2;
            }
            else if (score_t.kumi_lv == 3)
            {
                p_k_kougeki = score_t.kougeki_w3;
            }
            else if (score_t.kumi_lv == 4)
            {
                p_k_kougeki = score_t.kougeki_w4;
            }

        }




        // Physics.gravity is global, so this stronger pull applies to every Rigidbody in the
        // scene, not only this character.
        Physics.gravity = new Vector3(0, -63.81f, 0);
        // The array includes the root body too. The children are made kinematic triggers so the
        // bones follow the animation, and the next lines then turn the root back into a dynamic,
        // solid body. anim_off reverses this and pro_end repeats it.
        rigidBodies = GetComponentsInChildren<Rigidbody>();
        foreach (Rigidbody rigid in rigidBodies)
        {
            rigid.useGravity = false;
            rigid.isKinematic = true;
            rigid.GetComponent<Collider>().isTrigger = true;
        }
        myrigid = GetComponent<Rigidbody>();
        myrigid.isKinematic = false;
        GetComponent<Collider>().isTrigger = false;
        // With multi-touch off, Input.mousePosition and the Mouse0 events follow a single finger.
        Input.multiTouchEnabled = false;
        // Excludes the character's own layer so that atmot and kensaku linecasts are not blocked
        // by its own colliders. The mask is computed from the layer at this moment, before
        // col_true or col_false change it.
        layerMask = ~(1 << gameObject.layer);
        speedId = Animator.StringToHash("Speed");
        hitu_gage = GameObject.Find("hitu_gage").GetComponent<hitu_gage>();
        ShakeCamera = GameObject.Find("ShakeCamera").GetComponent<ShakeCamera>();
        fin_hani = GameObject.Find("jyoutai").GetComponent<fin_hani>();
        rb = GetComponent<Rigidbody>();
        ochi_hp = GameObject.Find("ochi_hp").GetComponent<ochi_hp>();

        ochi_sound_main = GameObject.Find("ochi_sound_main").GetComponent<ochi_sound_main>();
        GoogleMobileAdsDemoScript = GameObject.Find("score").GetComponent<GoogleMobileAdsDemoScript>();
        // The banner is removed for the battle, and time_up_seane requests a new one before it
        // leaves the scene.
        GoogleMobileAdsDemoScript.bannerView.Destroy();

        // The soubi_f level shows its spear pair only when big_ba is 0, but it always sets
        // ochi_kougeki. Values outside 0 to 4 leave ochi_kougeki at its default of 0.
        if (score_t.soubi_f == 0)
        {
            if (big_ba == 0)
            {
                yari0_r.SetActive(true);
                yari0_l.SetActive(true);
               
            }

            ochi_kougeki = 10;
        }
        else if (score_t.soubi_f == 1)
        {
            if (big_ba == 0)
            {
                yari1_r.SetActive(true);
                yari1_l.SetActive(true);
            }

            ochi_kougeki = 20;
        }
        else if (score_t.soubi_f == 2)
        {
            
            if (big_ba == 0)
            {
                yari2_r.SetActive(true);
                yari2_l.SetActive(true);

            }
            ochi_kougeki = 40;
        }
        else if (score_t.soubi_f == 3)
        {
            
            if (big_ba == 0)
            {
                yari3_r.SetActive(true);
                yari3_l.SetActive(true);

            }
            ochi_kougeki = 80;
        }
        else if (score_t.soubi_f == 4)
        {
            
            if (big_ba == 0)
            {
                yari4_r.SetActive(true);
                yari4_l.SetActive(true);

            }
            ochi_kougeki = 160;
        }


        // The trails are switched off at spawn so that no stale trail shows before the first
        // attack turns them on.
        ochi_hp.hp_keisan();
        tail_leg_eff_end();
        tail_eff_end();

        v_ran = UnityEngine.Random.Range(0, 100);

    }


    void col_on()
    {
        GetComponent<CapsuleCollider>().enabled = true;

    }

    void vo2f()
    {
        vo3_i = Instantiate(vo3);

    }
    void vo3f()
    {
        vo4_i = Instantiate(vo4);

    }
    void vo4f()
    {
        vo5_i = Instantiate(vo5);

    }

    void p_se1()
    {
        p_hit_se1_i = Instantiate(p_hit_se1);
    }
    void p_se2()
    {
        p_hit_se2_i = Instantiate(p_hit_se2);
    }
    void p_se3()
    {
        p_hit_se3_i = Instantiate(p_hit_se3);
    }
    void p_se4()
    {
        p_hit_se4_i = Instantiate(p_hit_se4);
    }
    void p_se5()
    {
        p_hit_se5_i = Instantiate(p_hit_se5);
    }
    void p_dmv1f()
    {
        p_dmv1_i = Instantiate(p_dmv1);
    }
    void p_dmv2f()
    {
        p_dmv2_i = Instantiate(p_dmv2);
    }
    void pro_dm_eff()
    {
        foot_eff_i = Instantiate(foot_eff);
        foot_eff_i.transform.position = pro_eff_pos.transform.position;
    }

    void pro_dm_eff2()
    {
        foot_eff_i = Instantiate(foot_eff);
        foot_eff_i.transform.position = zako_target.transform.position;
    }

    /// <summary>
    /// Clears every attack bool before atmot0, atmot and ichigekime set a new one, so the animator
    /// never sees two attack requests at once. It also restores the normal layer and hides the
    /// walking hitbox.
    /// </summary>
    void mot_kaijyo()
    {
        col_true();
        anim.SetBool("at01", false);
        anim.SetBool("at02", false);
        anim.SetBool("at03", false);
        anim.SetBool("at04", false);
        anim.SetBool("at05", false);
        anim.SetBool("at06", false);
        anim.SetBool("at07", false);
        anim.SetBool("at08", false);
        anim.SetBool("at09", false);
        anim.SetBool("r2at1", false);
        anim.SetBool("r2at2", false);
        anim.SetBool("r2at3", false);
        anim.SetBool("r2at4", false);
        anim.SetBool("r3at1", false);
        anim.SetBool("r3at2", false);
        anim.SetBool("r3at3", false);
        anim.SetBool("r3at4", false);
        anim.SetBool("attotu", false);
        anim.SetBool("walk", false);
        anim.SetBool("b_atk01", false);
        anim.SetBool("b_atk02", false);
        anim.SetBool("b_atk03", false);
        anim.SetBool("b_kumi", false);
        anim.SetBool("p_at01_t", false);
        anim.SetBool("p_at01_f", false);
        anim.SetBool("p_at02_t", false);
        anim.SetBool("p_at02_f", false);
        anim.SetBool("p_at03_t", false);
        anim.SetBool("p_at03_f", false);
        anim.SetBool("p_at04_t", false);
        anim.SetBool("p_at04_f", false);
        anim.SetBool("p_at05_t", false);
        anim.SetBool("p_at05_f", false);
        at_walk_at.SetActive(false);
    }


    void hedbad_eff()
    {
        hit_eff_p_i = Instantiate(hit_eff_p);
        hit_eff_p_i.transform.position = hedbad_eff_pos.transform.position;

    }
    /// <summary>
    /// Parents this object to the last "spine2"-tagged object found. If none exists, serchTag2
    /// returns null and reading its transform throws.
    /// </summary>
    void oyako()
    {
        GameObject hips_obj = serchTag2(this.gameObject, "spine2");

        transform.parent = hips_obj.transform;

    }
    /// <summary>
    /// Relies on zako having been cached by kensaku_pro2. Before that it is null and this call
    /// throws.
    /// </summary>
    void kumi_at()
    {
        zako.pro_damege(p_k_kougeki);
    }

    public void all_rock_false()
    {
        master_tap = false;
        master_fric = false;
        master_move = false;
        col_true();


    }

    void b_walk_at_of()
    {
        at_walk_at.SetActive(false);
    }
    void b_walk_at_on()
    {
        at_walk_at.SetActive(true);
    }

    void boss_stage0_at_on()
    {
        camera_fade.boss_stage0_at = true;
    }
    void boss_stage0_at_off()
    {
        camera_fade.boss_stage0_at = false;
    }

    void tail_eff_start()
    {
        SimpleTrail.Activate();
    }
    void tail_eff_start2()
    {
        SimpleTrail2.Activate();
    }

    void tail_leg_eff_start()
    {
        Trail_leg_r.Activate();
        Trail_leg_l.Activate();

    }
    void tail_leg_r_start()
    {
        Trail_leg_r.Activate();


    }
    void tail_leg_l_start()
    {
        Trail_leg_l.Activate();

    }
    void tail_eff_end()
    {
        SimpleTrail.Deactivate();
    }
    void tail_eff_end2()
    {
        SimpleTrail2.Deactivate();
    }
    void tail_leg_eff_end()
    {
        Trail_leg_r.Deactivate();
        Trail_leg_l.Deactivate();

    }
    void tail_leg_r_end()
    {
        Trail_leg_r.Deactivate();


    }
    void tail_leg_l_end()
    {
        Trail_leg_l.Deactivate();

    }
    void at01cend()
    {
        at01hit.SetActive(false);

    }
    void at02cend()
    {
        at02hit.SetActive(false);

    }
    void at03cend()
    {
        at03hit.SetActive(false);

    }
    void at04mc()
    {
        at04hit.SetActive(true);

    }
    void at04cend()
    {
        at04hit.SetActive(false);

    }
    void at05mc()
    {
        at05hit.SetActive(true);

    }
    void at05cend()
    {
        at05hit.SetActive(false);

    }
    void at06mc()
    {
        at06hit.SetActive(true);

    }
    void at06cend()
    {
        at06hit.SetActive(false);

    }

    /// <summary>
    /// Turns the special beam hitbox on with a strong camera shake. at_pro_f turns it off and
    /// clears razer_tyu.
    /// </summary>
    void at_pro_t()
    {
        ShakeCamera.CatchShake(0.7f);
        razer_tyu = true;
        at_sp_hit.SetActive(true);
    }
    void at_pro_f()
    {
        razer_tyu = false;
        at_sp_hit.SetActive(false);
    }

    void at_pro_at_t()
    {
        ShakeCamera.CatchShake(0.5f);
        at_pro_at.SetActive(true);
    }
    void at_pro_at_f()
    {
        at_pro_at.SetActive(false);
    }
    void at_pro_at_t2()
    {
        at_pro_at2.SetActive(true);
    }
    void at_pro_at_f2()
    {
        at_pro_at2.SetActive(false);
    }

    void ochi_sp_end()
    {

    }
    void pro_dm_eff_ashi()
    {
        foot_eff_i = Instantiate(foot_eff);
        foot_eff_i.transform.position = totu_ef_pos.transform.position;
    }
    /// <summary>
    /// Spawns the foot_eff prefab at el_eff_pos and keeps it in hit_eff_p_i, not in foot_eff_i.
    /// </summary>
    void el_eff()
    {
        hit_eff_p_i = Instantiate(foot_eff);
        hit_eff_p_i.transform.position = el_eff_pos.transform.position;
    }

    /// <summary>
    /// Swaps clips without restarting the motion: it records each layer's current state hash and
    /// normalizedTime, replaces the fw, walk, run01 and run02 clips (the last three all with
    /// walk_clip), forces an Update(0), and then replays each state at its recorded time.
    /// </summary>
    void ChangeClip()
    {
        AnimatorStateInfo[] layerCurrentStates = new AnimatorStateInfo[anim.layerCount];

        for (int i = 0; i < anim.layerCount; i++)
        {
            layerCurrentStates[i] = anim.GetCurrentAnimatorStateInfo(i);
        }
        movePower = 0.1f;

        //「上書き用」と「上書き前」のキーのセットになったリストを作る
        overrideController[overridefw] = fw_clip;
        // The same walk_clip replaces three separate entries, so walk and both runs look the same
        // after the swap.
        overrideController[overridewalk] = walk_clip;
        overrideController[overriderun01] = walk_clip;
        overrideController[overriderun02] = walk_clip;

        // アニメーターの情報を更新
        anim.Update(0f);

        // 再生していたステートを強制再生
        for (int i = 0; i < anim.layerCount; i++)
        {
            anim.Play(layerCurrentStates[i].nameHash, i, layerCurrentStates[i].normalizedTime);
        }
    }

    void yari_keshi()
    {
        yari0_r.SetActive(false);
        yari0_l.SetActive(false);
        yari1_r.SetActive(false);
        yari1_l.SetActive(false);
        yari2_r.SetActive(false);
        yari2_l.SetActive(false);
        yari3_r.SetActive(false);
        yari3_l.SetActive(false);
        yari4_r.SetActive(false);
        yari4_l.SetActive(false);
    }

    void Update()
    {

        //先頭のレイヤーの現在の状態を取得
        currentBaseState = anim.GetCurrentAnimatorStateInfo(0);
        // velocity is sampled in FixedUpdate at a point 0.2 below the origin, so the Speed
        // parameter lags input by up to one physics step.
        speed_mag = velocity.magnitude;

        //速度uを更新
        anim.SetFloat(speedId, speed_mag);

        if (fw_f)
        {
            tail_leg_eff_end();
            tail_eff_end();
            fw_f = false;
            anim.SetBool("fw", true);


        }

        // Idle ends every attack and damage state: it clears the locks and buffered flags, hides
        // the hitboxes and clears dm_rock. A new atcamera Invoke is queued on every frame spent in
        // Idle, so idoufw turns false 0.5 s after Idle is reached.
        if (currentBaseState.fullPathHash == Animator.StringToHash("Base Layer.Idle"))
        {
            anim.SetBool("dm_tyu", false);
            anim.SetBool("fw", false);
            anim.SetBool("walk", false);
            at_rock = false;
            mrock_totu = false;
            f_inpact = false;
            col_hit_cansel();
            dmend();
            Invoke("atcamera", 0.5f);
            tail_leg_eff_end();
            tail_eff_end();

        }

        // Attack states set both f_inpact, so taps are buffered, and at_rock, so drags do not
        // move. ikusa_at02 to 09, apart from 06idou, set only at_rock and keep the f_inpact that
        // ichigekime set.
        if (currentBaseState.fullPathHash == Animator.StringToHash("Base Layer.ar2_at1"))
        {
            f_inpact = true;
            at_rock = true;
        }

        if (currentBaseState.fullPathHash == Animator.StringToHash("Base Layer.ar2_at2"))
        {
            f_inpact = true;
            at_rock = true;

        }
        if (currentBaseState.fullPathHash == Animator.StringToHash("Base Layer.ar2_at3"))
        {
            f_inpact = true;
            at_rock = true;

        }
        if (currentBaseState.fullPathHash == Animator.StringToHash("Base Layer.ar2_at4"))
        {
            f_inpact = true;
            at_rock = true;

        }
        if (currentBaseState.fullPathHash == Animator.StringToHash("Base Layer.ar3_at1"))
        {
            f_inpact = true;
            at_rock = true;

        }
        if (currentBaseState.fullPathHash == Animator.StringToHash("Base Layer.ar3_at2"))
        {
            f_inpact = true;
            at_rock = true;

        }
        if (currentBaseState.fullPathHash == Animator.StringToHash("Base Layer.ar3_at3"))
        {
            f_inpact = true;
            at_rock = true;

        }

        if (currentBaseState.fullPathHash == Animator.StringToHash("Base Layer.pro_at1"))
        {
            f_inpact = true;
            at_rock = true;

        }

        if (currentBaseState.fullPathHash == Animator.StringToHash("Base Layer.pro_at2"))
        {
            f_inpact = true;
            at_rock = true;

        }
        if (currentBaseState.fullPathHash == Animator.StringToHash("Base Layer.pro_at3"))
        {
            f_inpact = true;
            at_rock = true;
        }
        if (currentBaseState.fullPathHash == Animator.StringToHash("Base Layer.ikusa_at01"))
        {
            f_inpact = true;
            at_rock = true;
        }
        if (currentBaseState.fullPathHash == Animator.StringToHash("Base Layer.ikusa_at02"))
        {
            
            at_rock = true;
        }
        if (currentBaseState.fullPathHash == Animator.StringToHash("Base Layer.ikusa_at03"))
        {

            at_rock = true;
        }
        if (currentBaseState.fullPathHash == Animator.StringToHash("Base Layer.ikusa_at04"))
        {

            at_rock = true;
        }
        if (currentBaseState.fullPathHash == Animator.StringToHash("Base Layer.ikusa_at05"))
        {

            at_rock = true;
        }
        if (currentBaseState.fullPathHash == Animator.StringToHash("Base Layer.ikusa_at06"))
        {

            at_rock = true;
        }
        if (currentBaseState.fullPathHash == Animator.StringToHash("Base Layer.ikusa_at06idou"))
        {
            f_inpact = true;
            at_rock = true;
        }
        if (currentBaseState.fullPathHash == Animator.StringToHash("Base Layer.ikusa_at07"))
        {

            at_rock = true;
        }
        if (currentBaseState.fullPathHash == Animator.StringToHash("Base Layer.ikusa_at08"))
        {

            at_rock = true;
        }
        if (currentBaseState.fullPathHash == Animator.StringToHash("Base Layer.ikusa_at09"))
        {

            at_rock = true;
        }
        // attotu is cleared once the charge state is entered so that it does not fire again, and
        // mrock_totu blocks flicks until Idle.
        if (currentBaseState.fullPathHash == Animator.StringToHash("Base Layer.ikusa_at_totushin"))
        {
            anim.SetBool("attotu", false);
            mrock_totu = true;
            at_rock = true;
        }
        // The damage states cancel all attack movement, clear walking, set dm_tyu and drop any
        // buffered tap, so no chain step runs after a hit.
        if (currentBaseState.fullPathHash == Animator.StringToHash("Base Layer.ikusa_dms"))
        {
            f_inpact = false;
            at_rock = true;
            atk_idou = false;
            totu_idou = false;
            at_idou_loop = false;
            anim.SetBool("dms", false);
            anim.SetBool("walk", false);
            anim.SetBool("dm_tyu", true);
            tapon = false;
        }
        if (currentBaseState.fullPathHash == Animator.StringToHash("Base Layer.ikusa_dmm"))
        {
            f_inpact = false;

            at_rock = true;
            atk_idou = false;
            totu_idou = false;
            at_idou_loop = false;
            anim.SetBool("dmm", false);
            anim.SetBool("walk", false);
            anim.SetBool("dm_tyu", true);
            tapon = false;
        }
        if (currentBaseState.fullPathHash == Animator.StringToHash("Base Layer.ikusa_hutobi"))
        {
            f_inpact = false;
            at_rock = true;
            atk_idou = false;
            totu_idou = false;
            at_idou_loop = false;
            tapon = false;
            anim.SetBool("hutobi", false);
            anim.SetBool("walk", false);
            anim.SetBool("dm_tyu", true);
        }
        if (currentBaseState.fullPathHash == Animator.StringToHash("Base Layer.ikusa_kaihi"))
        {
            f_inpact = false;
            anim.SetBool("kaihi", false);
            anim.SetBool("walk", false);
        }
        if (currentBaseState.fullPathHash == Animator.StringToHash("Base Layer.ikusa_up"))
        {
            f_inpact = false;
            at_rock = true;
            anim.SetBool("seizon", false);
        }

        if (currentBaseState.fullPathHash == Animator.StringToHash("Base Layer.ikusa_tame"))
        {
            anim.SetBool("seizon", false);
            anim.SetBool("tame", false);
        }
        // Entering the special state cancels the chained follow-ups (at042 to at047) that could
        // otherwise move the character mid-transformation.
        if (currentBaseState.fullPathHash == Animator.StringToHash("Base Layer.ikusa_sp"))
        {
            cancel_kougeki();
            anim.SetBool("sp", false);
        }


        // A press counts only while fin_hani.hit_tyuu holds and the character is alive. It records
        // the start position and opens the 0.8 s flick window and the 0.4 s tap window.
        if (Input.GetKeyDown(KeyCode.Mouse0) && fin_hani.hit_tyuu && shibou == 0)
        {

            mup = false;

            isFlick = true;
            touchStartPos = new Vector3(Input.mousePosition.x,
                                 Input.mousePosition.y,
                                 Input.mousePosition.z);
            //決め打ち
            Invoke("FlickOff", 0.8f);
            ClickOn();
            // Holding still past the tap window charges the special gauge; the tutorial and the input
            // locks stop it, as they stop the hold below.
            if (!tuto_tame && !master_move && !master_tap)
            {
                Invoke("pow_tame_fix", 0.5f);
            }

        }

        // Example drag: press at (100,100) and hold at (160,180) gives a distance of 100, which is
        // over 20, and directions of 60 and 80. With movePower 0.04, x = 2.4 and z = 3.2, so
        // FixedUpdate sets the velocity to (2.4, 0, 3.2) and a yaw of about 36.9 degrees. Speed
        // grows with drag length without a cap.
        if (Input.GetKey(KeyCode.Mouse0) && !master_move && fin_hani.hit_tyuu && !master_tap && shibou == 0)
        {

            touchEndPos = new Vector3(Input.mousePosition.x,
                              Input.mousePosition.y,
                              Input.mousePosition.z);
            dis_frick = Vector3.Distance(touchEndPos, touchStartPos);

            // Once charging has begun (sp_tame), dragging no longer cancels it, and only release
            // ends the charge.
            if (dis_frick > 20f && !sp_tame)
            {

                // The running voice starts once per hold, and release destroys it through v_run_d.
                if (!run_f_one)
                {
                    run_f_one = true;
                    v_run_f();
                }

                CancelInvoke("pow_tame");
                CancelInvoke("pow_tame_fix");
                pow_tame_false();
                anim.SetBool("walk", true);
                ClickOff();
                // Damage, knockdown and attack states still set walk and cancel the tap, but they
                // do not change the direction or velocity.
                if (!dm_rock && !hutobi_f && !at_rock)
                {
                    cont_on = true;
                    directionX = touchEndPos.x - touchStartPos.x;
                    directionY = touchEndPos.y - touchStartPos.y;

                    x = (directionX) * movePower;
                    z = (directionY) * movePower;

                    kaiten = true;

                    n_idou = true;

                }

                if (tutorial && tuto_idou_f == 0)
                {
                    tuto_idou_f = 1;
                }

            }

        }

        // Release always ends dragging and charging. Releasing a started charge sets fw_f, which
        // plays the "fw" release motion on the next frame.
        if (Input.GetKeyUp(KeyCode.Mouse0) && shibou == 0)
        {
            cont_on = false;
            tukami = false;
            mup = true;
            n_idou = false;

            CancelInvoke("pow_tame");
            CancelInvoke("pow_tame_fix");
pow_tame_false();
            if(run_f_one)
            {
                run_f_one = false;
                v_run_d();
            }
            if (sp_tame)
            {
                fw_f = true;
                sp_tame = false;

            }
            // It counts as a tap only if the release comes within 0.4 s of the press and before a
            // drag called ClickOff. A tap starts a new attack through ichigekime when no attack is
            // in progress, and otherwise it sets tapon for the next mot_end callback.
            if (isClick && !tuto_tap)
            {
                isClick = false;
                CancelInvoke("ClickOff");
                if (!master_tap && !dm_rock)
                {
                    if (!f_inpact)
                    {
                        ichigekime();
                    }

                    else
                    {
                        tapon = true;
                        if (tutorial && tuto_tap_f == 0)
                        {
                            tuto_tap_f = 1;
                        }
                    }
                }
                // Every tap during the grapple game is passed to timmer.game_f_plus, even when the
                // locks stop it from attacking.
                if (score_t.game_on == true)
                {
                    timmer.game_f_plus();
                }

            }
            else
            {

                touchEndPos = new Vector3(Input.mousePosition.x,
                                  Input.mousePosition.y,
                                  Input.mousePosition.z);

                // Example flick: a release 90 px from the press within 0.8 s, with big_ba 0, turns
                // the character toward the swipe and sets front_idou at speed 11, which
                // FixedUpdate keeps applying until stop_m runs 0.5 s later.
                if (isFlick && !tuto_flic)
                {
                    if (!master_fric)
                    {

                        dis_frick = Vector3.Distance(touchEndPos, touchStartPos);

                        if (!mrock_totu)
                        {
                            if (dis_frick > 80 && shibou == 0 && big_ba == 0)
                            {   //flick
                                CancelInvoke("stop_m");
                                directionX = touchEndPos.x - touchStartPos.x;
                                directionY = touchEndPos.y - touchStartPos.y;

                                x = (directionX) * movePower;
                                z = (directionY) * movePower;

                                kaiten = true;
                                Invoke("kaihi_off", 0.1f);
                                anim.SetBool("kaihi", true);
                                iryoku = 11;
                                front_idou = true;
                                hutobi_s();

                                Invoke("stop_m", 0.5f);

                                if (tutorial && tuto_flic_f == 0)
                                {
                                    tuto_flic_f = 1;

                                }
                            }
                        }
                    }
                }



            }
        }

        // A pending hit is applied only while the grapple time-out success, the special move and
        // game end are all absent, and the flag is cleared either way, so blocked hits are
        // dropped. life_keisan runs before the shibou check, so a lethal small hit already plays
        // "hutobi".
        if (odm_hit && !timmer.time_out_seikou && !sp_dm && !game_end)
        {
            tail_leg_eff_end();
            tail_eff_end();
            odm_hit = false;
            dm_cansel();
            life_keisan();
            if (shibou == 0)
            {
                damege_flo(6, "dms", 0.12f);
            }
            else
            {
                damege_flo(13, "hutobi", 0.6f);
            }

        }
        else
        {
            odm_hit = false;

        }


        // Medium hits follow the same rule as small ones, with "dmm" instead of "dms". Large hits
        // below always knock down.
        if (odm_hit_m && !timmer.time_out_seikou && !sp_dm && !game_end)
        {
            odm_hit_m = false;
            dm_cansel();
            tail_leg_eff_end();
            tail_eff_end();
            life_keisan();
            if (shibou == 0)
            {
                damege_flo(6, "dmm", 0.12f);
            }
            else
            {
                damege_flo(13, "hutobi", 0.6f);
            }
        }
        else
        {
            odm_hit_m = false;
        }

        if (odm_hit_l && !timmer.time_out_seikou && !sp_dm && !game_end)
        {
            odm_hit_l = false;
            tail_leg_eff_end();
            tail_eff_end();
            dm_cansel();
            life_keisan();
            damege_flo(13, "hutobi", 0.6f);
        }
        else
        {
            odm_hit_l = false;
        }

        // time_out_f makes the time-out handling run once, and only while alive. A grapple success
        // below also sets time_out_f, so whichever comes first wins.
        if (timmer.time_out && !time_out_f && shibou == 0)
        {
            time_out_f = true;

            timeover_com();

        }
        if (timmer.q_faild && !q_faild_f)
        {
            q_faild_f = true;
            shibou_com();
        }
        // On a grapple time-out success, the technique cameras are removed and the game closed,
        // time slows to 0.1, and the final damage percent is stored before the slow-motion camera
        // starts.
        if (timmer.time_out_seikou && !time_out_f)
        {
            if (waza_camera1_i == null)
            {
            }
            else
            {
                Destroy(waza_camera1_i);
            }


            if (waza_camera2_i == null)
            {
            }
            else
            {
                Destroy(waza_camera2_i);
            }

            timmer.kumi_game.SetActive(false);
            time_out_f = true;
            Time.timeScale = 0.1f;
            col_hit_cansel();
            damege_parsent();
            slo_cam_on();
        }

        if (stels == 1)
        {
            stels = 2;
            Time.timeScale = 0.1f;
            slo_cam_on();

        }
        // While the special move runs, its camera is snapped to the character each frame and the
        // velocity is held at zero.
        if (sp_dm)
        {

            cam_sp_i.transform.position = transform.position;
            cam_sp_i.transform.rotation = transform.rotation;
            GetComponent<Rigidbody>().velocity = Vector3.zero;
        }
    }




    /// <summary>
    /// Multiplier 3 + 2(lv - 1): level 1 gives 3, level 2 gives 5 and level 3 gives 7. For example,
    /// level 2 with HP 100 and attack 20 gives HP 500 and attack 100, and the maximum HP becomes
    /// 500.
    /// </summary>
    void hp_kei(int lvv)
    {

        int lv = lvv - 1;

        lv = lv * 2;

        lv = 3 + lv;


        ochi_kougeki = ochi_kougeki * lv;
        score_t.ochi_hp = score_t.ochi_hp * lv;
        ochi_m_hp = score_t.ochi_hp;


    }


    public void damege_parsent()
    {
        // The percentage of HP lost, rounded half up for values that are not negative. HP 37 of
        // 100 gives (1 - 0.37) * 100 + 0.5 = 63.5, which truncates to 63. HP below zero gives more
        // than 100.
        score_t.ochi_damege = (int)((1 - (score_t.ochi_hp / ochi_m_hp)) * 100 + 0.5);
    }


    /// <summary>
    /// Stops every charge, drag and attack movement and hides the hitboxes before a damage motion,
    /// so nothing scheduled keeps moving the character during the reaction.
    /// </summary>
    void dm_cansel()
    {

        CancelInvoke("pow_tame");
        CancelInvoke("pow_tame_fix");
        CancelInvoke("cont_f");
        col_hit_cansel();
        pow_tame_false();
        cont_on = false;
        n_idou = false;
        atk_idou = false;
        at_idou_loop = false;
        anim.SetBool("at06idou", false);
        kaiten = false;
        tail_leg_eff_end();
        tail_eff_end();

    }


    /// <summary>
    /// Example: iryo 6 and dmkyori 0.12 make FixedUpdate push the character backward at 6 units/s
    /// for 0.12 s, about 0.72 units, after turning it toward the nearest enemy within 15. "hutobi"
    /// also sets hutobi_f, which blocks drag movement until hutobi_s.
    /// </summary>
    void damege_flo(float iryo, string motna, float dmkyori)
    {

        if (motna == "hutobi")
        {
            hutobi_f = true;
        }

        zako_target = serchTag(this.gameObject, "ene_hon");
        iryoku = iryo;
        Invoke("dm_idou_end", dmkyori);
        anim.SetBool(motna, true);
        dm_start_f = true;
        ene_kaiten = true;

    }

    void life_keisan()
    {


        score_t.ochi_hp = score_t.ochi_hp - kougeki_zako;
        damege_parsent();
        // Death triggers only once, only when timmer.ripare_f is false, and shibou_com runs 2 s
        // later.
        if (score_t.ochi_hp <= 0 && shibou == 0 && timmer.ripare_f == false)
        {
            shibou = 1;
            timmer.sibou = true;
            Invoke("shibou_com", 2f);
        }
    }




    /// <summary>
    /// Called once from FixedUpdate when the pull toward kumi_ba finishes. It starts the grapple
    /// timer and game_on, which routes taps to timmer.game_f_plus.
    /// </summary>
    void pro_on()
    {
        kumi_camera_i = Instantiate(kumi_camera);
        kumi_camera_i.transform.position = transform.position;
        kumi_camera_i.transform.rotation = transform.rotation;



        timmer.game_start();
        score_t.game_on = true;
    }

    /// <summary>
    /// Ends the grapple game. kumi_seihi chooses between the success path, with the first technique
    /// camera, and the failure motion.
    /// </summary>
    public void pro_keka()
    {

        score_t.game_on = false;
        Destroy(kumi_camera_i);
        if (kumi_seihi)
        {
            waza_camera1_i = Instantiate(waza_camera1);
            waza_camera1_i.transform.position = transform.position;
            waza_camera1_i.transform.rotation = transform.rotation;
            kumi_seikou();
        }
        else
        {
            kumi_sipai();
        }

    }

    /// <summary>
    /// Successes alternate between the se_waza1 and se_waza2 slots. A value from 0 to 4 picks
    /// p_at0N_t, the matching zako reaction and waza_c_nN one second later. Other values still flip
    /// the slot but play nothing.
    /// </summary>
    void kumi_seikou()
    {

        if (se_waza_kaisu == 0)
        {
            se_waza_kaisu = 1;
            if (score_t.se_waza1 == 0)
            {
                anim.SetBool("p_at01_t", true);
                zako.pro_yarare1();
                Invoke("waza_c_n1", 1f);
            }
            else if (score_t.se_waza1 == 1)
            {
                anim.SetBool("p_at02_t", true);
                zako.pro_yarare2();
                Invoke("waza_c_n2", 1.0f);
            }
            else if (score_t.se_waza1 == 2)
            {
                anim.SetBool("p_at03_t", true);
                zako.pro_yarare3();
                Invoke("waza_c_n3", 1.0f);

            }
            else if (score_t.se_waza1 == 3)
            {
                anim.SetBool("p_at04_t", true);
                zako.pro_yarare4();
                Invoke("waza_c_n4", 1.0f);
            }
            else if (score_t.se_waza1 == 4)
            {
                anim.SetBool("p_at05_t", true);
                zako.pro_yarare5();
                Invoke("waza_c_n5", 1f);
            }

        }
        else if (se_waza_kaisu == 1)
        {
            se_waza_kaisu = 0;
            if (score_t.se_waza2 == 0)
            {
                anim.SetBool("p_at01_t", true);
                zako.pro_yarare1();
                Invoke("waza_c_n1", 1f);
            }
            else if (score_t.se_waza2 == 1)
            {
                anim.SetBool("p_at02_t", true);
                zako.pro_yarare2();
                Invoke("waza_c_n2", 1.0f);
            }
            else if (score_t.se_waza2 == 2)
            {
                anim.SetBool("p_at03_t", true);
                zako.pro_yarare3();
                Invoke("waza_c_n3", 1.0f);

            }
            else if (score_t.se_waza2 == 3)
            {
                anim.SetBool("p_at04_t", true);
                zako.pro_yarare4();
                Invoke("waza_c_n4", 1.0f);
            }
            else if (score_t.se_waza2 == 4)
            {
                anim.SetBool("p_at05_t", true);
                zako.pro_yarare5();
                Invoke("waza_c_n5", 1f);
            }

        }


    }

    /// <summary>
    /// A tenth of the grapple attack: a p_k_kougeki of 50 deals 5 per call.
    /// </summary>
    void pro_at()
    {
        float p_at = p_k_kougeki * 0.1f;
        zako.pro_damege(p_at);
        zako.el_damege();

    }

    /// <summary>
    /// st_lv 1 to 8 maps in pairs onto the five failure motions, and other values play none.
    /// zako.pro_on runs in every case.
    /// </summary>
    void kumi_sipai()
    {

        if (score_t.st_lv == 1)
        {
            anim.SetBool("p_at01_f", true);
        }
        else if (score_t.st_lv == 2)
        {
            anim.SetBool("p_at02_f", true);
        }
        else if (score_t.st_lv == 3)
        {
            anim.SetBool("p_at02_f", true);
        }
        else if (score_t.st_lv == 4)
        {
            anim.SetBool("p_at03_f", true);
        }
        else if (score_t.st_lv == 5)
        {
            anim.SetBool("p_at03_f", true);
        }
        else if (score_t.st_lv == 6)
        {
            anim.SetBool("p_at04_f", true);
        }
        else if (score_t.st_lv == 7)
        {
            anim.SetBool("p_at04_f", true);
        }
        else if (score_t.st_lv == 8)
        {
            anim.SetBool("p_at05_f", true);
        }


        zako.pro_on();



    }

    /// <summary>
    /// Each waza_c_nN replaces the first technique camera with its own prefab and removes it after
    /// a fixed time. All of them store it in waza_camera2_i, which is what Update destroys on a
    /// time-out success.
    /// </summary>
    void waza_c_n1()
    {
        Destroy(waza_camera1_i);
        waza_camera2_i = Instantiate(waza_camera2);
        waza_camera2_i.transform.position = transform.position;
        waza_camera2_i.transform.rotation = transform.rotation;
        StartCoroutine(waza_c_off(waza_camera2_i, 2.5f));
    }
    void waza_c_n2()
    {
        Destroy(waza_camera1_i);
        waza_camera2_i = Instantiate(waza_camera3);
        waza_camera2_i.transform.position = transform.position;
        waza_camera2_i.transform.rotation = transform.rotation;
        StartCoroutine(waza_c_off(waza_camera2_i, 3f));
    }
    void waza_c_n3()
    {
        Destroy(waza_camera1_i);
        waza_camera2_i = Instantiate(waza_camera4);
        waza_camera2_i.transform.position = transform.position;
        waza_camera2_i.transform.rotation = transform.rotation;
        StartCoroutine(waza_c_off(waza_camera2_i, 4f));
    }
    void waza_c_n4()
    {
        Destroy(waza_camera1_i);
        waza_camera2_i = Instantiate(waza_camera5);
        waza_camera2_i.transform.position = transform.position;
        waza_camera2_i.transform.rotation = transform.rotation;
        StartCoroutine(waza_c_off(waza_camera2_i, 3.3f));
    }
    void waza_c_n5()
    {
        Destroy(waza_camera1_i);
        waza_camera2_i = Instantiate(waza_camera6);
        waza_camera2_i.transform.position = transform.position;
        waza_camera2_i.transform.rotation = transform.rotation;
        StartCoroutine(waza_c_off(waza_camera2_i, 4.8f));
    }

    /// <summary>
    /// WaitForSeconds uses scaled time, so under Time.timeScale 0.1 the camera stays about ten
    /// times longer in real time.
    /// </summary>
    IEnumerator waza_c_off(GameObject waza, float time)
    {
        yield return new WaitForSeconds(time);
        timmer.kumi_game.SetActive(false);
        Destroy(waza);
    }

    /// <summary>
    /// Enters ragdoll mode: every body becomes dynamic and solid, the object is unparented and the
    /// animator is stopped. huki follows after 3 s and up 1.5 s after that, which leads into
    /// pro_end.
    /// </summary>
    void anim_off()
    {

        rigidBodies = GetComponentsInChildren<Rigidbody>();
        foreach (Rigidbody rigid in rigidBodies)
        {
            rigid.useGravity = true;
            rigid.isKinematic = false;
            rigid.GetComponent<Collider>().isTrigger = false;
        }

        transform.parent = null;
        myrigid = GetComponent<Rigidbody>();
        myrigid.isKinematic = false;
        GetComponent<Collider>().isTrigger = false;

        anim.enabled = false;
        Invoke("huki", 3f);

    }
    void huki()
    {

        RagdollHelper2 helper = GetComponent<RagdollHelper2>();
        helper.ragdolled = true;


        StartCoroutine(up(1.5f));
    }

    IEnumerator up(float time)
    {
        yield return new WaitForSeconds(time);
        RagdollHelper2 helper = GetComponent<RagdollHelper2>();
        helper.ragdolled = false;
        pro_end();
    }
    /// <summary>
    /// Restores the Start physics setup with the rigidBodies array captured in anim_off, releases
    /// the locks and the capsule, and hands this object to zako.ochi.
    /// </summary>
    void pro_end()
    {

        foreach (Rigidbody rigid in rigidBodies)
        {
            rigid.useGravity = false;
            rigid.isKinematic = true;
            rigid.GetComponent<Collider>().isTrigger = true;
        }
        myrigid = GetComponent<Rigidbody>();
        myrigid.isKinematic = false;
        GetComponent<Collider>().isTrigger = false;

        all_rock_false();
        GetComponent<CapsuleCollider>().enabled = true;
        this.GetComponent<Rigidbody>().isKinematic = false;

        zako.ochi = this.transform.gameObject;

    }

    void FixedUpdate()
    {
        // Every velocity set below is written to rb.velocity, so a later block in the same step
        // overwrites an earlier one: front_idou beats dm_start_f, and the attack blocks beat
        // dragging.
        point = transform.TransformPoint(new Vector3(0, -0.2f, 0));
        velocity = rb.GetPointVelocity(point);

        if (big_tukami == 1)
        {

            // The pull covers 8 * deltaTime of the remaining distance each step, about 16% at a
            // 0.02 s step. Within 0.3 units it snaps into place and starts the grapple exactly
            // once by moving big_tukami to 2.
            transform.position = Vector3.Lerp(transform.position, kumi_ba.transform.position, Time.deltaTime * 8);
            dis_zako = Vector3.Distance(transform.position, kumi_ba.transform.position);

            if (dis_zako < 0.3f)
            {
                transform.position = kumi_ba.transform.position;
                ene_kaiten = true;
                big_tukami = 2;
                pro_on();
            }

        }

        // pow_tame runs on every physics step while the hold is charged, so the gauge rises per
        // step and not per frame.
        if (sp_tame2)
        {
            pow_tame();
        }
        if (dm_start_f)
        {

            zVel = Vector3.back * iryoku;
            rb.velocity = transform.TransformDirection(zVel);
        }

        if (n_idou && !at_rock)
        {
            rb.velocity = new Vector3(x, 0, z);


        }

        // Atan2(x, z) measures yaw from +z toward +x: a drag straight up gives 0 degrees and a
        // drag to the right gives 90.
        if (kaiten)
        {
            kaiten = false;
            radian = Mathf.Atan2(x, z) * Mathf.Rad2Deg;
            transform.rotation = Quaternion.Euler(0, radian, 0);
        }

        if (front_idou)
        {
            dm_start_f = false;
            rb.velocity = transform.forward * iryoku;
        }

        if (totu_idou)
        {
            rb.velocity = transform.forward * iryoku;
        }


        // Turns only the yaw toward the target, so height differences never tilt the character.
        if (ene_kaiten)
        {
            ene_kaiten = false;
            if (zako_target != null)
            {
                Vector3 direction2 = Quaternion.LookRotation(zako_target.transform.position - transform.position).eulerAngles;
                direction2.x = 0.0f;
                direction2.z = 0.0f;
                transform.rotation = Quaternion.Euler(direction2);
            }

        }

        // Faces zako_pos, the waist position flattened to y = 0, although it checks zako_target
        // for null.
        if (ene_kaiten2)
        {
            ene_kaiten2 = false;
            if (zako_target != null)
            {
                Vector3 direction2 = Quaternion.LookRotation(zako_pos - transform.position).eulerAngles;
                direction2.x = 0.0f;
                direction2.z = 0.0f;
                transform.rotation = Quaternion.Euler(direction2);
            }

        }

        // With no target, it moves forward at iryoku and stops after atk_end_timing. With a
        // target, the velocity is 6 times the offset, so 2 units away gives 12 units/s, slowing as
        // the gap closes. Homing ends once the sampled speed falls below 0.2, and while moving
        // each step queues another stop_m.
        if (atk_idou)
        {
            if (zako_target == null)
            {
                rb.velocity = transform.forward * iryoku;
                Invoke("stop_m", atk_end_timing);
                idoufw = true;
            }
            else
            {
                ene_kaiten = true;
                if (!finish_idou)
                {
                    Vector3 force = sokudo(zako_target.transform.position);
                    rb.velocity = force * at_s;
                    if (velocity.magnitude < 0.2)
                    {
                        atk_idou = false;
                    }
                    else
                    {
                        Invoke("stop_m", atk_end_timing * 2.5f);
                    }
                }
                else
                {
                    // Finishing lunges use iryoku in place of at_s: with at042's 50, the velocity
                    // is 150 times the offset and ends through stop_m.
                    Vector3 force = sokudo(zako_target.transform.position);
                    rb.velocity = force * iryoku;
                    Invoke("stop_m", atk_end_timing * 2.5f);
                }
                idoufw = true;
            }
        }

        if (atk_idou2)
        {
            if (zako_target == null)
            {
                rb.velocity = transform.forward * iryoku;
                Invoke("stop_m", atk_end_timing);
                idoufw = true;
            }
            else
            {
                ene_kaiten2 = true;
                Vector3 force = sokudo(zako_target.transform.position);
                rb.velocity = force * at_s;
                if (velocity.magnitude < 0.2)
                {
                    atk_idou2 = false;
                }
                else
                {
                    Invoke("stop_m", atk_end_timing * 2.5f);
                }
                idoufw = true;
            }
        }
        // Approaches until within 2 units and then switches to "at06". Without a target it moves
        // forward until stop_m2 ends the loop.
        if (at_idou_loop)
        {
            if (zako_target == null)
            {
                rb.velocity = transform.forward * iryoku;
                idoufw = true;
            }
            else
            {
                dis_zako = Vector3.Distance(transform.position, zako_target.transform.position);
                ene_kaiten = true;
                Vector3 force = sokudo(zako_target.transform.position);
                rb.velocity = force * at_s;
                if (dis_zako < 2f)
                {
                    at_idou_loop = false;
                    anim.SetBool("at06", true);
                    anim.SetBool("at06idou", false);

                }
            }
        }
    }

    /// <summary>
    /// Plays the sound through the ochi_sound_saisei component on the given object, which has to
    /// carry one.
    /// </summary>
    void voice_s(GameObject se)
    {

        ochi_sound_saisei ochi_sound_saisei = se.GetComponent<ochi_sound_saisei>();
        ochi_sound_saisei.sai();

    }
    void LateUpdate()
    {

    }

    /// <summary>
    /// Public hit entry points only record the amount and raise a flag, and the next Update applies
    /// the damage.
    /// </summary>
    public void gud_damege_s(int f_dame)
    {
        kougeki_zako = f_dame;
        odm_hit = true;
    }

    /// <summary>
    /// The large-hit effect plays right away, even if Update later drops the hit during the special
    /// move or after the game ends.
    /// </summary>
    public void gud_damege_l(int f_dame)
    {
        kougeki_zako = f_dame;
        hit_l_eff_start();
        odm_hit_l = true;
    }

    /// <summary>
    /// f_or_k true spawns the ice effect and false spawns the fire effect, at most once per second,
    /// while the damage itself goes through the small-hit path each time.
    /// </summary>
    public void fire_damege(int f_dame, bool f_or_k)
    {
        kougeki_zako = f_dame;
        odm_hit = true;
        if (!kaen_ef_inter)
        {
            kaen_ef_inter = true;
            fire_ef_p(f_or_k);
            Invoke("fire_inter_ful", 1f);
        }

    }

    public void fire_damege2(int f_dame, bool f_or_k)
    {
        kougeki_zako = f_dame;
        odm_hit_l = true;
        if (!kaen_ef_inter)
        {
            kaen_ef_inter = true;
            fire_ef_p(f_or_k);
            Invoke("fire_inter_ful", 1f);
        }

    }

    void fire_inter_ful()
    {
        kaen_ef_inter = false;
    }

    /// <summary>
    /// The effect is parented to the direct child named "Hips", so it follows the body.
    /// </summary>
    void fire_ef_p(bool fk)
    {
        GameObject hips_obj = transform.FindChild("Hips").gameObject;

        if (fk)
        {
            kaen_ef_i = Instantiate(koori_ef);
        }
        else
        {
            kaen_ef_i = Instantiate(kaen_ef);
        }

        kaen_ef_i.transform.position = hips_obj.transform.position;
        kaen_ef_i.transform.parent = hips_obj.transform;


    }

    void OnCollisionEnter(Collision col)
    {

    }

    void OnCollisionStay(Collision col)
    {

    }

    /// <summary>
    /// Starts an attack with whatever zako_target already holds, without searching again.
    /// </summary>
    void atmot0(string motname, float timing, float ats)
    {

        atk_end_timing = timing;
        iryoku = ats;
        atk_idou = true;

        mot_kaijyo();

        anim.SetBool(motname, true);

    }


    /// <summary>
    /// A target is dropped when the first thing the linecast hits has a name beginning with "wall",
    /// so the attack goes straight ahead instead of homing through the wall.
    /// </summary>
    void atmot(string motname, float timing, float ats)
    {

        zako_target = serchTag(this.gameObject, "ene_hon");
        if (zako_target != null)
        {
            if (Physics.Linecast(transform.position, zako_target.transform.position, out hit, layerMask))
            {
                if (hit.collider.name.IndexOf("wall") == 0)
                {
                    zako_target = null;
                }
            }

        }





        atk_end_timing = timing;
        iryoku = ats;
        atk_idou = true;
        mot_kaijyo();
        anim.SetBool(motname, true);

    }

    /// <summary>
    /// The approach loop runs until it is within 2 units or until stop_m2 ends it after timing, and
    /// both ways lead into "at06".
    /// </summary>
    void atmot2(string motname, float timing, float ats)
    {

        atk_end_timing = timing;
        iryoku = ats;
        at_idou_loop = true;
        Invoke("stop_m2", atk_end_timing);

        anim.SetBool(motname, true);

    }

    /// <summary>
    /// Example: a target 8 units away after one close attack resets the count and uses the approach
    /// motion. A target 3 units away increases the count and picks the motion by mot_sumiwake. With
    /// no target, a wall in the way, or a linecast that hits nothing, motname1 plays straight
    /// ahead, or the mot_sumiwake motion when there is no target.
    /// </summary>
    void kensaku(string motname1, string motname2, string motname3, float timing, float ats, float timing2, float ats2)
    {

        zako_target = serchTag(this.gameObject, "ene_hon");
        if (zako_target == null)
        {
            if (mot_sumiwake == 0)
            {
                atmot0(motname1, timing, ats);
            }
            else if (mot_sumiwake == 1)
            {
                atmot2(motname2, timing2, ats2);
            }
            else if (mot_sumiwake == 2)
            {
                atmot2(motname3, 0.7f, ats2);
                CancelInvoke("stop_m");
                Invoke("at047", 1f);
            }

        }
        else
        {
            if (Physics.Linecast(transform.position, zako_target.transform.position, out hit, layerMask))
            {
                if (hit.collider.name.IndexOf("wall") == 0)
                {
                    zako_target = null;
                    atmot0(motname1, timing, ats);
                }
                else
                {

                    dis_zako = Vector3.Distance(transform.position, zako_target.transform.position);


                    if (dis_zako > 6f && syogeki_kaisu >= 1)
                    {

                        syogeki_kaisu = 0;
                        finish_idou = false;
                        atmot2(motname2, timing2, ats2);
                    }
                    else
                    {
                        CancelInvoke("two_geki_ful");
                        syogeki_kaisu = syogeki_kaisu + 1;
                        Invoke("two_geki_ful", 3f);
                        if (mot_sumiwake == 0)
                        {
                            atmot0(motname1, timing, ats);
                        }
                        else if (mot_sumiwake == 1)
                        {
                            atmot2(motname2, timing2, ats2);
                        }
                        else if (mot_sumiwake == 2)
                        {
                            atmot2(motname3, 0.7f, ats2);
                            CancelInvoke("stop_m");
                            Invoke("at047", 1f);
                        }
                    }
                }

            }
            else
            {
                atmot0(motname1, timing, ats);
            }


        }



    }

    void kougeki_naiyou(string motname1, string motname2, float timing, float ats, float timing2, float ats2)
    {

    }

    void two_geki_ful()
    {
        syogeki_kaisu = 0;
    }


    /// <summary>
    /// For big_ba 1 the attacks alternate. The first turns 90 degrees three times 0.5 s apart
    /// through kaiten_p and kaiten_p2, 270 degrees in all, and locks movement for 2.3 s. The second
    /// locks it for 3.3 s.
    /// </summary>
    void kensaku_pro()
    {
        master_move = true;
        if (pro_at_f == 0)
        {
            pro_at_f = 1;
            ry_self = transform.localEulerAngles.y;
            iTween.RotateTo(this.gameObject, iTween.Hash("y", ry_self + 90, "time", 0.5));
            Invoke("kaiten_p", 0.5f);
            Invoke("m_fal", 2.3f);
            anim.SetBool("b_atk01", true);
        }
        else if (pro_at_f == 1)
        {
            pro_at_f = 0;
            Invoke("m_fal", 3.3f);
            anim.SetBool("b_atk02", true);
        }

    }
    void m_fal()
    {
        master_move = false;
    }

    void kaiten_p()
    {
        ry_self = transform.localEulerAngles.y;
        iTween.RotateTo(this.gameObject, iTween.Hash("y", ry_self + 90, "time", 0.5));
        Invoke("kaiten_p2", 0.5f);
    }
    void kaiten_p2()
    {
        ry_self = transform.localEulerAngles.y;
        iTween.RotateTo(this.gameObject, iTween.Hash("y", ry_self + 90, "time", 0.5));

    }

    /// <summary>
    /// Takes the last "ene_hon"-tagged object, not the nearest, together with its zako component
    /// and attack value, and starts the pull toward the last "boss"-tagged object. With no tagged
    /// enemy, serchTag2 returns null and the GetComponent line throws.
    /// </summary>
    void kensaku_pro2()
    {



        zako_target = serchTag2(this.gameObject, "ene_hon");
        zako = zako_target.GetComponent<zako>();
        kougeki_zako = zako.kougeki;

        master_move = true;

        ene_kaiten = true;
        GetComponent<CapsuleCollider>().enabled = false;
        kumi_ba = serchTag2(this.gameObject, "boss");
        zako.pro_start();
        dis_zako = Vector3.Distance(transform.position, zako_target.transform.position);
        anim.Play("kumi");
        p_se1();
        big_tukami = 1;

    }

    void sumiwake_off()
    {
        mot_sumiwake = 0;


    }

    /// <summary>
    /// Starts a new chain. The route depends on big_ba: search-and-home attacks for 0, alternating
    /// turn attacks for 1, and the grapple or waist attack for 2.
    /// </summary>
    void ichigekime()
    {
        kaihi_off();
        f_inpact = true;



        CancelInvoke("stop_m");
        finish_idou = false;
        if (big_ba == 0)
        {
            CancelInvoke("sumiwake_off");
            kensaku("at01", "r2at1", "r3at1", 0.1f, 25, 0.5f, 10);

        }
        else if (big_ba == 1)
        {
            kensaku_pro();

        }
        else if (big_ba == 2)
        {
            if (big_tukami == 0)
            {
                kensaku_pro2();
            }
            else if (big_tukami == 3)
            {



                // Aims at the last "waist"-tagged object, flattened to ground height, and moves
                // with atk_idou2.
                zako_pos_o = serchTag2(this.gameObject, "waist");
                zako_pos = zako_pos_o.transform.position;

                zako_pos.y = 0;

                atk_end_timing = 0.1f;
                iryoku = 10f;
                atk_idou2 = true;

                mot_kaijyo();

                anim.SetBool("b_atk03", true);
            }

        }

    }
    void totu_meirei()
    {
        anim.SetBool("attotu", true);
        iryoku = 13;
        totu_idou = true;
        Invoke("totu_stop", 0.5f);

    }

    /// <summary>
    /// Each mot_end* runs at the end of a motion. With no buffered tap, it returns to idle through
    /// fw_f and resets mot_sumiwake after 2 s. With one, it plays the next step: at01, then at02,
    /// then at03, then at04 with its at042 lunge.
    /// </summary>
    void mot_end1()
    {
        if (tapon == false)
        {

            Invoke("sumiwake_off", 2);
            fw_f = true;
        }
        else
        {
            tapon = false;
            CancelInvoke("stop_m");
            kensaku("at02", "r2at1", "r3at1", 0.1f, 25, 0.5f, 10);

        }

    }

    void mot_end2()
    {
        if (tapon == false)
        {
            Invoke("sumiwake_off", 2);
            fw_f = true;
        }
        else
        {
            tapon = false;
            CancelInvoke("stop_m");
            kensaku("at03", "r2at1", "r3at1", 0.5f, 10, 0.5f, 10);
        }
    }

    void mot_end3()
    {
        if (tapon == false)
        {
            Invoke("sumiwake_off", 2);
            fw_f = true;
        }
        else
        {
            tapon = false;
            CancelInvoke("stop_m");
            atmot0("at04", 0.05f, 25);

            Invoke("at042", 0.8f);
        }
    }

    /// <summary>
    /// The finishing lunge of the first chain: 0.8 s after at04 it homes at iryoku 50 and sets
    /// mot_sumiwake to 1, so the next kensaku uses the second motion until sumiwake_off.
    /// </summary>
    void at042()
    {
        mot_sumiwake = 1;
        Invoke("sumiwake_off", 2);

        finish_idou = true;
        iryoku = 50;

        atk_end_timing = 0.1f;
        atk_idou = true;
    }

    void at043()
    {

        CancelInvoke("stop_m");

        iryoku = 20;
        atk_end_timing = 0.15f;
        atk_idou = true;

        Invoke("at044", 1.3f);
    }

    /// <summary>
    /// The finishing lunge of the second chain at iryoku 70, which sets mot_sumiwake to 2 for the
    /// third route.
    /// </summary>
    void at044()
    {
        finish_idou = true;
        iryoku = 70;
        mot_sumiwake = 2;
        Invoke("sumiwake_off", 2);
        CancelInvoke("stop_m");

        atk_end_timing = 0.1f;
        atk_idou = true;
    }

    void at045()
    {
        CancelInvoke("stop_m");
        iryoku = 10;
        atk_end_timing = 0.5f;
        atk_idou = true;

        Invoke("at046", 1.2f);

    }
    void at046()
    {

        print("at046");
        CancelInvoke("stop_m");
        iryoku = 7;
        atk_end_timing = 0.4f;
        atk_idou = true;
    }

    void at047()
    {
        iryoku = 10;
        atk_end_timing = 0.2f;
        atk_idou = true;
    }

    void at048()
    {
        mot_sumiwake = 0;
        iryoku = 1;
        atk_end_timing = 0.05f;
        atk_idou = true;

    }

    void mot_end4()
    {

        Invoke("sumiwake_off", 2);
        fw_f = true;

    }

    void r2_mot_end1()
    {
        if (tapon == false)
        {

            Invoke("sumiwake_off", 2);
            fw_f = true;
        }
        else
        {
            tapon = false;
            CancelInvoke("stop_m");
            atmot("r2at2", 0.2f, 10f);

        }

    }
    void r2_mot_end2()
    {
        if (tapon == false)
        {
            Invoke("sumiwake_off", 2);
            fw_f = true;
        }
        else
        {
            tapon = false;
            CancelInvoke("stop_m");
            atmot("r2at3", 0.7f, 5f);

        }

    }

    void r2_mot_end3()
    {
        if (tapon == false)
        {
            Invoke("sumiwake_off", 2);
            fw_f = true;
        }
        else
        {
            tapon = false;
            CancelInvoke("stop_m");
            atmot("r2at4", 0.3f, 0f);
            Invoke("at043", 0.6f);

        }

    }

    void r3_mot_end1()
    {
        if (tapon == false)
        {

            Invoke("sumiwake_off", 2);
            fw_f = true;
        }
        else
        {
            tapon = false;
            CancelInvoke("stop_m");
            atmot("r3at2", 0.3f, 10);
            CancelInvoke("stop_m");
        }

    }
    void r3_mot_end2()
    {
        if (tapon == false)
        {
            Invoke("sumiwake_off", 2);
            fw_f = true;
        }
        else
        {
            tapon = false;
            CancelInvoke("stop_m");
            atmot("r3at3", 0.3f, 3);
            Invoke("at047", 0.4f);
        }
    }
    void mot_end6()
    {
        if (tapon == false)
        {
            Invoke("sumiwake_off", 2);
            fw_f = true;
        }
        else
        {
            tapon = false;
            CancelInvoke("stop_m");
            atmot("at07", 0.2f, 20f);
        }
    }

    /// <summary>
    /// mot_end7, mot_end8 and mot_endend do not schedule sumiwake_off, so mot_sumiwake keeps its
    /// value after these endings.
    /// </summary>
    void mot_end7()
    {
        if (tapon == false)
        {
            fw_f = true;
        }
        else
        {
            tapon = false;

            CancelInvoke("stop_m");
            atmot("at08", 0.6f, 10f);
        }
    }

    void mot_end8()
    {
        if (tapon == false)
        {
            fw_f = true;
        }
        else
        {
            tapon = false;

            CancelInvoke("stop_m");
            atmot("at09", 0.2f, 25f);
        }
    }

    void mot_endend()
    {
        if (tapon == false)
        {
            fw_f = true;
        }
        else
        {
            tapon = false;
            ichigekime();
        }
    }
    void mot_endtotu()
    {
        fw_f = true;
    }



    /// <summary>
    /// Hides the listed attack hitboxes. at_pro_at2 and at_walk_at are switched only by their own
    /// callbacks and by mot_kaijyo.
    /// </summary>
    void col_hit_cansel()
    {
        at01hit.SetActive(false);
        at02hit.SetActive(false);
        at03hit.SetActive(false);
        at04hit.SetActive(false);
        at05hit.SetActive(false);
        at06hit.SetActive(false);
        at07hit.SetActive(false);
        at_sp_hit.SetActive(false);
        attotuhit.SetActive(false);
        at_pro_at.SetActive(false);


    }

    void vo_yoke()
    {
        vo1_i = Instantiate(vo1);
    }
    void vo1f()
    {
        vo2_i = Instantiate(vo2);
    }
    void vokaif()
    {

    }

    void vodm1f()
    {

    }
    void vodm2f()
    {

    }
    void vodm3f()
    {

    }
    void vmake1f()
    {

    }
    void vhuri1f()
    {
        vhuri1_i = Instantiate(vhuri1);
    }
    void vhuri2f()
    {
        vhuri2_i = Instantiate(vhuri2);

    }
    void vhuri3f()
    {
        vhuri3_i = Instantiate(vhuri3);
    }
    void vhuri4f()
    {
        vhuri4_i = Instantiate(vhuri4);

    }
    void vhuri5f()
    {
        vhuri5_i = Instantiate(vhuri5);

    }
    void vhuri6f()
    {
        vhuri6_i = Instantiate(vhuri6);

    }
    void vhuri7f()
    {
        vhuri7_i = Instantiate(vhuri7);

    }
    void vrazer_f()
    {
    }

    void v_run_f()
    {
        v_run_i = Instantiate(v_run);
    }
    void v_run_d()
    {
        Destroy(v_run_i);
    }

    void sp_dm_f()
    {

        if (sp_hit)
        {
            v_r_dm1f();
            Invoke("sp_hit_k", 1.5f);
        }


    }
    void sp_hit_k()
    {
        sp_hit = false;

    }

    void v_r_dm1f()
    {
        v_r_dm1_i = Instantiate(v_r_dm1);
    }

    void kachi_f()
    {
        kachi1_i = Instantiate(kachi1);
    }
    void atstop()
    {
        anim.SetBool("attotu_stop", true);
    }
    void razer_st()
    {
        sp_ef.SetActive(true);
        razer.SetActive(true);
    }
    void razer_end()
    {
        razer.SetActive(false);
        col_true();
        sp_ef.SetActive(false);
    }
    void razer_cansel()
    {
        CancelInvoke("razer_st");
        CancelInvoke("ochi_sp_kaijyo");
        CancelInvoke("ochi_sp_camend");
        CancelInvoke("sp_dm_f");
        kaihou_ef.SetActive(false);
        razer_end();


    }
    /// <summary>
    /// Cancels the pending chain follow-ups so that a later state change is not undone by a lunge
    /// that was already queued.
    /// </summary>
    void cancel_kougeki()
    {
        CancelInvoke("at042");
        CancelInvoke("at044");
        CancelInvoke("at046");
        CancelInvoke("at043");
        CancelInvoke("at047");
    }
    /// <summary>
    /// Starts the transformation: it drops the target, stops, hides the spears and sets big_ba to 1
    /// so that later taps take the kensaku_pro route. It locks taps, grows to five times scale over
    /// 5 s, and hands control back through ochi_sp_camend after 3 s.
    /// </summary>
    public void ochi_sp()
    {

        zako_target = null;

        tail_leg_eff_end();
        tail_eff_end();
        stop_m();
        hutobi_s();
        rb.velocity = Vector3.zero;
        yari_keshi();
        big_ba = 1;
        sp_dm = true;
        syoutai.sp_on = true;
        GetComponent<CapsuleCollider>().enabled = false;
        cam_sp_i = Instantiate(cam_sp);
        cam_sp_i.transform.position = transform.position;
        cam_sp_i.transform.rotation = transform.rotation;

        kachi_f();
        Invoke("del_cam_sp", 3f);


        master_tap = true;
        anim.Play("ikusa_sp");
        iTween.ScaleTo(this.gameObject, iTween.Hash("x", 5, "y", 5, "z", 5, "time", 5f));
        Invoke("sasikae", 3f);
        Invoke("ochi_sp_kaijyo", 0.02f);
        Invoke("col_false", 0.2f);
        Invoke("ochi_sp_camend", 3f);

        if (!syoutai.boss_tou)
        {
            camera_fade.boss_stage0 = true;
        }
        if (tutorial && tuto_razer_f == 0)
        {
            tuto_razer_f = 1;

        }

    }

    void sasikae()
    {
        chara_hyouji.sasikae();
    }

    /// <summary>
    /// Swaps to the transformed clip set, which also raises movePower to 0.1, releases the tap lock
    /// and removes the special camera.
    /// </summary>
    void ochi_sp_camend()
    {
        ChangeClip();
        vrazer_f();
        master_tap = false;
        sp_dm = false;
        syoutai.sp_on = false;
        Destroy(cam_sp_i);
        GetComponent<CapsuleCollider>().enabled = true;
        
    }


    /// <summary>
    /// Called on every physics step while charged. The shake lasts one frame's time, the gauge
    /// rises each call, and only the first call enters the charge pose.
    /// </summary>
    void pow_tame()
    {

        ShakeCamera.CatchShake(Time.deltaTime);
        hitu_gage.gage_up();
        if (!sp_tame)
        {
            sp_tame = true;

            tame_ef.SetActive(true);
            anim.SetBool("walk", false);
            anim.SetBool("tame", true);
        }

    }

    /// <summary>
    /// The charge voice plays once per hold, because tame_s is cleared only by pow_tame_false on
    /// release or cancel.
    /// </summary>
    void pow_tame_fix()
    {
        if (!tame_s)
        {
            tame_s = true;
            vtame_i = Instantiate(vtame);
        }
            sp_tame2 = true;

    }

    void pow_tame_false()
    {
        tame_s = false;
        Destroy(vtame_i);
        sp_tame2 = false;
        tame_ef.SetActive(false);

    }

    void ochi_sp_kaijyo()
    {
        kaihou_ef.SetActive(true);
        anim.SetBool("sp", false);
    }

    /// <summary>
    /// Switching the root object's layer changes which collisions the whole character takes part
    /// in. col_false is used while locked or transforming and col_true otherwise.
    /// </summary>
    public void col_false()
    {
        gameObject.layer = 12;
    }
    public void col_true()
    {
        gameObject.layer = 11;
    }



    void kaihi_on()
    {

    }
    void kaihi_off()
    {

    }

    /// <summary>
    /// Shows the start UI after 0.5 s and releases the input locks after 2.3 s through
    /// start_ensyutu.
    /// </summary>
    public void start_all()
    {

        Invoke("start_ui_on", 0.5f);
        Invoke("start_ensyutu", 2.3f);
    }

    void start_ui_on()
    {
        start_ui = true;

    }

    public void start_ensyutu()
    {
        st_rock = true;
        all_rock_false();

        if (score_t.buttle_tuto == 1)
        {
            timmer.timer_rock = true;
        }

        cam_start.SetActive(false);
        start_ui = false;
    }

    public void start_camera_on()
    {
        cam_start.SetActive(true);
    }


    void totu_eff_start()
    {
        eff_pos_keisan(totu_ef, totu_ef_i, totu_ef_pos);
    }

    /// <summary>
    /// Assigning to ireko changes only the parameter, so the field passed in, such as totu_ef_i,
    /// keeps its value.
    /// </summary>
    public void eff_pos_keisan(GameObject hontai, GameObject ireko, GameObject efpos)
    {

        ireko = Instantiate(hontai);
        ireko.transform.position = efpos.transform.position;

    }


    public void hit_s_eff_start()
    {

        hit_eff_keisan(hit_s);

    }
    public void hit_m_eff_start()
    {

        hit_eff_keisan(hit_m);

    }
    public void hit_l_eff_start()
    {

        hit_eff_keisan(hit_l);

    }
    void hit_eff_keisan(GameObject hit_obj)
    {
        eff_pos_i = Instantiate(hit_obj);
        eff_pos_i.transform.position = eff_pos.transform.position;
    }

    void at01mc()
    {
        at01hit.SetActive(true);

    }
    void at02mc()
    {
        at02hit.SetActive(true);

    }
    void at03mc()
    {
        at03hit.SetActive(true);

    }

    void at07mc()
    {
        at07hit.SetActive(true);

    }
    void at07cend()
    {
        at07hit.SetActive(false);

    }

    void atcamera()
    {
        idoufw = false;
    }

    void dm_idou_end()
    {

        dm_start_f = false;

    }

    void dmend()
    {
        dm_rock = false;
    }

    void dmst()
    {
        dm_rock = true;
    }

    void totu_at()
    {

        totu_eff_start();
        attotuhit.SetActive(true);
    }
    void totu_atend()
    {
        col_true();
        attotuhit.SetActive(false);

    }

    void hutobi_s()
    {
        hutobi_f = false;
    }

    void ochi_up()
    {
        iryoku = 6;
        front_idou = true;
        Invoke("stop_m", 0.3f);
    }

    void FlickOff()
    {

        isFlick = false;

    }

    void okiagari()
    {
        if (shibou == 0)
        {
            anim.SetBool("seizon", true);
        }
    }


    /// <summary>
    /// Each press opens a 0.4 s tap window. A release cancels the pending ClickOff, and a drag
    /// closes the window early.
    /// </summary>
    void ClickOn()
    {
        isClick = true;
        Invoke("ClickOff", 0.4f);
    }
    bool IsClick()
    {
        return isClick;
    }

    void ClickOff()
    {
        isClick = false;
    }

    void totu_stop()
    {
        totu_idou = false;
    }

    /// <summary>
    /// desiredVelocity is not assigned in this class, so it keeps its default zero and this sets
    /// the velocity to zero.
    /// </summary>
    void stop_m()
    {
        atk_idou2 = false;
        atk_idou = false;
        front_idou = false;
        rb.velocity = desiredVelocity * 0.01f;
    }

    void stop_m2()
    {
        at_idou_loop = false;
        front_idou = false;
        anim.SetBool("at06", true);
        anim.SetBool("at06idou", false);
        rb.velocity = desiredVelocity * 0.01f;
    }

    /// <summary>
    /// Not normalized: a target 4 units away gives a vector of length 12, so homing slows as it
    /// gets closer.
    /// </summary>
    Vector3 sokudo(Vector3 targetz)
    {
        Vector3 sokude = (targetz - transform.position) * 3;
        return sokude;
    }

    void cont_f()
    {
        cont_on = true;
    }

    /// <summary>
    /// Pulses "fw" for 0.1 s so that the animator sees it once without it staying set.
    /// </summary>
    public void fw_tt()
    {
        anim.SetBool("fw", true);
        Invoke("fw_ff", 0.1f);
    }

    void fw_ff()
    {
        anim.SetBool("fw", false);
    }

    public void all_rock()
    {
        master_tap = true;
        master_fric = true;
        master_move = true;
        col_false();
    }

    /// <summary>
    /// Invoke uses scaled time, so at the 0.1 time scale set by the caller, slo_teishi runs about 3
    /// s later in real time.
    /// </summary>
    public void slo_cam_on()
    {
        timmer.timer_rock = false;
        game_end = true;
        GetComponent<Rigidbody>().interpolation = RigidbodyInterpolation.Interpolate;
        cam_slo.SetActive(true);
        all_rock();
        timmer.cler_time = true;
        Invoke("slo_teishi", 0.3f);


    }
    /// <summary>
    /// Restores normal time, then stops, plays the victory sequence and destroys the nearest enemy
    /// within 15 units, if there is one.
    /// </summary>
    void slo_teishi()
    {
        slo_cam_off();
        timmer.timeup.SetActive(false);
        Time.timeScale = 1;
        stop_m();
        kime_end_on();
        zako_target = serchTag(this.gameObject, "ene_hon");
        Destroy(zako_target);
    }

    public void slo_cam_off()
    {
        cam_slo.SetActive(false);
    }

    /// <summary>
    /// Moves the character to the world origin and shows the spear pair for soubi_f whatever big_ba
    /// is, which also resets ochi_kougeki to the level value.
    /// </summary>
    public void kime_end_on()
    {
        col_hit_cansel();
        syoutai.boss_ui.SetActive(false);
        razer_cansel();
        n_idou = false;
        all_rock();
        ochi_sound_main.syouri_f();
		kachi_f();
        transform.position = new Vector3(0.0f, 0.0f, 0.0f);

        comp_ui = true;


        cam_kime.SetActive(true);
        if (score_t.soubi_f == 0)
        {

            yari0_r.SetActive(true);
            yari0_l.SetActive(true);

            ochi_kougeki = 10;
        }
        else if (score_t.soubi_f == 1)
        {
            print("han");
            yari1_r.SetActive(true);
            yari1_l.SetActive(true);


            ochi_kougeki = 20;
        }
        else if (score_t.soubi_f == 2)
        {

            yari2_r.SetActive(true);
            yari2_l.SetActive(true);

            ochi_kougeki = 40;
        }
        else if (score_t.soubi_f == 3)
        {

            yari3_r.SetActive(true);
            yari3_l.SetActive(true);

            ochi_kougeki = 80;
        }
        else if (score_t.soubi_f == 4)
        {

            yari4_r.SetActive(true);
            yari4_l.SetActive(true);

            ochi_kougeki = 160;
        }

        anim.SetBool("kime", true);
        Invoke("kime_end_on2", 1.2f);



    }

    /// <summary>
    /// A normal character enables the fixed death camera, and big_ba 1 or 2 spawns one at the
    /// current position. The result scene loads after 2 s.
    /// </summary>
    public void shibou_com()
    {

        ochi_sound_main.make_f();
        all_rock();
        fail_ui = true;

        if (big_ba == 0)
        {
            cam_shibou.SetActive(true);

        }
        else if (big_ba == 1 || big_ba == 2)
        {
            cam_shibou_i = Instantiate(cam_shibou2);
            cam_shibou_i.transform.position = transform.position;
        }

        Invoke("time_up_seane", 2f);

        vmake1f();

    }

    public void timeover_com()
    {
        time_ui = true;
        cam_time.SetActive(true);
        anim.SetBool("make", true);
        stop_m();
        all_rock();

        Invoke("time_up_seane", 2f);
        vmake1f();
    }

    /// <summary>
    /// Requests the banner again before fading into the "ochi_result" scene over 0.3 s.
    /// </summary>
    void time_up_seane()
    {

        GoogleMobileAdsDemoScript.RequestBanner();
        FadeManager.Instance.LoadLevel("ochi_result", 0.3f);

    }

    void make_false()
    {
        anim.SetBool("make", false);
    }

    void kime_end_off()
    {
        anim.SetBool("kime", false);
    }

    public void kime_end_on2()
    {
        cam_kime2.SetActive(true);
    }

    void kime_end_off2()
    {
        cam_kime2.SetActive(false);
    }

    /// <summary>
    /// Sets the forward speed to 20 once, and the next FixedUpdate can overwrite it if any movement
    /// flag is set.
    /// </summary>
    void attk_meirei_totu(float stop_f)
    {
        rb.velocity = transform.forward * 20;
    }

    void at06_jikan_f()
    {
        anim.SetBool("at06jikan", false);

    }

    /// <summary>
    /// Returns the nearest object with the tag within 15 units, or null. Once one is found, nearDis
    /// is under 15, so the null branch can no longer clear it. An object at distance exactly 0
    /// leaves nearDis at 0, so any later object within 15 replaces it.
    /// </summary>
    GameObject serchTag(GameObject nowObj, string tagName)
    {
        float tmpDis = 0;      //距離用一時変数
        float nearDis = 0;     //最も近いオブジェクトの距離
        GameObject targetObj = null;   //オブジェクト


        //タグ指定されたオブジェクトを配列で取得する
        foreach (GameObject obj in GameObject.FindGameObjectsWithTag(tagName))
        {
            //オブジェクト間の距離を計算
            tmpDis = Vector3.Distance(obj.transform.position, nowObj.transform.position);

            //距離が近い場合はオブジェクトを格納
            if (nearDis == 0 || nearDis > tmpDis)
            {

                if (tmpDis < 15)
                {
                    nearDis = tmpDis;
                    targetObj = obj;
                }
                else
                {
                    targetObj = null;
                }

            }

        }
        return targetObj;

    }

    /// <summary>
    /// Returns the last object in the order FindGameObjectsWithTag gives, not the nearest, or null
    /// when none has the tag.
    /// </summary>
    GameObject serchTag2(GameObject nowObj, string tagName)
    {
        GameObject targetObj = null;   //オブジェクト



        //タグ指定されたオブジェクトを配列で取得する
        foreach (GameObject obj in GameObject.FindGameObjectsWithTag(tagName))
        {

            targetObj = obj;


        }
        return targetObj;

    }





}
