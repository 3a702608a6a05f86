/*
 * Controls one enemy on a NavMeshAgent and a Rigidbody. Start sets its stats from the prefix of
 * the GameObject name. Update runs noticing, chasing, the attack-or-sidestep loop and incoming
 * hits, and FixedUpdate turns the resulting flags into rotation and velocity. Flags and Invoke
 * timers carry the shared state, so many methods are reached only through their name strings in
 * Invoke and CancelInvoke, and renaming one means editing those strings. Other scripts report hits
 * by setting the public oat flags; Update consumes each flag once and sends it through
 * damege_nagare to a dodge or to damege_keisan or damege_keisan_debu.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;

public class zako : MonoBehaviour
{
    //HP
    public float life_master = 10f;
    /// <summary>
    /// Distance at which chasing stops and the attack loop may begin. Start rolls it in [teishiA,
    /// teishiB] and old_ran_stop keeps that roll. idou_s raises the working value to old_ran_stop +
    /// 1, or + 3 on a back step, and totu_kaihou rolls it again.
    /// </summary>
    float ran_stop;
    //攻撃力
    public int kougeki = 5;
    //攻撃ヒット率
    public int attack_hind = 99;
    //回避攻撃の率
    public int m_kaihi_at_hind = 100;
    //回避率
    public int kaihi_hind = 99;
    //絡んでくる範囲
    public float hani = 17f;
    //走るスピード
    public float run_speed = 2f;

    /// <summary>
    /// Bounds in seconds for one idou_s sidestep, after which idou_owari2 stops the step and
    /// idou_owari schedules the next decision.
    /// </summary>
    public float idouENA = 1f;
    public float idouENB = 3f;

    /// <summary>
    /// Bounds in seconds of the pause idou_owari waits before the next ran_koudou, so one cycle
    /// lasts the sidestep time plus this pause.
    /// </summary>
    public float fwENA = 0.3f;
    public float fwENB = 0.7f;

    /// <summary>
    /// Threshold on a 0..99 roll in hanare_bos and hanare_bos2; a roll at or below it takes the
    /// charge branch. Even at 0 a roll of 0 still qualifies, which is a 1 in 100 chance.
    /// </summary>
    public int enkyori_ran;
    public bool boss_zenmetu;

    public float teishiA = 2f;
    public float teishiB = 5f;

    public float atk_interA = 0.5f;
    public float atk_interB = 2f;

    /// <summary>
    /// Start rolls ran_atk_kaisu from these with the integer Random.Range, which excludes the upper
    /// bound. The defaults 0 and 3 give 0, 1 or 2 attacks in a row before ran_koudou forces a
    /// sidestep, and a roll of 0 turns every attack roll into a sidestep.
    /// </summary>
    public int atk_kaisuA;
    public int atk_kaisuB = 3;

    public bool boss_bouei;

    /// <summary>
    /// When true the target is the object named ikumou_tank instead of ochi. Distance, chase
    /// destination and facing all use tank, noticing runs through its own branch in Update, and
    /// oat_sp checks its line against ochi_sp.
    /// </summary>
    public bool bouei;

    [System.NonSerialized]
    public bool critical;

    public GameObject tank;

    /// <summary>
    /// True: Start collects the children of tuuro as patrol points and GotoNextPoint cycles through
    /// them. False: Start records the spawn position and rotation, and the enemy walks back there
    /// and turns to sonoba_rot.
    /// </summary>
    public bool junkai_walk;

    /// <summary>
    /// Drives the idle look-around cycle. kyo_t4 sets it to 1; when ochi_kakunin is 0, Update moves
    /// it to 2 and schedules kyo_t at 2 s, kyo_t2 at 5 s, and kyo_t3 and kyo_t4 at 6 s. The cycle
    /// therefore repeats every 6 s while ochi_kakunin stays 0.
    /// </summary>
    public int junkai_sonoba;

    /// <summary>
    /// True: a target inside hani is noticed only when shikai_keisan sees it within s_angle along a
    /// clear line. False: range alone calls shikai_naiyou1.
    /// </summary>
    public bool shikai_f;

    /// <summary>
    /// Hits no longer interrupt the enemy. damege_nagare sends them to damege_keisan_debu for a
    /// tenth of the damage and no knockback, unless ochi_follow.razer_tyu is on. Start sets this
    /// for every boss name.
    /// </summary>
    public bool super_armer;

    int m_kaihi_hind = 100;

    float ran_kaihi;
    float ran_kaihi_at;

    bool atz_kaihi;

    float ran_r_l_kaihi;

    float old_ran_stop;

    float ran_atk_inter;

    int ran_atk_kaisu;

    int damege_hind = 99;
    int idou_hind = 97;


    /// <summary>
    /// Multipliers of Time.deltaTime in the FixedUpdate Slerps, where deltaTime is the fixed step.
    /// With 8 and a 0.02 s step, each step covers 16 % of the remaining turn. Bosses get 4 from
    /// Start, and turning away uses revSPEED.
    /// </summary>
    float SPEED = 8.0f;
    float revSPEED = 16.0f;
    /// <summary>
    /// Roll of 0..99 compared with enkyori_ran. hanare_bos rolls it on every call; hanare_bos2
    /// rolls it only once, because enkyori_f stays true afterwards.
    /// </summary>
    int ran_kougeki = 100;

    float s_angle = 90; //このアングルまで絡む
    /// <summary>
    /// Start replaces this with a mask of every layer except this object's own layer and UI.
    /// </summary>
    int layerMask = 1 << 10; //当たるレイヤー

    private AnimatorStateInfo currentBaseState;

    public Animator anim;
    /// <summary>
    /// zako_houkou makes FixedUpdate turn toward the target; zako_houkou_rev turns it away.
    /// </summary>
    bool zako_houkou;
    bool zako_houkou_rev;
    /// <summary>
    /// zako_houkou_rock blocks noticing, chasing and new attacks. In mot_saisei_meirei the damage,
    /// jump_end and ie_ikari states set it, while the fw_yari and runz states clear it; idou_s
    /// clears it too.
    /// </summary>
    bool zako_houkou_rock;

    public GameObject ochi;

    public GameObject ochi_sp;

    //　ダメージテキスト
    public GameObject z_dm;
    //　切り身
    public GameObject kirimomi;
    public GameObject kirimomi_tate;
    public GameObject b_die;
    public GameObject kirimomi_wtu;
    //矢
    public GameObject ya;
    public GameObject ya_utu;
    public GameObject ya_pos;

    public Transform kaen_pos;

    public GameObject tatumaki;
    GameObject tatumaki_i;

    public yumi yumi;

    public GameObject hit_s;
    public GameObject hit_m;
    public GameObject hit_l;

    GameObject foot_eff_i;
    public GameObject foot_eff;
    public GameObject foot_pos_o;

    public GameObject junp_end_sound;
    GameObject junp_end_sound_i;

    //flame
    public GameObject kaen_eff2;
    public GameObject gado_eff;

    public GameObject eff_pos;
    GameObject eff_pos_i;
    /// <summary>
    /// Counter for the three-effect chain in hit_ren_eff_start and hit_ren_eff_end.
    /// </summary>
    int hit_ren;

    ochi_follow ochi_follow;

    bool enpou;
    /// <summary>
    /// Death latch: each life-based death path checks it first, so des is invoked only once even
    /// when several hits take life to 0.
    /// </summary>
    bool shibou;
    /// <summary>
    /// Current HP, set to life_master after the name table in Start; the bar shows life /
    /// life_master.
    /// </summary>
    float life;

    public GameObject hp_obj;

    hp_bar hp_bar;

    // Attack1のアニメーションを再生中か、を表すbool変数
    public bool oat01hit;
    public bool oat02hit;
    public bool oat03hit;
    public bool oat04hit;
    public bool oat05hit;
    public bool oat06hit;
    public bool oat_sp;
    public bool oattotuhit;
    /// <summary>
    /// One-shot request from ran_koudou. The next Update starts the attack, or drops the request
    /// while zako_houkou_rock is set.
    /// </summary>
    bool atz;
    bool atz_tyuu_kaiten;
    /// <summary>
    /// While true, FixedUpdate pushes the body forward at 15. at_start raises it; atz_idou_kaihou,
    /// false_idou, the move flags and the dodges lower it.
    /// </summary>
    bool atz_idou_f;
    /// <summary>
    /// Attack in progress. It blocks noticing and new attack starts and makes an armoured enemy
    /// take every hit. kougeki_idou_cansel or the fw_yari state clears it.
    /// </summary>
    bool atz_mot_f;
    public GameObject atz01hit;
    public GameObject atz01mhit;
    public GameObject atz01lhit;
    public GameObject debu_kaihi_col;
    bool no_attack;

    /// <summary>
    /// Distance to tank or to ochi, refreshed near the top of each Update and read by most
    /// decisions.
    /// </summary>
    public float dis_ochi;

    bool idoutyuu;

    public float icon_takasa = 2f;
    /// <summary>
    /// Sidestep flags read by FixedUpdate; idou_s sets one of them and false_idou clears all four.
    /// </summary>
    bool right_idou, left_idou, buck_idou, front_idou;

    //ダメージを負ったか
    bool damege;
    /// <summary>
    /// Knockback flags. damege pushes backwards at 20 after a front hit and damege_b pushes
    /// forwards after a rear hit, until dm_kaihou clears both.
    /// </summary>
    bool damege_b;

    /// <summary>
    /// Dodge slides at 13 to the right or left, cleared by kaihi_kaihou after 0.3 s.
    /// </summary>
    bool kaihi_r;
    bool kaihi_l;

    //zako
    int atk_kaisu;

    /// <summary>
    /// atk_area is true while the enemy stands in attack range and runs the ran_koudou / idou_s
    /// loop. idou_owari keeps the loop going only while it is true.
    /// </summary>
    [System.NonSerialized]
    bool atk_area;
    //--------------------
    int atk_syuryou;
    //--------------------

    int idou_jyoutai;
    /// <summary>
    /// Sidestep code 0..40 picked in idou_s. idou_jyoutai above keeps the last direction (1 right,
    /// 2 left, 3 back, 4 forward, 0 none) to bias the next pick; damage and run_meirei_new reset it
    /// to 0.
    /// </summary>
    int ran_idou;

    Rigidbody rb;
    Vector3 zVel;


    int at_hind_ran;

    float ran_t;

    int ran_sibou;

    hitu_gage hitu_gage;

    Pausable Pausable;

    chara_hyouji chara_hyouji;

    bool cahara_f;

    [System.NonSerialized]
    public bool jump_end_f;
    [System.NonSerialized]
    public bool jump_end_rock;

    /// <summary>
    /// Attack family set by Start: 0 for zako names, 1 for boss_stb1, 6 and 7, and 2 for the other
    /// bosses. It sets how long an attack holds the enemy before idou_owari and kougeki_idou_cansel
    /// run: 0.8, 2.5 or 3.5 s.
    /// </summary>
    int zako_typ;

    syoutai syoutai;
    public NavMeshAgent agent;

    RaycastHit hit;

    [System.NonSerialized]
    public bool sp_dm;

    /// <summary>
    /// Set when the target is noticed (shikai_naiyou1, nige_meirei); the attack gate in Update
    /// requires it. hatuken_t clears it once the target is lost.
    /// </summary>
    bool hatuken;

    /// <summary>
    /// damege_nagare sets this when the target is at least 140 degrees off the facing and the hit
    /// is not critical. A non-boss then loses all of its life in damege_keisan, and s_meirei spawns
    /// b_die instead of a random death object.
    /// </summary>
    bool b_dir_f;

    public Transform tuuro; // Inspector でポイントに設定したGameオブジェクトをアサインする
    int bangou;            // 次に向かう目的地の番号を保持

    /// <summary>
    /// GotoNextPoint wraps this by modulo, so with 3 points it goes 0, 1, 2, 0.
    /// </summary>
    int destPoint = 0; // 次の目的地となるポイントの番号

    /// <summary>
    /// Latch so the arrival look-around in Update fires once per trip; GotoNextPoint clears it.
    /// </summary>
    bool kyoro;

    bool re_path;

    /// <summary>
    /// 0 while idle or patrolling, 1 while chasing. While it is 1 and the enemy is outside the
    /// attack area, FixedUpdate calls run_meirei_new every physics step, so the destination tracks
    /// the moving target.
    /// </summary>
    int jyunkai_tyuu;

    Vector3 bikuri_pos;
    Vector3 sonoba_pos;
    Vector3 yumi_pos;

    Quaternion sonoba_rot;
    Quaternion sonoba_rot2;

    GameObject p_pos;

    Vector3 p_pos_pos;

    /// <summary>
    /// While true, FixedUpdate turns toward sonoba_rot. It is set for one second when a
    /// non-patrolling enemy reaches its spawn point.
    /// </summary>
    bool kaiten_reset;

    bool yumi_nige;
    bool yumi_nige2;
    bool no_run_atk;

    bool shikai_sp;

    /// <summary>
    /// Dodge in progress. Incoming oat flags are consumed without effect and the attack gate stays
    /// shut. kaihi_tyu_f ends it 3.3 s after the counterattack starts, which is 3.6 s after the
    /// dodge.
    /// </summary>
    bool kaihi_tyu;

    score_total score_t;

    bool run_st_jyoutai;

    [System.NonSerialized]
    public bool sp_shibou;

    int layerNo;

    /// <summary>
    /// While true, FixedUpdate turns toward old_angle1, the position of ushiro captured when the
    /// look-around cycle started.
    /// </summary>
    bool rot180;
    public Transform ushiro;
    Vector3 old_angle1;
    /// <summary>
    /// 0 when idle, 1 after the target is noticed, 2 while searching after losing it. Standing
    /// still at 2 schedules kakunin_kaihou2, which returns it to 0 after 2 s; the look-around cycle
    /// starts only at 0.
    /// </summary>
    int ochi_kakunin;

    //突進
    bool tutushin;

    //体当り
    public int totu_kougeki = 5;
    /// <summary>
    /// Forward speed while tutushin is set, between totu_start and totu_end.
    /// </summary>
    float totu_speed = 30f;

    public GameObject totu_col;

    zako_kougeki ya_kougeki;

    ochi_p_hit_ie gad_kougeki;

    ochi_p_hit kaen_hit1;
    ochi_p_hit kaen_hit2;



    bool boss;

    int damege_kaisu;
    /// <summary>
    /// 1 while engaged at close range, meaning the attack loop has started or a hit has landed. At
    /// 1, Update disengages as soon as the target is farther than ran_stop.
    /// </summary>
    int hatuken_kaisu;




    /// <summary>
    /// Sidestep speed: 1 normally, 13 for 0.35 s during at_b_start.
    /// </summary>
    float idou_speed;



    int idou_boss_inter;

    bool sp_damege_after;

    camera_fade camera_fade;
    public int gud_on;

    /// <summary>
    /// Set by pro_start and cleared by pro_end; it keeps the attack gate shut in between.
    /// </summary>
    bool kumi_on;
    public GameObject waist;

    /// <summary>
    /// Child bodies of the ragdoll. For boss names Start makes them kinematic triggers so the
    /// animator drives them; anim_off hands them to physics and pro_end locks them again.
    /// </summary>
    Rigidbody[] rigidBodies;
    Rigidbody myrigid;
    bool rot_kotei;

    float ieyasu_ikari_hp;
    public GameObject gud_buki;
    public GameObject ie2;
    public GameObject ie_irekae_eff;
    GameObject ie_irekae_eff_i;
    public GameObject ikari_eff;
    public GameObject totu_eff;
    public GameObject head_bad_pos;
    public GameObject head_bad_eff;
    GameObject head_bad_eff_i;

    public GameObject waza_camera1;
    GameObject waza_camera1_i;
    public GameObject waza_camera2;
    GameObject waza_camera2_i;
    public GameObject waza_camera3;
    GameObject waza_camera3_i;

    public GameObject waza_camera4;
    GameObject waza_camera4_i;
    public GameObject waza_camera5;
    GameObject waza_camera5_i;
    public GameObject waza_camera6;
    GameObject waza_camera6_i;


    Vector3 ochi_pos;
    /// <summary>
    /// Latch so the baba_re retarget in Update runs only once.
    /// </summary>
    bool baba_re;

    boss_hp boss_hp;

    public GameObject pro_eff_pos;


    bool houkou_pro;

    bool damege_houkou;

    //Sレべ
    bool ikari_f;

    bool start_rock;
    /// <summary>
    /// Latch that makes hanare_bos2 keep its first ran_kougeki roll.
    /// </summary>
    bool enkyori_f;

    /// <summary>
    /// Latch so the first GotoNextPoint of a patrol runs only once.
    /// </summary>
    bool go_to_n_ones;

    bool miushinau_f;
    bool hatu_f;

    /// <summary>
    /// Patrol points collected in Start from the children of tuuro, in child order.
    /// </summary>
    List<Transform> myList = new List<Transform>();

    //正面キャラ起動(ラグ対策）
    bool k_front_on;

    bool run_koudou_tyuu;


    public GameObject vdame1;
    GameObject vdame1_i;

    public GameObject vdame2;
    GameObject vdame2_i;

    public GameObject vdame3;
    GameObject vdame3_i;

    public GameObject kou_se1;
    GameObject kou_se1_i;

    public GameObject kou_se2;
    GameObject kou_se2_i;

    public GameObject kou_se3;
    GameObject kou_se3_i;

    public GameObject ie_henshin;
    GameObject ie_henshin_i;

    int ran_dame;

    /// <summary>
    /// Set when the attack loop starts. The first chase step after that clears the sidestep flags
    /// once, through false_idou.
    /// </summary>
    bool idou_f_meirei;


    void Start()
    {

        layerNo = LayerMask.NameToLayer("UI");

        //キャラ以外はカリングする
        layerMask = -1 - ((1 << this.gameObject.layer) | (1 << layerNo));

        anim = GetComponent<Animator>();

        //--------------
        chara_hyouji = GameObject.Find("cam_top").GetComponent<chara_hyouji>();

        //走る距離
        ran_stop = Random.Range(teishiA, teishiB);
        // Float bounds, so either end can be rolled. old_ran_stop keeps this base value for the +1
        // and +3 offsets applied later.
        old_ran_stop = ran_stop;

        rb = GetComponent<Rigidbody>();
        //--------------

        Pausable = GetComponent<Pausable>();

        hitu_gage = GameObject.Find("hitu_gage").GetComponent<hitu_gage>();

        syoutai = GameObject.Find("syoutai").GetComponent<syoutai>();

        camera_fade = GameObject.Find("Main Camera").GetComponent<camera_fade>();

        agent = GetComponent<NavMeshAgent>();

        //攻撃回数ランダム
        ran_atk_kaisu = Random.Range(atk_kaisuA, atk_kaisuB);

        score_t = GameObject.Find("score").GetComponent<score_total>();

        idou_speed = 1;

        if (junkai_walk)
        {
            foreach (Transform child in tuuro)
            {
                //子オブジェクトを取得
                myList.Add(child);
            }
        }
        else
        {
            sonoba_pos = transform.position;
            sonoba_rot = transform.rotation;
        }


        // IndexOf(...) == 0 means the name starts with this text, so a longer name with the same
        // start also matches, and the first matching branch wins. A name that matches no branch
        // keeps its Inspector values, zako_typ 0 and no boss flag.
        if (transform.name.IndexOf("zako_st1") == 0)
        {
            //体力
            life_master = 10f;
            zako_typ = 0;
        }
        else if (transform.name.IndexOf("boss_stb1") == 0)
        {
            // Boss setup: more HP, slower turning (SPEED 4), attack chance 70, or 0 when
            // score_t.baba_re is set, attack 70, super armour and an animator speed of 0.7. The
            // other boss branches repeat this with their own life_master and zako_typ.
            boss = true;
            //体力
            life_master = 200f;
            zako_typ = 1;
            SPEED = 4.0f;

            if (score_t.baba_re)
            {
                attack_hind = 0;
            }
            else
            {
                attack_hind = 70;

            }

            kougeki = 70;

            super_armer = true;
            anim.SetFloat("speed", 0.7f);
        }else if (transform.name.IndexOf("zako_st2") == 0 || transform.name.IndexOf("zako_st3") == 0)
        {
            //体力
            life_master = 20f;
            zako_typ = 0;
        }
        else if (transform.name.IndexOf("boss_stb2") == 0 || transform.name.IndexOf("boss_stb3") == 0)
        {
            boss = true;
            //体力
            life_master = 400f;
            zako_typ = 2;
            SPEED = 4.0f;

            if (score_t.baba_re)
            {
                attack_hind = 0;
            }
            else
            {
                attack_hind = 70;

            }

            kougeki = 70;

            super_armer = true;
            anim.SetFloat("speed", 0.7f);
        }
        else if (transform.name.IndexOf("zako_st4") == 0 || transform.name.IndexOf("zako_st5") == 0)
        {
            //体力
            life_master = 40f;
            zako_typ = 0;
        }
        else if (transform.name.IndexOf("boss_stb4") == 0 || transform.name.IndexOf("boss_stb5") == 0)
        {
            boss = true;
            //体力
            life_master = 800f;
            zako_typ = 2;
            SPEED = 4.0f;
            if (score_t.baba_re)
            {
                attack_hind = 0;
            }
            else
            {
                attack_hind = 70;

            }

            kougeki = 70;

            super_armer = true;
            anim.SetFloat("speed", 0.7f);
        }
        else if (transform.name.IndexOf("zako_st6") == 0 || transform.name.IndexOf("zako_st7") == 0)
        {
            //体力
            life_master = 80f;
            zako_typ = 0;
        }
        else if (transform.name.IndexOf("boss_stb6") == 0 || transform.name.IndexOf("boss_stb7") == 0)
        {
            boss = true;
            //体力
            life_master = 1600f;
            zako_typ = 1;
            SPEED = 4.0f;

            if (score_t.baba_re)
            {
                attack_hind = 0;
            }
            else
            {
                attack_hind = 70;

            }
            super_armer = true;
            anim.SetFloat("speed", 0.7f);
            kougeki = 70;

        }
        else if (transform.name.IndexOf("zako_st8") == 0)
        {
            //体力
            life_master = 160f;
            zako_typ = 0;
        }
        else if (transform.name.IndexOf("boss_stb8") == 0)
        {
            boss = true;
            //体力
            life_master = 3200f;
            zako_typ = 2;
            SPEED = 4.0f;
            if (score_t.baba_re)
            {
                attack_hind = 0;
            }
            else
            {
                attack_hind = 70;

            }

            kougeki = 70;

            super_armer = true;
            anim.SetFloat("speed", 0.7f);
        }

        // Must come after the name table, so that life starts at the final life_master.
        life = life_master;



        // Normal enemies use the bar under hp_obj. Bosses hide it and report to the boshp object
        // instead, which life_bar_keisan relies on.
        if (!boss)
        {
            hp_bar = hp_obj.GetComponent<hp_bar>();
        }
        else
        {
            hp_obj.SetActive(false);
            boss_hp = GameObject.Find("boshp").GetComponent<boss_hp>();

        }

        life_bar_keisan();

        // A jump_end_f set before Start becomes jump_end_rock. That holds off the patrol start,
        // noticing and attacks until j_rock or kougeki_idou_cansel clears it.
        if (jump_end_f)
        {
            jump_end_f = false;
            jump_end_rock = true;
            anim.SetBool("jump_end", true);
        }

        if (bouei)
        {
            tank = GameObject.Find("ikumou_tank");
        }

        if (boss_bouei)
        {
            camera_fade.boss_obj = this.gameObject;
            camera_fade.boss_stage = true;
        }

        // For names starting with boss, the animator drives the child bodies as kinematic triggers
        // and only the root body collides. anim_off and pro_end switch between this and a full
        // ragdoll.
        if (transform.name.IndexOf("boss") == 0)
        {
            rigidBodies = GetComponentsInChildren<Rigidbody>();
            foreach (Rigidbody rigid in rigidBodies)
            {
                rigid.useGravity = false;
                rigid.isKinematic = true;
                rigid.GetComponent<Collider>().isTrigger = true;
            }
            myrigid = this.GetComponent<Rigidbody>();
            myrigid.isKinematic = false;
            this.GetComponent<Collider>().isTrigger = false;
        }
    }

    /// <summary>
    /// Spawns foot_eff at pro_eff_pos; pro_dm_eff2 spawns the same effect at the current target.
    /// </summary>
    void pro_dm_eff()
    {
        foot_eff_i = GameObject.Instantiate(foot_eff);
        foot_eff_i.transform.position = pro_eff_pos.transform.position;

    }
    void pro_dm_eff2()
    {
        foot_eff_i = GameObject.Instantiate(foot_eff);
        foot_eff_i.transform.position = ochi.transform.position;
    }
    /// <summary>
    /// Clears kumi_z and every p_at pair that pro_on and pro_yarare1 to 5 set, so the animator can
    /// leave those states.
    /// </summary>
    void mot_kaijyo()
    {
        anim.SetBool("kumi_z", false);
        anim.SetBool("p_at01_f", false);
        anim.SetBool("p_at01_t", false);

        anim.SetBool("p_at02_f", false);
        anim.SetBool("p_at02_t", false);

        anim.SetBool("p_at03_f", false);
        anim.SetBool("p_at03_t", false);

        anim.SetBool("p_at04_f", false);
        anim.SetBool("p_at04_t", false);

        anim.SetBool("p_at05_f", false);
        anim.SetBool("p_at05_t", false);

    }

    void hedbad_eff()
    {
        head_bad_eff_i = GameObject.Instantiate(head_bad_eff);
        head_bad_eff_i.transform.position = head_bad_pos.transform.position;

    }

    /// <summary>
    /// Iterates rigidBodies, which is filled only in Start for boss names and in anim_off. Each
    /// body gets velocity (0, 10, -10) and then a further velocity change of (0, 3, 3).
    /// </summary>
    public void el_damege()
    {
        foreach (Rigidbody rigid in rigidBodies)
        {
            rigid.velocity = new Vector3(0, 10, -10);
            rigid.AddForce(0f, 3, 3f, ForceMode.VelocityChange);
        }
    }

    /// <summary>
    /// Starts the grab. It stops the decision loop, pending sidesteps and the attack motion, and
    /// faces the target once through houkou_pro in the next FixedUpdate. It then disables the
    /// capsule and root physics; pro_end undoes this.
    /// </summary>
    public void pro_start()
    {
        houkou_pro = true;

        ran_koudou_reset_set();
        CancelInvoke("idou_s");
        kougeki_idou_cansel();
        false_idou();

        anim.SetBool("kumi_z", true);

        kumi_on = true;

        zako_houkou = false;
        GetComponent<CapsuleCollider>().enabled = false;
        GetComponent<Rigidbody>().isKinematic = true;
    }

    void agent_false()
    {
        agent.speed = 0;
        agent.updatePosition = false;
        agent.updateRotation = false;

    }

    /// <summary>
    /// Returns from ragdoll or grab. It relocks the child bodies, restores the root collider,
    /// capsule and agent updates, clears big_tukami and retargets ochi to the object tagged waist2
    /// through serchTag2.
    /// </summary>
    void pro_end()
    {

        foreach (Rigidbody rigid in rigidBodies)
        {
            rigid.useGravity = false;
            rigid.isKinematic = true;
            rigid.GetComponent<Collider>().isTrigger = true;
        }
        myrigid = this.GetComponent<Rigidbody>();
        myrigid.isKinematic = false;
        this.GetComponent<Collider>().isTrigger = false;

        kumi_on = false;
        atk_area = false;
        zako_houkou = true;
        this.GetComponent<CapsuleCollider>().enabled = true;
        GetComponent<Rigidbody>().isKinematic = false;
        agent.updatePosition = true;
        agent.updateRotation = true;

        this.ochi_follow.big_tukami = 0;
        ochi = serchTag2(gameObject, "waist2");
    }

    /// <summary>
    /// Hands the body to physics: big_tukami becomes 3, every child body becomes dynamic and solid,
    /// the enemy is reparented under zakochara and the animator is turned off. If the enemy is
    /// alive, huki follows 3 s later, down_up 1.5 s after that and pro_end 1 s later, so recovery
    /// takes 5.5 s.
    /// </summary>
    void anim_off()
    {
        this.ochi_follow.big_tukami = 3;
        rigidBodies = GetComponentsInChildren<Rigidbody>();
        foreach (Rigidbody rigid in rigidBodies)
        {
            rigid.useGravity = true;
            rigid.isKinematic = false;
            rigid.GetComponent<Collider>().isTrigger = false;
        }
        transform.parent = GameObject.Find("zakochara").transform;
        myrigid = this.GetComponent<Rigidbody>();
        myrigid.isKinematic = false;
        this.GetComponent<Collider>().isTrigger = false;
        anim.enabled = false;
        if (!shibou)
        {
            Invoke("huki", 3f);
        }
    }


    void huki()
    {
        RagdollHelper2 ragdoll = GetComponent<RagdollHelper2>();
        ragdoll.ragdolled = true;
        StartCoroutine(down_up(1.5f));
    }

    /// <summary>
    /// Spawns the first grab camera at the enemy, then picks the animation and a camera swap one
    /// second later from score_t.st_lv. Levels 2–3, 4–5 and 6–7 share a move, and any other level
    /// keeps the first camera with no follow-up.
    /// </summary>
    public void pro_on()
    {
        waza_camera1_i = GameObject.Instantiate(waza_camera1);
        waza_camera1_i.transform.position = this.transform.position;
        waza_camera1_i.transform.rotation = this.transform.rotation;

        if (score_t.st_lv == 1)
        {
            anim.SetBool("p_at01_t", true);
            Invoke("waza_c_n1", 1f);
        }
        else if (score_t.st_lv == 2)
        {
            anim.SetBool("p_at02_t", true);
            Invoke("waza_c_n2", 1f);
        }
        else if (score_t.st_lv == 3)
        {
            anim.SetBool("p_at02_t", true);
            Invoke("waza_c_n2", 1f);
        }
        else if (score_t.st_lv == 4)
        {
            anim.SetBool("p_at03_t", true);
            Invoke("waza_c_n3", 1f);
        }
        else if (score_t.st_lv == 5)
        {
            anim.SetBool("p_at03_t", true);
            Invoke("waza_c_n3", 1f);
        }
        else if (score_t.st_lv == 6)
        {
            anim.SetBool("p_at04_t", true);
            Invoke("waza_c_n4", 1f);
        }
        else if (score_t.st_lv == 7)
        {
            anim.SetBool("p_at04_t", true);
            Invoke("waza_c_n4", 1f);
        }
        else if (score_t.st_lv == 8)
        {
            anim.SetBool("p_at05_t", true);
            Invoke("waza_c_n5", 1f);
        }


    }

    /// <summary>
    /// Each waza_c_n swaps the first camera for a level-specific one and removes it after its own
    /// delay (2.5, 3, 4, 3.3 or 4.8 s) through waza_c_off.
    /// </summary>
    void waza_c_n1()
    {
        Destroy(waza_camera1_i);
        waza_camera2_i = GameObject.Instantiate(waza_camera2);
        waza_camera2_i.transform.position = this.transform.position;
        waza_camera2_i.transform.rotation = this.transform.rotation;
        StartCoroutine(waza_c_off(waza_camera2_i, 2.5f));
    }
    void waza_c_n2()
    {
        Destroy(waza_camera1_i);
        waza_camera3_i = GameObject.Instantiate(waza_camera3);
        waza_camera3_i.transform.position = this.transform.position;
        waza_camera3_i.transform.rotation = this.transform.rotation;
        StartCoroutine(waza_c_off(waza_camera3_i, 3f));
    }

    void waza_c_n3()
    {
        Destroy(waza_camera1_i);
        waza_camera4_i = GameObject.Instantiate(waza_camera4);
        waza_camera4_i.transform.position = this.transform.position;
        waza_camera4_i.transform.rotation = this.transform.rotation;
        StartCoroutine(waza_c_off(waza_camera4_i, 4f));
    }
    void waza_c_n4()
    {
        Destroy(waza_camera1_i);
        waza_camera5_i = GameObject.Instantiate(waza_camera5);
        waza_camera5_i.transform.position = this.transform.position;
        waza_camera5_i.transform.rotation = this.transform.rotation;
        StartCoroutine(waza_c_off(waza_camera5_i, 3.3f));
    }

    void waza_c_n5()
    {
        Destroy(waza_camera1_i);
        waza_camera6_i = GameObject.Instantiate(waza_camera6);
        waza_camera6_i.transform.position = this.transform.position;
        waza_camera6_i.transform.rotation = this.transform.rotation;
        StartCoroutine(waza_c_off(waza_camera6_i, 4.8f));
    }

    /// <summary>
    /// After the delay, hides ochi_timmer.kumi_game and destroys the camera passed in.
    /// </summary>
    IEnumerator waza_c_off(GameObject waza, float time)
    {
        yield return new WaitForSeconds(time);
        ochi_timmer ochi_timmer = GameObject.Find("timmer").GetComponent<ochi_timmer>();
        ochi_timmer.kumi_game.SetActive(false);
        Destroy(waza);
    }

    /// <summary>
    /// pro_yarare1 to 5 each set the matching p_at_f bool; mot_kaijyo clears them.
    /// </summary>
    public void pro_yarare1()
    {
        anim.SetBool("p_at01_f", true);
    }
    public void pro_yarare2()
    {
        anim.SetBool("p_at02_f", true);
    }
    public void pro_yarare3()
    {
        anim.SetBool("p_at03_f", true);
    }
    public void pro_yarare4()
    {
        anim.SetBool("p_at04_f", true);
    }
    public void pro_yarare5()
    {
        anim.SetBool("p_at05_f", true);
    }

    /// <summary>
    /// Plays kumi_z directly rather than through the bool that kumi_f and mot_kaijyo clear.
    /// </summary>
    public void kumi()
    {
        anim.Play("kumi_z");
    }

    void kumi_f()
    {
        anim.SetBool("kumi_z", false);
    }

    /// <summary>
    /// Parents this enemy to the last object tagged spine that serchTag2 finds.
    /// </summary>
    void oyako()
    {
        GameObject spine = serchTag2(gameObject, "spine");
        transform.parent = spine.transform;

    }

    IEnumerator down_up(float time)
    {
        yield return new WaitForSeconds(time);
        RagdollHelper2 helper = GetComponent<RagdollHelper2>();
        helper.ragdolled = false;
        Invoke("pro_end", 1f);
    }

    /// <summary>
    /// Resets walking speed to 2 and stopping distance to 0, marks the enemy as not chasing, and
    /// sends it to the next patrol point or back to sonoba_pos.
    /// </summary>
    void GotoNextPoint()
    {
        kyoro = false;
        agent.speed = 2.0f;
        agent.stoppingDistance = 0.0f;

        jyunkai_tyuu = 0;
        // 地点がなにも設定されていないときに返します
        if (junkai_walk)
        {
            if (myList.Count == 0)
                return;

            // Example with 3 points and destPoint 2: the agent heads for point 2, then destPoint
            // becomes (2 + 1) % 3 = 0.
            agent.destination = myList[destPoint].position;

            destPoint = (destPoint + 1) % myList.Count;
        }
        else
        {
            jyunkai_tyuu = 0;
            agent.destination = sonoba_pos;
        }
    }

    /// <summary>
    /// Timer target used 2 s after the target is lost, to resume the patrol or walk back to the
    /// spawn point.
    /// </summary>
    void miushi_n()
    {
        GotoNextPoint();
    }

    /// <summary>
    /// Example: life_master 200 and life 150 give 0.75. For normal enemies that becomes the x scale
    /// of hp_bar.bar, with y and z forced to 1; bosses pass it to boss_hp.hp_keisan.
    /// </summary>
    void life_bar_keisan()
    {
        if (!boss)
        {
            hp_bar.life_keisan = (1f / life_master) * life;

            Vector3 localscal = this.transform.localScale;
            localscal.x = hp_bar.life_keisan;
            localscal.y = 1f;
            localscal.z = 1f;

            hp_bar.bar.transform.localScale = localscal;

        }
        else
        {
            float b_hpkeisan = (1f / life_master) * life;
            boss_hp.hp_keisan(b_hpkeisan);
        }
    }

    void kaiten_reset_off()
    {
        kaiten_reset = false;
    }

    void yuminige_f()
    {
        yumi_nige = false;
    }



    /// <summary>
    /// An angle of at most s_angle (90) from forward puts the target in the front half. Linecast
    /// then returns the first collider on the line outside the own and UI layers. The target counts
    /// as seen only if that collider's name starts with ochi or the enemy is already hatuken, and a
    /// line that hits nothing notices nothing.
    /// </summary>
    void shikai_keisan()
    {
        if (Vector3.Angle(ochi.transform.position - transform.position, transform.forward) <= s_angle)
        {
            if (Physics.Linecast(transform.position, ochi.transform.position, out hit, layerMask))
            {
                //////必死に絡む----------
                if (hit.collider.name.IndexOf("ochi") == 0 ||
                    hatuken)
                {
                    shikai_naiyou1();
                }
                //////----------
            }
        }
    }

    /// <summary>
    /// The special hit lands when the first thing on the line to taeget_ochi has a name not
    /// starting with wall. A wall first, or no hit at all, blocks it; dmspkaihou applies the damage
    /// 1 s later.
    /// </summary>
    void shikai_keisan_sp(GameObject taeget_ochi)
    {

        if (Physics.Linecast(transform.position, taeget_ochi.transform.position, out hit, layerMask))
        {
            //////必死に絡む----------
            if (hit.collider.name.IndexOf("wall") != 0)
            {
                damege_nagare(0.05f, "sp_dm", 1f);
                Invoke("dmspkaihou", 1f);
                //シールド突破
                sp_dm = true;
            }
        }
    }

    void hatuken_f()
    {
        anim.SetBool("hatuken", false);
    }

    /// <summary>
    /// Turns noticing into chasing. It stops the look-around turn, cancels pending look-around
    /// steps, plays the hatuken reaction on patrol and clears the path. It then sets jyunkai_tyuu
    /// to 1 so FixedUpdate starts chasing.
    /// </summary>
    void shikai_naiyou1()
    {
        kyo_t3();

        can_kaiten();

        ochi_kakunin = 1;
        if (junkai_walk)
        {
            anim.SetBool("hatuken", true);
            Invoke("hatuken_f", 0.2f);
        }

        agent.ResetPath();
        hatuken = true;
        jyunkai_tyuu = 1;
    }

    void can_kaiten()
    {
        CancelInvoke("kyo_t");
        CancelInvoke("kyo_t2");
        CancelInvoke("kyo_t3");
    }

    /// <summary>
    /// Look-around steps: kyo_t plays kyoro_f2, kyo_t2 starts turning toward old_angle1, kyo_t3
    /// stops that turn, and kyo_t4 re-arms junkai_sonoba.
    /// </summary>
    void kyo_t()
    {
        anim.SetBool("kyoro_f2", true);
    }

    void kyo_t2()
    {
        rot180 = true;
    }

    void kyo_t3()
    {
        rot180 = false;
    }

    void kyo_t4()
    {
        junkai_sonoba = 1;
    }

    void v_kou1()
    {
    }

    void jum_end_s()
    {
        if (junp_end_sound != null)
        {
            junp_end_sound_i = GameObject.Instantiate(junp_end_sound);
        }
    }

    void v_kou2()
    {
    }

    void v_kou3()
    {
    }

    void v_kou4()
    {
    }

    void v_dame1()
    {
        vdame1_i = GameObject.Instantiate(vdame1);
    }
    void v_dame2()
    {
        vdame2_i = GameObject.Instantiate(vdame2);
    }

    void v_dame3_2()
    {
        vdame3_i = GameObject.Instantiate(vdame3);
    }
    /// <summary>
    /// Integer roll of 0..89: 1..30 spawns vdame3 and 31..60 spawns vdame2, while 61..89, and 0
    /// too, spawn vdame1.
    /// </summary>
    void v_dame3()
    {

        ran_dame = Random.Range(0, 90);
        if (ran_dame > 0 && ran_dame <= 30)
        {
            vdame3_i = GameObject.Instantiate(vdame3);
        }
        else if (ran_dame > 30 && ran_dame <= 60)
        {
            vdame2_i = GameObject.Instantiate(vdame2);
        }
        else
        {
            vdame1_i = GameObject.Instantiate(vdame1);
        }
    }
    void v_huri1()
    {
    }

    void v_huri2()
    {
    }

    public void start_v()
    {
    }

    public void kou_se1_f()
    {
    }
    public void kou_se2_f()
    {
    }
    public void kou_se3_f()
    {
    }
    public void ie_henshin_f()
    {
    }



    void kakunin_kaihou()
    {
        ochi_kakunin = 2;
    }

    void kakunin_kaihou2()
    {
        ochi_kakunin = 0;
    }

    /// <summary>
    /// End of a charge. The enemy returns to layer 10 through col_t and leaves the attack area. If
    /// the target is now beyond ran_stop, it stops the attack turn and rolls a new ran_stop for the
    /// agent.
    /// </summary>
    void totu_kaihou()
    {
        col_t();
        atk_area = false;
        if (ran_stop < dis_ochi)
        {
            atz_rot_end();
            hatuken_kaisu = 0;

            ran_stop = Random.Range(teishiA, teishiB);
            agent.stoppingDistance = ran_stop;
        }
    }

    void bos_cam_f()
    {
        camera_fade.boss_at = false;
    }

    /// <summary>
    /// Under zako_houkou_rock the enemy simply leaves the attack area. Otherwise a roll at or below
    /// enkyori_ran, when no attack is in progress, sets camera_fade.boss_at for 3 s, moves the
    /// enemy to layer 15 and faces the target. Both branches run totu_kaihou 1.5 s later.
    /// </summary>
    void hanare_bos()
    {
        hatuken_kaisu = 0;
        ran_koudou_reset_set();
        if (zako_houkou_rock)
        {
            atk_area = false;
            zako_houkou = false;
        }
        else
        {
            ran_kougeki = Random.Range(0, 100);
            if (ran_kougeki >= 0 && ran_kougeki <= enkyori_ran && !atz_mot_f)
            {
                camera_fade.boss_at = true;
                Invoke("bos_cam_f", 3f);

                agent.stoppingDistance = 0;
                ran_stop = old_ran_stop;

                col_fau();
                atk_area = false;
                hatuken_kaisu = 0;

                zako_houkou = true;
                Invoke("totu_kaihou", 1.5f);
            }
            else
            {
                Invoke("totu_kaihou", 1.5f);
                hatuken_kaisu = 0;
                atk_area = false;
            }
        }
    }
    /// <summary>
    /// Like hanare_bos, but the chance is rolled only once for this enemy's life. A qualifying roll
    /// starts totu on layer 15, with totu_end and at_hit_totu_false at 1 s and totu_kaihou at 1.5
    /// s; a failed roll leaves the attack area.
    /// </summary>
    void hanare_bos2()
    {
        ran_koudou_reset_set();

        ran_stop = old_ran_stop;
        hatuken_kaisu = 0;
        if (zako_houkou_rock)
        {
            atk_area = false;
            zako_houkou = false;
        }
        else
        {
            if (!enkyori_f)
            {
                enkyori_f = true;

                ran_kougeki = Random.Range(0, 100);
            }

            if (ran_kougeki <= enkyori_ran)
            {
                agent.stoppingDistance = 0;

                col_fau();

                zako_houkou = true;
                anim.SetBool("totu", true);
                Invoke("totu_end", 1f);
                Invoke("totu_kaihou", 1.5f);
                Invoke("at_hit_totu_false", 1f);
            }
            else
            {
                print("a5");
                atk_area = false;
                zako_houkou = false;
            }
        }
    }

    /// <summary>
    /// Forces an immediate chase toward tank or ochi, with fast acceleration and turning,
    /// stoppingDistance ran_stop and run_speed. It is skipped when the agent's path is invalid.
    /// </summary>
    void nige_meirei()
    {
        if (agent.pathStatus != NavMeshPathStatus.PathInvalid)
        {
            atk_area = false;
            yumi_nige2 = false;
            zako_houkou = true;
            hatuken = true;
            agent.ResetPath();
            agent.acceleration = 200f;
            agent.angularSpeed = 1000f;
            agent.stoppingDistance = ran_stop;
            agent.speed = run_speed;
            if (bouei)
            {
                agent.SetDestination(tank.transform.position);
            }
            else
            {
                agent.SetDestination(ochi.transform.position);
            }
        }
    }
    /// <summary>
    /// Runs its checks in a fixed order: bind the target, measure the distance, then the notice,
    /// attack, lose and disengage checks, then the hit flags, and finally global overrides. The
    /// target must be bound before ochi_follow is read a few lines below.
    /// </summary>
    void Update()
    {

        if (junkai_walk)
        {
            // The patrol starts once, after ochi_follow.st_rock has unlocked start_rock and no
            // landing lock remains.
            if (start_rock && !go_to_n_ones)
            {
                if (!jump_end_rock)
                {
                    go_to_n_ones = true;
                    GotoNextPoint();
                }

            }
        }

        if (junkai_sonoba == 1 && ochi_kakunin == 0)
        {
            junkai_sonoba = 2;
            old_angle1 = ushiro.position;
            Invoke("kyo_t", 2f);
            Invoke("kyo_t2", 5f);
            Invoke("kyo_t3", 6f);
            Invoke("kyo_t4", 6f);
        }

        // When score_t.baba_re turns on, attacks are switched off and the target is rebound, once.
        if (score_t.baba_re && !baba_re)
        {
            baba_re = true;
            this.attack_hind = 0;

            ochi = this.chara_hyouji.chara_m;
            ochi_pos = ochi.transform.position;

            this.ochi_follow = this.chara_hyouji.chara_m.GetComponent<ochi_follow>();
        }

        // First frame: binds ochi and ochi_follow to chara_hyouji.chara_m. FixedUpdate waits for
        // cahara_f, so no rotation or velocity is applied before this.
        if (!cahara_f)
        {
            cahara_f = true;
            this.ochi_follow = this.chara_hyouji.chara_m.GetComponent<ochi_follow>();

            ochi = this.chara_hyouji.chara_m;
            ochi_pos = ochi.transform.position;
        }

        if (this.ochi_follow.st_rock)
        {
            start_rock = true;
        }

        if (bouei)
        {
            dis_ochi = Vector3.Distance(transform.position, tank.transform.position);

            // Tank guard: notices the tank when it is within hani but beyond ran_stop, and the
            // enemy is not chasing, dead, locked or landing.
            if (dis_ochi < hani && jyunkai_tyuu == 0 && ran_stop < dis_ochi && !shibou && !zako_houkou_rock && !atz_mot_f && !jump_end_rock && start_rock)
            {
                shikai_naiyou1();
            }
        }
        else
        {
            dis_ochi = Vector3.Distance(transform.position, ochi.transform.position);
        }

        currentBaseState = anim.GetCurrentAnimatorStateInfo(0);

        if (agent.pathStatus != NavMeshPathStatus.PathInvalid)
        {
            // Arrival check: a remainingDistance strictly between 0 and 0.1 while not chasing
            // plays the look animation once per trip. A non-patrolling enemy also turns back to
            // sonoba_rot for one second.
            if (!atk_area && !kyoro && agent.remainingDistance < 0.1f && agent.remainingDistance > 0 && jyunkai_tyuu == 0)
            {
                kyoro = true;
                anim.SetBool("kyoro_f", true);
                if (!junkai_walk)
                {
                    kaiten_reset = true;
                    Invoke("kaiten_reset_off", 1f);
                }
            }
        }

        // The squared speed feeds this parameter, so a speed of 2 gives 4.
        anim.SetFloat("navi_speed", agent.velocity.sqrMagnitude);

        // Attack gate: the agent's squared speed is under 0.1 near the target and nothing blocks
        // it. Raising ran_stop to old_ran_stop + 1 keeps the disengage check below from ending the
        // engagement at once. For example, with a base of 3 the loop starts within 3 and ends
        // beyond 4.
        if (agent.velocity.sqrMagnitude < 0.1 && hatuken && dis_ochi <= ran_stop && !zako_houkou_rock && !atz_mot_f && !sp_dm && !jump_end_rock && start_rock && !shibou && !kumi_on && !atk_area && !kaihi_tyu && !yumi_nige)
        {

            atk_area = true;
            idou_f_meirei = true;
            zako_houkou = true;
            ran_stop = old_ran_stop + 1;
            ran_koudou_reset_set();

            ran_koudou();
            hatuken_kaisu = 1;
        }

        // After the target is lost, standing still returns ochi_kakunin to 0 two seconds later, so
        // the look-around cycle can start again.
        if (agent.velocity.sqrMagnitude < 0.1 && ochi_kakunin == 2)
        {
            Invoke("kakunin_kaihou2", 2f);
        }




        // Notices a target inside hani but farther than ran_stop while the enemy is not chasing.
        // Tank guards skip this and use the check above.
        if (dis_ochi < hani && jyunkai_tyuu == 0 && ran_stop < dis_ochi && !shibou && !zako_houkou_rock && !atz_mot_f && !jump_end_rock && !bouei && start_rock)
        {
            if (shikai_f)
            {
                shikai_keisan();
            }
            else
            {
                shikai_naiyou1();
            }
        }

        // Also notices a target already closer than ran_stop that has not been noticed yet.
        if (ran_stop > dis_ochi && !hatuken && !shibou && !zako_houkou_rock && !atz_mot_f && !jump_end_rock && jyunkai_tyuu == 0 && start_rock)
        {
            if (shikai_f)
            {
                shikai_keisan();
            }
            else
            {
                shikai_naiyou1();
            }
        }

        // A target beyond hani during a chase: play the look animation and drop the chase and the
        // attack loop. 2 s later the enemy returns to patrol or to its spawn point, and 3 s later
        // ochi_kakunin goes to 2. From the second loss on, the previous loss's pending timers are
        // cancelled first so they do not stack.
        if (dis_ochi > hani && jyunkai_tyuu == 1 && !zako_houkou_rock)
        {
            if (miushinau_f || hatu_f)
            {
                CancelInvoke("miushi_n");
                CancelInvoke("kakunin_kaihou");
                CancelInvoke("dest_bikuri2");
            }
            miushinau_f = true;
            anim.SetBool("kyoro_f", true);
            Invoke("miushi_n", 2f);
            Invoke("kakunin_kaihou", 3f);
            Invoke("dest_bikuri2", 2f);
            jyunkai_tyuu = 0;

            ran_koudou_reset_set();
            atk_area = false;
            hatuken_t();
            zako_houkou = false;
            agent.ResetPath();


        }

        // Engaged at close range and the target has moved beyond ran_stop: stop the loop and the
        // facing, so the chase in FixedUpdate takes over.
        if (dis_ochi > ran_stop && jyunkai_tyuu == 1 && hatuken_kaisu == 1)
        {
            hatuken_kaisu = 0;
            ran_koudou_reset_set();
            atk_area = false;
            zako_houkou = false;
        }

        if (this.ochi_follow.shibou >= 1 || this.ochi_follow.time_ui)
        {
            attack_hind = 0;
        }


        // Reads the state fetched into currentBaseState above, so it works on this frame's
        // animator state.
        mot_saisei_meirei();


        // Starts a requested attack. atk_syuryou counts toward the forced sidestep and atz_mot_f
        // holds the enemy in place. zako_typ sets when idou_owari resumes the loop and when
        // kougeki_idou_cansel ends the motion, and type 0 also ends the forward lunge after 0.5 s.
        if (atz && !zako_houkou_rock && !enpou)
        {
            atz = false;
            atk_syuryou += 1;
            atz_mot_f = true;
            atk_kaisu += 1;
            ran_koudou_reset_set();
            if (zako_typ == 0)
            {
                Invoke("idou_owari", 0.8f);
                anim.SetBool("atz01", true);
                Invoke("atz_idou_kaihou", 0.5f);
                Invoke("kougeki_idou_cansel", 0.8f);
            }
            else if (zako_typ == 1)
            {
                Invoke("idou_owari", 2.5f);
                anim.SetBool("atz01", true);
                Invoke("kougeki_idou_cansel", 2.5f);
            }
            else if (zako_typ == 2)
            {
                Invoke("idou_owari", 3.5f);
                anim.SetBool("atz01", true);
                Invoke("kougeki_idou_cansel", 3.5f);
            }
            else
            {
                anim.SetBool("atz01", true);
            }

        }
        else if (atz && zako_houkou_rock && !enpou && !sp_dm)
        {
            // A request made while a hit lock is active is dropped, not deferred.
            atz = false;
        }

        //ダメージ撃ち合い--------

        if (oat01hit && !kaihi_tyu)
        {
            // Each hit flag is cleared on the frame it is seen, so one set means one hit. The
            // first damege_nagare argument is the knockback time in seconds (0.05, or 0.4 for the
            // heavy hits). The second names the animator bool and picks the effect size.
            hatuken_kaisu = 1;
            oat01hit = false;
            damege_nagare(0.05f, "dm1", 0.9f);
        }
        else if (oat01hit && kaihi_tyu)
        {
            oat01hit = false;
        }

        if (oat02hit && !kaihi_tyu)
        {
            oat02hit = false;
            hatuken_kaisu = 1;
            damege_nagare(0.05f, "dm2", 0.8f);
        }
        else if (oat02hit && kaihi_tyu)
        {
            oat02hit = false;
        }

        if (oat03hit && !kaihi_tyu)
        {
            // && binds tighter than ||, so the next test reads (hatuken_kaisu 0 and zako_typ 1) or
            // (hatuken_kaisu 0 and zako_typ 9). Such a boss keeps its hatuken_kaisu of 0 instead
            // of being set to 1.
            oat03hit = false;

            //ボスは複数攻撃来たときは絡み続ける
            if (hatuken_kaisu == 0 && zako_typ == 1 || hatuken_kaisu == 0 && zako_typ == 9)
            {
            }
            else
            {
                hatuken_kaisu = 1;
            }
            damege_nagare(0.05f, "dm3", 1f);
            Invoke("dm3kaihou", 0.7f);
        }
        else if (oat03hit && kaihi_tyu)
        {
            oat03hit = false;
        }

        if (oat04hit && !kaihi_tyu)
        {
            oat04hit = false;
            hatuken_kaisu = 1;
            damege_nagare(0.05f, "dm4", 1.3f);
        }
        else if (oat04hit && kaihi_tyu)
        {
            oat04hit = false;
        }

        if (oat05hit && !kaihi_tyu)
        {
            oat05hit = false;
            hatuken_kaisu = 1;
            damege_nagare(0.05f, "dm5", 1.4f);
        }
        else if (oat05hit && kaihi_tyu)
        {
            oat05hit = false;
        }

        if (oat06hit && !kaihi_tyu)
        {
            oat06hit = false;
            hatuken_kaisu = 1;
            damege_nagare(0.4f, "hutobitotu", 1.9f);
        }
        else if (oat06hit && kaihi_tyu)
        {
            oat06hit = false;
        }

        if (oattotuhit && !kaihi_tyu)
        {
            oattotuhit = false;
            hatuken_kaisu = 1;
            damege_nagare(0.4f, "hutobitotu", 1.9f);
        }
        else if (oattotuhit && kaihi_tyu)
        {
            oattotuhit = false;
        }


        if (oat_sp)
        {
            // sp_shibou is set before the line check, so a kill by the special counts toward
            // score_t.sp_tou_k in des. If the enemy survives, damege_keisan or dmspkaihou clears
            // it again.
            oat_sp = false;
            sp_shibou = true;

            if (bouei)
            {
                shikai_keisan_sp(ochi_sp);
            }
            else
            {
                shikai_keisan_sp(ochi);

            }
        }


        //-----------

        if (this.ochi_follow.razer_tyu)
        {
            // While ochi_follow.razer_tyu is on, the sidestep animation bools are cleared every
            // frame.
            ref_idou();
        }



        if (this.syoutai.sp_on)
        {
            navi_stop();
            false_idou();
        }
    }

    /// <summary>
    /// Turns the flags into motion. Rotations Slerp toward a yaw-only target. Each velocity block
    /// assigns rb.velocity outright, so when several flags are true the last one in this order wins
    /// and tutushin overrides all the others.
    /// </summary>
    void FixedUpdate()
    {

        if (cahara_f)
        {
            ///////回転--------
            if (kaiten_reset)
            {
                transform.rotation = Quaternion.Slerp(transform.rotation, sonoba_rot, Time.deltaTime * SPEED);
            }

            if (rot180)
            {
                Vector3 targetOld_angle1 = Quaternion.LookRotation(old_angle1 - transform.position).eulerAngles;
                targetOld_angle1.x = 0;
                targetOld_angle1.z = 0;

                transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.Euler(targetOld_angle1), Time.deltaTime * 4);
            }

            // One-shot snap to face the target, requested by pro_start.
            if (houkou_pro)
            {
                houkou_pro = false;
                Vector3 targetAngles = Quaternion.LookRotation(ochi.transform.position - transform.position).eulerAngles;

                transform.rotation = Quaternion.Euler(0, targetAngles.y, 0);
            }



            if (zako_houkou && !shibou && !atz_idou_f && !atz_tyuu_kaiten && !bouei)
            {
                if (ochi != null)
                {
                    //向きたかった角度
                    Vector3 targetAngles = Quaternion.LookRotation(ochi.transform.position - transform.position).eulerAngles;

                    //回転完了時に0度になるように上下の角度をリセットする
                    targetAngles.x = 0;
                    targetAngles.z = 0;

                    transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.Euler(targetAngles), Time.deltaTime * SPEED);
                }
            }

            if (zako_houkou && !shibou && !atz_idou_f && !atz_tyuu_kaiten && !zako_houkou_rock && bouei)
            {
                //向きたかった角度
                Vector3 targetAngles = Quaternion.LookRotation(tank.transform.position - transform.position).eulerAngles;

                //回転完了時に0度になるように上下の角度をリセットする
                targetAngles.x = 0;
                targetAngles.z = 0;

                transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.Euler(targetAngles), Time.deltaTime * SPEED);
            }

            if (zako_houkou_rev && !shibou && !atz_idou_f && !atz_tyuu_kaiten && !bouei)
            {
                if (ochi != null)
                {
                    //向きたかった角度
                    Vector3 targetAngles = Quaternion.LookRotation(ochi.transform.position - transform.position).eulerAngles;

                    //回転完了時に0度になるように上下の角度をリセットする
                    targetAngles.x = 0;
                    targetAngles.z = 0;
                    // Adding 180 to the yaw makes the enemy face directly away from the target.
                    targetAngles.y = targetAngles.y + 180;

                    transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.Euler(targetAngles), Time.deltaTime * revSPEED);
                }
            }

            if (zako_houkou_rev && !shibou && !atz_idou_f && !atz_tyuu_kaiten && bouei)
            {
                print("kaiten3");
                //向きたかった角度
                Vector3 targetAngles = Quaternion.LookRotation(tank.transform.position - transform.position).eulerAngles;

                //回転完了時に0度になるように上下の角度をリセットする
                targetAngles.x = 0;
                targetAngles.z = 0;
                targetAngles.y = targetAngles.y + 180;

                transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.Euler(targetAngles), Time.deltaTime * revSPEED);
            }

            /////移動------

            if (damege)
            {
                zako_houkou = false;
                zVel = Vector3.back * 20;
                rb.velocity = transform.TransformDirection(zVel);

            }
            if (damege_b)
            {
                zako_houkou = false;
                zVel = Vector3.forward * 20;
                rb.velocity = transform.TransformDirection(zVel);

            }
            if (kaihi_r)
            {
                false_idou();
                atz_idou_f = false;
                zVel = Vector3.right * 13;
                rb.velocity = transform.TransformDirection(zVel);
            }
            if (kaihi_l)
            {
                false_idou();
                zVel = Vector3.left * 13;
                rb.velocity = transform.TransformDirection(zVel);
            }
            if (atz_kaihi)
            {
                false_idou();
                atz_idou_f = false;
                zVel = Vector3.forward * 15;
                rb.velocity = transform.TransformDirection(zVel);

            }


            // Chase step, repeated every physics step while chasing outside the attack area, so
            // the destination follows the target.
            if (jyunkai_tyuu == 1 && !atk_area && !zako_houkou_rock && !sp_dm)
            {
                if (idou_f_meirei)
                {
                    idou_f_meirei = false;
                    false_idou();
                }
                run_koudou_tyuu = false;
                run_meirei_new();
            }

            if (right_idou)
            {
                atz_idou_f = false;
                zVel = Vector3.right * idou_speed;
                rb.velocity = transform.TransformDirection(zVel);

            }
            if (left_idou)
            {
                atz_idou_f = false;
                zVel = Vector3.left * idou_speed;
                rb.velocity = transform.TransformDirection(zVel);
            }
            if (buck_idou)
            {
                atz_idou_f = false;
                // Backsteps move at 1.2 times idou_speed: 1.2 normally and 15.6 during at_b_start.
                zVel = Vector3.back * idou_speed * 1.2f;
                rb.velocity = transform.TransformDirection(zVel);
            }
            if (front_idou)
            {
                atz_idou_f = false;
                // Forward steps use a fixed 1, not idou_speed.
                zVel = Vector3.forward * 1;
                rb.velocity = transform.TransformDirection(zVel);
            }

            if (atz_idou_f)
            {
                zVel = Vector3.forward * 15;
                rb.velocity = transform.TransformDirection(zVel);

            }


            if (tutushin)
            {
                zVel = Vector3.forward * totu_speed;
                rb.velocity = transform.TransformDirection(zVel);
            }



            /////--------
        }
    }

    /// <summary>
    /// Points the agent at tank or ochi with run_speed, acceleration 20 and stoppingDistance
    /// ran_stop, so it halts at the range the attack gate checks. It cancels the decision loop and
    /// resets the sidestep history first, and does nothing while yumi_nige is set or the path is
    /// invalid.
    /// </summary>
    void run_meirei_new()
    {
        idou_jyoutai = 0;

        if (!yumi_nige)
        {
            if (agent.pathStatus != NavMeshPathStatus.PathInvalid)
            {
                ran_koudou_reset_set();
                agent.speed = run_speed;
                agent.acceleration = 20f;
                agent.stoppingDistance = ran_stop;

                if (bouei)
                {
                    agent.SetDestination(tank.transform.position);
                }
                else
                {
                    if (ochi != null)
                    {
                        agent.SetDestination(ochi.transform.position);
                    }
                }


            }
        }
    }


    /// <summary>
    /// Ends the chase only when the enemy is not in the attack area.
    /// </summary>
    void hatuken_t()
    {
        if (!atk_area)
        {
            hatuken = false;
            jyunkai_tyuu = 0;
        }
    }


    /// <summary>
    /// Stops every sidestep and the forward lunge, and sets idou_f for 0.2 s so the animator can
    /// leave the move state.
    /// </summary>
    void false_idou()
    {
        right_idou = false;
        left_idou = false;
        buck_idou = false;
        front_idou = false;
        atz_idou_f = false;

        anim.SetBool("idou_f", true);
        Invoke("idou_f_kaijyo", 0.2f);
    }

    void idou_f_kaijyo()
    {
        anim.SetBool("idou_f", false);
    }


    /// <summary>
    /// Compares the current Base Layer state hash with each known state every frame. Entering a
    /// state clears the bool that triggered it, so it does not fire again. Damage, landing and
    /// ie_ikari states set zako_houkou_rock, fw_yari and runz release the locks and hide the hit
    /// colliders, and attack states stop the agent.
    /// </summary>
    void mot_saisei_meirei()
    {
        // ステートが攻撃モーションの時
        if (currentBaseState.fullPathHash == Animator.StringToHash("Base Layer.fw_yari"))
        {
            if (atz_mot_f)
            {
                atz_mot_f = false;
            }

            if (zako_houkou_rock)
            {
                zako_houkou_rock = false;
            }
            if (atz_idou_f)
            {
                atz_idou_f = false;
            }

            at_end();

            if (idoutyuu)
            {
                idoutyuu = false;
            }
        }

        if (currentBaseState.fullPathHash == Animator.StringToHash("Base Layer.runz"))
        {
            at_end();
            if (zako_houkou_rock)
            {
                zako_houkou_rock = false;
            }
            anim.SetBool("runz_f", false);

            if (idoutyuu)
            {
                idoutyuu = false;
            }
        }


        if (currentBaseState.fullPathHash == Animator.StringToHash("Base Layer.kirimomi_yoko"))
        {
            anim.SetBool("kirimomi", false);
        }

        if (currentBaseState.fullPathHash == Animator.StringToHash("Base Layer.dm01"))
        {
            anim.SetBool("dm1", false);
            zako_houkou_rock = true;

        }
        if (currentBaseState.fullPathHash == Animator.StringToHash("Base Layer.dm02"))
        {
            anim.SetBool("dm2", false);
            zako_houkou_rock = true;

        }

        if (currentBaseState.fullPathHash == Animator.StringToHash("Base Layer.dm03"))
        {
            zako_houkou_rock = true;
        }

        if (currentBaseState.fullPathHash == Animator.StringToHash("Base Layer.dm04"))
        {
            anim.SetBool("dm4", false);
            zako_houkou_rock = true;
        }

        if (currentBaseState.fullPathHash == Animator.StringToHash("Base Layer.dm05"))
        {
            anim.SetBool("dm5", false);
            anim.SetBool("idou_f", false);
            zako_houkou_rock = true;
        }
        if (currentBaseState.fullPathHash == Animator.StringToHash("Base Layer.dm06"))
        {
            zako_houkou_rock = true;
        }
        if (currentBaseState.fullPathHash == Animator.StringToHash("Base Layer.hutobitotu"))
        {

            zako_houkou_rock = true;
            anim.SetBool("hutobitotu", false);
        }

        if (currentBaseState.fullPathHash == Animator.StringToHash("Base Layer.hutobitotu2"))
        {

            zako_houkou_rock = true;
            anim.SetBool("hutobitotu2", false);
        }

        if (currentBaseState.fullPathHash == Animator.StringToHash("Base Layer.dm_end"))
        {
            zako_houkou_rock = true;
            anim.SetBool("dm3end", false);
        }


        // Attack states set atz_mot_f again, so the lock holds for the whole motion even if
        // something cleared it.
        if (currentBaseState.fullPathHash == Animator.StringToHash("Base Layer.atz01"))
        {
            navi_stop();
            if (!atz_mot_f)
            {
                atz_mot_f = true;
            }
            anim.SetBool("atz01", false);

        }

        // Special-damage state: it locks the enemy and sets sp_dm, which keeps the attack gate and
        // the chase off until sp_meire or sp_dm_f, and it halts all motion.
        if (currentBaseState.fullPathHash == Animator.StringToHash("Base Layer.sp_renzoku"))
        {
            zako_houkou_rock = true;

            anim.SetBool("sp_dm", false);
            sp_dm = true;
            false_idou();
            navi_stop();

        }

        if (currentBaseState.fullPathHash == Animator.StringToHash("Base Layer.atz02"))
        {
            navi_stop();
            if (!atz_mot_f)
            {
                atz_mot_f = true;
            }
            anim.SetBool("atz02", false);

        }

        if (currentBaseState.fullPathHash == Animator.StringToHash("Base Layer.totushin"))
        {
            navi_stop();
            if (!atz_mot_f)
            {
                atz_mot_f = true;
            }
            anim.SetBool("totu", false);

        }

        if (currentBaseState.fullPathHash == Animator.StringToHash("Base Layer.dm_at"))
        {
            zako_houkou_rock = true;
            anim.SetBool("hutobi01", false);

        }

        if (currentBaseState.fullPathHash == Animator.StringToHash("Base Layer.idou"))
        {
            idoutyuu = true;
            anim.SetBool("idou", false);
        }
        if (currentBaseState.fullPathHash == Animator.StringToHash("Base Layer.idou_r"))
        {
            idoutyuu = true;
            anim.SetBool("idou_r", false);
        }
        if (currentBaseState.fullPathHash == Animator.StringToHash("Base Layer.idou_l"))
        {
            idoutyuu = true;
            anim.SetBool("idou_l", false);
        }
        if (currentBaseState.fullPathHash == Animator.StringToHash("Base Layer.idou_b"))
        {
            idoutyuu = true;
            anim.SetBool("idou_b", false);
        }
        if (currentBaseState.fullPathHash == Animator.StringToHash("Base Layer.kaihi_r"))
        {
            anim.SetBool("kaihi_r", false);
        }
        if (currentBaseState.fullPathHash == Animator.StringToHash("Base Layer.kaihi_l"))
        {
            anim.SetBool("kaihi_l", false);
        }
        if (currentBaseState.fullPathHash == Animator.StringToHash("Base Layer.kaihi_r_at"))
        {
            anim.SetBool("kaihi_r_at", false);
        }
        if (currentBaseState.fullPathHash == Animator.StringToHash("Base Layer.kaihi_l_at"))
        {
            anim.SetBool("kaihi_l_at", false);
        }


        if (currentBaseState.fullPathHash == Animator.StringToHash("Base Layer.jump_end"))
        {
            zako_houkou_rock = true;
            anim.SetBool("jump_end", false);
        }

        if (currentBaseState.fullPathHash == Animator.StringToHash("Base Layer.yari_fw_kyoro"))
        {
            anim.SetBool("kyoro_f", false);
        }

        if (currentBaseState.fullPathHash == Animator.StringToHash("Base Layer.ie_ikari_modori"))
        {
            zako_houkou_rock = true;
        }

        if (currentBaseState.fullPathHash == Animator.StringToHash("Base Layer.ie_ikari"))
        {
            zako_houkou_rock = true;
        }



    }

    void dm3_f()
    {
        anim.SetBool("dm3", false);
    }

    void ref_idou()
    {
        anim.SetBool("idou_r", false);
        anim.SetBool("idou_l", false);
        anim.SetBool("idou_b", false);
        anim.SetBool("idou", false);
    }

    void j_eff_on()
    {
    }

    /// <summary>
    /// Moves ie2 to this enemy's pose and activates it; ie2_hyouji then clears
    /// ochi_follow.zako_target, renames this object and destroys it.
    /// </summary>
    void ie2_umidashi()
    {
        ie2.SetActive(true);

        ie2.transform.position = transform.position;

        ie2.transform.localEulerAngles = transform.localEulerAngles;
    }

    void ie_mot_f()
    {
        anim.SetBool("ikari", false);
    }

    /// <summary>
    /// Copies position and rotation first, because s_meirei destroys this object and then places
    /// the death object at that pose. Bosses set the timer's master_time to 1, add the b_housyu for
    /// the current st_lv to tou_k, and spawn a death object only when big_ba is 0. Other enemies
    /// add 1 and always leave one.
    /// </summary>
    public void des()
    {

        float posx = transform.position.x;
        float posy = transform.position.y;
        float posz = transform.position.z;

        float rotx = transform.localEulerAngles.x;
        float roty = transform.localEulerAngles.y;
        float rotz = transform.localEulerAngles.z;

        // A special-attack kill counts toward sp_tou_k; any other kill spawns one of the vdame
        // objects through v_dame3.
        if (sp_shibou)
        {
            score_t.sp_tou_k = score_t.sp_tou_k + 1;
        }
        else
        {
            //遠距離で死ぬとき
            v_dame3();

        }

        if (boss)
        {
            ochi_timmer ochi_timmer = GameObject.Find("timmer").GetComponent<ochi_timmer>();
            ochi_timmer.master_time = 1;

            //ステージごとでボスの撃破数＋
            if (score_t.st_lv == 1)
            {
                score_t.tou_k = score_t.tou_k + score_t.b_housyu1;
            }
            else if (score_t.st_lv == 2)
            {
                score_t.tou_k = score_t.tou_k + score_t.b_housyu2;
            }
            else if (score_t.st_lv == 3)
            {
                score_t.tou_k = score_t.tou_k + score_t.b_housyu3;
            }
            else if (score_t.st_lv == 4)
            {
                score_t.tou_k = score_t.tou_k + score_t.b_housyu4;
            }
            else if (score_t.st_lv == 5)
            {
                score_t.tou_k = score_t.tou_k + score_t.b_housyu5;
            }
            else if (score_t.st_lv == 6)
            {
                score_t.tou_k = score_t.tou_k + score_t.b_housyu6;
            }
            else if (score_t.st_lv == 7)
            {
                score_t.tou_k = score_t.tou_k + score_t.b_housyu7;
            }
            else if (score_t.st_lv == 8)
            {
                score_t.tou_k = score_t.tou_k + score_t.b_housyu8;
            }
            if (this.ochi_follow.big_ba == 0)
            {
                s_meirei(posx, posy, posz, rotx, roty, rotz);
            }
            else
            {
            }
        }
        else
        {
            score_t.tou_k = score_t.tou_k + 1;
            s_meirei(posx, posy, posz, rotx, roty, rotz);

        }



    }

    /// <summary>
    /// Destroy takes effect at the end of the frame, so the rest of this method still runs. A rear
    /// kill uses b_die. Otherwise the integer roll 0..18 picks kirimomi for 0..9 and kirimomi_tate
    /// for 10..18, and both receive damege_houkou through zenngo_dm.
    /// </summary>
    void s_meirei(float tx, float ty, float tz, float rx, float ry, float rz)
    {

        Destroy(this.gameObject);

        if (b_dir_f)
        {
            kirimomi_wtu = GameObject.Instantiate(b_die);
        }
        else
        {
            ran_sibou = Random.Range(0, 19);

            if (ran_sibou <= 9)
            {
                kirimomi_wtu = GameObject.Instantiate(kirimomi);
                kirimomi_s kirimomi_s = kirimomi_wtu.GetComponent<kirimomi_s>();

                //どっち側から攻撃受けたか
                kirimomi_s.zenngo_dm = damege_houkou;

            }
            else if (ran_sibou >= 10 && ran_sibou <= 19)
            { //横たおし
                kirimomi_wtu = GameObject.Instantiate(kirimomi_tate);
                kirimomi_s kirimomi_s = kirimomi_wtu.GetComponent<kirimomi_s>();

                kirimomi_s.zenngo_dm = damege_houkou;
            }

        }

        kirimomi_wtu.transform.position = new Vector3(tx, ty, tz);


        kirimomi_wtu.transform.localEulerAngles = new Vector3(rx, ry, rz);

        GameObject z_pos = GameObject.Find("syoutai");

        kirimomi_wtu.transform.parent = z_pos.transform;

    }

    /// <summary>
    /// Spawns ya at ya_pos with ya_pos's world rotation.
    /// </summary>
    void ya_start()
    {
        ya_utu = GameObject.Instantiate(ya);

        ya_utu.transform.position = ya_pos.transform.position;

        ya_utu.transform.localEulerAngles = ya_pos.transform.eulerAngles;
    }

    /// <summary>
    /// One decision of the attack loop. With attack_hind 70, idou_hind is 30: rolls 0..29 sidestep
    /// and 30..99 attack, unless atk_syuryou has reached ran_atk_kaisu, which forces a sidestep and
    /// resets the count. An attack only sets atz, and Update starts it.
    /// </summary>
    public void ran_koudou()
    {

        run_koudou_tyuu = true;

        zako_houkou = true;

        at_hind_ran = Random.Range(0, 100);

        idou_hind = 100 - attack_hind;

        if (at_hind_ran >= 0 && at_hind_ran < idou_hind)
        {
            idou_s();

        }
        else if (at_hind_ran >= idou_hind)
        {
            if (atk_syuryou >= ran_atk_kaisu)
            {
                idou_s();

                atk_syuryou = 0;


            }
            else
            {

                atz = true;

            }

        }

    }

    /// <summary>
    /// Picks and starts one sidestep; codes map as 0..15 right, 16..30 left, 31..35 back and 36..40
    /// forward. Within 2 units a 0..39 roll gives back for 0..20, right for 21..30 and left for
    /// 31..39. Farther away the last direction biases the pick: after right only 16..39 is rolled,
    /// after back the step is always forward, and after left or forward the roll is remapped. With
    /// no history the raw roll gives right 16 in 40, left 15, back 5, forward 4.
    /// </summary>
    public void idou_s()
    {
        kougeki_idou_cansel();
        ran_stop = old_ran_stop + 1;
        agent.speed = 0;
        zako_houkou_rock = false;
        if (dis_ochi < 2f)
        {
            ran_idou = Random.Range(0, 40);

            if (ran_idou <= 20)
            {
                ran_idou = 33;
            }
            else if (ran_idou >= 21 && ran_idou <= 30)
            {
                ran_idou = 1;
            }
            else if (ran_idou >= 31 && ran_idou <= 40)
            {
                ran_idou = 25;
            }

        }
        else
        {
            if (idou_jyoutai == 0)
            {
                ran_idou = Random.Range(0, 40);

            }
            else if (idou_jyoutai == 1)
            { //右の
                ran_idou = Random.Range(16, 40);
            }
            else if (idou_jyoutai == 2)
            { //左の
                ran_idou = Random.Range(0, 40);

                if (ran_idou <= 20)
                {
                    ran_idou = 1;
                }
                else if (ran_idou >= 21 && ran_idou <= 30)
                {
                    ran_idou = 33;
                }
                else if (ran_idou >= 31 && ran_idou <= 40)
                {
                    ran_idou = 37;
                }
            }
            else if (idou_jyoutai == 3)
            { //うしろの
                ran_idou = 37;
            }
            else if (idou_jyoutai == 4)
            { //まえの
                ran_idou = Random.Range(0, 40);

                if (ran_idou <= 15)
                {
                    ran_idou = 1;
                }
                else if (ran_idou >= 16 && ran_idou <= 30)
                {
                    ran_idou = 25;
                }
                else if (ran_idou >= 31 && ran_idou <= 40)
                {
                    ran_idou = 33;
                }
            }
        }


        if (ran_idou <= 15)
        {

            anim.SetBool("idou_r", true);
            right_idou = true;
            idou_jyoutai = 1;
        }
        else if (ran_idou >= 16 && ran_idou <= 30)
        {

            anim.SetBool("idou_l", true);
            left_idou = true;
            idou_jyoutai = 2;
        }
        else if (ran_idou >= 31 && ran_idou <= 35)
        {
            // Backing off also widens the range to old_ran_stop + 3, so the retreat does not
            // trigger the disengage check in Update.
            ran_stop = old_ran_stop + 3;
            anim.SetBool("idou_b", true);
            buck_idou = true;
            idou_jyoutai = 3;
        }
        else if (ran_idou >= 36 && ran_idou <= 40)
        {
            idou_jyoutai = 4;
            anim.SetBool("idou", true);
            front_idou = true;
        }

        // Float range, so both ends can be rolled. Both timers fire together: idou_owari2 stops
        // the step, and idou_owari waits fwENA..fwENB before the next decision.
        ran_t = Random.Range(idouENA, idouENB);

        Invoke("idou_owari2", ran_t);
        Invoke("idou_owari", ran_t);
    }

    /// <summary>
    /// Continues the loop only while the enemy is still in the attack area; otherwise the loop ends
    /// here.
    /// </summary>
    void idou_owari()
    {
        float fw_ran = Random.Range(fwENA, fwENB);

        if (atk_area)
        {
            Invoke("ran_koudou", fw_ran);
        }
    }

    void idou_owari2()
    {
        false_idou();
    }

    void fw_fal()
    {
        anim.SetBool("fw", false);
    }
    /// <summary>
    /// Clears fw every frame, so the true set by fw_no_hani lasts at most until this frame's
    /// LateUpdate.
    /// </summary>
    void LateUpdate()
    {
        anim.SetBool("fw", false);

    }

    public void atk_end()
    {

    }

    /// <summary>
    /// Ends the knockback push and halts the agent; damege_keisan schedules it with the knockback
    /// time.
    /// </summary>
    void dm_kaihou()
    {
        damege = false;
        damege_b = false;
        navi_stop();
    }

    /// <summary>
    /// Layer 10 is the normal layer; col_fau moves the enemy to layer 15 for a charge and
    /// totu_kaihou moves it back.
    /// </summary>
    public void col_t()
    {
        gameObject.layer = 10;
    }

    public void col_fau()
    {
        gameObject.layer = 15;
    }



    /// <summary>
    /// Entry point for a landed hit. It raises the hitu gauge unless ochi_follow.master_tap or
    /// syoutai.hitu_on is set, stops movement, then rolls 0..99 against damege_hind. Rolls below it
    /// take damage and the rest dodge; a dodge roll of 0..50 (51 in 100) goes right and 51..99 goes
    /// left.
    /// </summary>
    void damege_nagare(float kyor, string dmna, float ran_owari_time)
    {
        if (!this.ochi_follow.master_tap && !this.syoutai.hitu_on)
        {
            this.hitu_gage.gage_up2();
        }
        agent.ResetPath();
        navi_stop();
        zako_houkou = true;
        idou_jyoutai = 0;

        ran_kaihi = Random.Range(0, 100);
        damege_hind = 100 - kaihi_hind;

        damege_kaisu += 1;

        // A target 140 degrees or more from forward means the hit came from behind. Unless the hit
        // is critical, it always lands and marks b_dir_f.
        if (Vector3.Angle(ochi.transform.position - transform.position, transform.forward) >= 140 && !critical)
        {

            damege_hind = 100;
            b_dir_f = true;
        }
        else
        {

        }
        // && binds tighter than ||, so razer_tyu alone, or super armour during an attack, forces
        // the hit.
        if (this.ochi_follow.razer_tyu || super_armer && atz_mot_f)
        {
            damege_hind = 100;
        }

        if (ran_kaihi >= 0 && ran_kaihi < damege_hind)
        {

            // A normal enemy drops its current action and leaves the attack area if the target is
            // outside ran_stop. An armoured one skips that and takes reduced damage unless
            // razer_tyu is on.
            if (!super_armer)
            {
                false_idou();
                kougeki_idou_cansel();
                //ダメージによっては絡み続ける
                if (dis_ochi > ran_stop)
                {
                    atk_area = false;

                }
                else
                {

                }
                damege_keisan(kyor, dmna, b_dir_f, ran_owari_time);
            }
            else
            {
                if (this.ochi_follow.razer_tyu)
                {
                    damege_keisan(kyor, dmna, b_dir_f, ran_owari_time);

                }
                else
                {
                    damege_keisan_debu(dmna, ran_owari_time);
                }

            }

        }
        else if (ran_kaihi >= damege_hind)
        {
            ran_r_l_kaihi = Random.Range(0, 100);

            if (ran_r_l_kaihi <= 50)
            {
                kaihi_tyu = true;
                kaihi_r = true;
                kaihi_at_keisan("r");
            }
            else
            {
                kaihi_tyu = true;
                kaihi_l = true;
                kaihi_at_keisan("l");
            }
        }
    }
    void ie2_hyouji()
    {
        ie2_umidashi();
        this.ochi_follow.zako_target = null;
        transform.name = "dead";
        Destroy(this.gameObject);
    }

    /// <summary>
    /// Armoured damage: a tenth of ochi_kougeki, so 30 becomes 3, with no knockback or animation
    /// and only an effect chosen by the motion name.
    /// </summary>
    void damege_keisan_debu(string motn, float owari_time)
    {
        float ochi_kougeki_n = this.ochi_follow.ochi_kougeki * 0.1f;

        life = life - ochi_kougeki_n;
        life_bar_keisan();

        if (!this.ochi_follow.master_tap)
        {
            this.hitu_gage.gage_up2();
        }

        //死んだ時-------
        if (life <= 0f)
        {
            if (!shibou)
            {
                shibou = true;

                hit_l_eff_start();
                this.ochi_follow.zako_target = null;

                transform.name = "dead";

                Invoke("des", 0f);
            }

        }
        else
        {
            // Effect size by motion: dm1 and hutobi01 get small, dm2, hutobitotu and dm4 medium,
            // dm5 large, and dm3 and sp_dm a chain of three small effects.
            if (motn == "dm1" || motn == "hutobi01")
            {
                hit_s_eff_start();
            }
            else if (motn == "dm2" || motn == "hutobitotu" || motn == "dm4")
            {
                hit_m_eff_start();
            }
            else if (motn == "dm5")
            {
                hit_l_eff_start();
            }
            else if (motn == "dm3" || motn == "sp_dm")
            {
                hit_ren_eff_start();
            }
        }
        //---------------------
    }

    /// <summary>
    /// Damage applied directly from outside, with no dodge, knockback or effect unless it kills.
    /// </summary>
    public void pro_damege(float kougeki_r)
    {
        life = life - kougeki_r;
        life_bar_keisan();

        //死んだ時-------
        if (life <= 0f)
        {
            if (!shibou)
            {
                shibou = true;

                hit_l_eff_start();
                this.ochi_follow.zako_target = null;
                transform.name = "dead";

                Invoke("des", 0f);
            }
        }
    }



    /// <summary>
    /// Normal damage. A rear hit (b_at) on a non-boss sets life to 0, and any other hit subtracts
    /// ochi_kougeki, so life 20 with attack 8 leaves 12. A survivor is knocked back for dmi
    /// seconds, away from a front hit or forward after a rear hit, and motn is set as an animator
    /// bool.
    /// </summary>
    void damege_keisan(float dmi, string motn, bool b_at, float owari_time)
    {
        if (!b_at)
        {
            life = life - this.ochi_follow.ochi_kougeki;
        }
        else if (boss)
        {
            life = life - this.ochi_follow.ochi_kougeki;
        }
        else
        {
            life = life - life;
            b_dir_f = true;
        }

        life_bar_keisan();

        //死んだ時-------
        if (life <= 0f)
        {
            if (!shibou)
            {
                // After the death latch, the angle picks damege_houkou: false when the target is
                // within s_angle in front, true otherwise. s_meirei passes it to the death object.
                shibou = true;
                //反対側から攻撃を受けた時
                if (Vector3.Angle(ochi.transform.position - transform.position, transform.forward) <= s_angle)
                {
                    damege_houkou = false;

                }
                else
                {
                    damege_houkou = true;

                }

                hit_l_eff_start();
                this.ochi_follow.zako_target = null;

                transform.name = "dead";
                Invoke("des", 0f);
            }

        }
        else
        {
            //sp攻撃はフラグをデフォルトに考える
            if (sp_shibou)
            {
                sp_shibou = false;
            }

            Invoke("dm_kaihou", dmi);
            // A special hit cancels the whole attack loop; any other hit keeps the loop going
            // while the target is inside ran_stop.
            if (motn == "sp_dm")
            {
                ran_koudou_reset_set();
                CancelInvoke("idou_s");
                kougeki_idou_cansel();
                false_idou();
            }
            else
            {
                //次の合図が出る前なら絡み続ける
                if (dis_ochi > ran_stop)
                {

                    ran_koudou_reset_set();
                    atk_area = false;

                }
                else
                {

                }
            }

            if (Vector3.Angle(ochi.transform.position - transform.position, transform.forward) <= s_angle)
            {
                damege = true;
            }
            else
            {
                damege_b = true;
            }

            anim.SetBool(motn, true);

            if (motn == "dm1" || motn == "hutobi01")
            {
                hit_s_eff_start();
            }
            else if (motn == "dm2" || motn == "hutobitotu" || motn == "dm4")
            {
                hit_m_eff_start();
            }
            else if (motn == "dm5")
            {
                hit_l_eff_start();
            }
            else if (motn == "dm3" || motn == "sp_dm")
            {
                hit_ren_eff_start();
            }
        }

        //---------------------
    }




    void kaihi_at_keisan(string houkou)
    {
        // The dodge plays its side's animation and slides for 0.3 s, then counterattacks.
        anim.SetBool("kaihi_" + houkou, true);
        Invoke("kaihi_kaihou", 0.3f);
        Invoke("kaihi_2kougeki", 0.3f);
    }

    /// <summary>
    /// Counterattack after a dodge: it plays atz02, ends the lunge after 0.5 s, and keeps kaihi_tyu
    /// on for 3.3 s more, so hits are ignored for 3.6 s from the dodge.
    /// </summary>
    void kaihi_2kougeki()
    {
        anim.SetBool("atz02", true);
        Invoke("atz_idou_kaihou", 0.5f);
        Invoke("kaihi_tyu_f", 3.3f);
    }


    void kaihi_kaihou()
    {
        kaihi_r = false;
        kaihi_l = false;
    }

    void kaihi_tyu_f()
    {
        kaihi_tyu = false;
    }

    void tatumaki_s()
    {
        tatumaki_i = GameObject.Instantiate(tatumaki);

        tatumaki_i.transform.position = transform.position;
    }

    void fw_no_hani()
    {
        anim.SetBool("fw", true);
    }

    void shibou_meirei()
    {
    }



    void atz_kaihi_st()
    {
        atz_kaihi = true;
    }
    void atz_kaihi_end()
    {
        atz_kaihi = false;
    }

    void kaihi_tu_at()
    {
        anim.SetBool("atz02", true);
    }

    void atz_idou_kaihou()
    {
        atz_idou_f = false;

    }

    void at_start()
    {
        atz_idou_f = true;

    }

    /// <summary>
    /// Short fast backstep: buck_idou at idou_speed 13, which is 15.6 after the 1.2 factor, for
    /// 0.35 s.
    /// </summary>
    void at_b_start()
    {
        buck_idou = true;
        idou_speed = 13f;
        Invoke("at_b_kaihou", 0.35f);
    }

    void at_b_kaihou()
    {
        buck_idou = false;
        idou_speed = 1f;
    }

    void totu_start()
    {
        tutushin = true;
    }

    void totu_end()
    {
        tutushin = false;
    }

    /// <summary>
    /// Ends any attack or landing: it clears jump_end_rock, the attack lock, the lunge, the attack
    /// turn and the charge, and hides the hit colliders.
    /// </summary>
    void kougeki_idou_cansel()
    {
        jump_end_rock = false;

        atz_mot_f = false;
        atz_idou_f = false;
        atz_tyuu_kaiten = false;
        tutushin = false;

        at_end();
    }

    void ikari_modori_f()
    {
        anim.SetBool("ikari_modori", false);
    }

    void gud_on_ture()
    {
    }

    void gud_on_ful()
    {
    }

    void gud_on_can()
    {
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

    void hammer_eff_start()
    {
    }

    void foot_start()
    {
        foot_eff_i = GameObject.Instantiate(foot_eff);
        foot_eff_i.transform.position = foot_pos_o.transform.position;

    }

    void kaen2_start()
    {
    }

    void gad_start()
    {
    }
    void kaihi_debu_eff()
    {
    }

    void ikari_irekae_eff()
    {
    }

    /// <summary>
    /// Three small effects 0.3 s apart. This call shows the first; hit_ren_eff_end shows the second
    /// at count 1 and the third at count 2, and resets the count to 0 when it reaches 3.
    /// </summary>
    public void hit_ren_eff_start()
    {
        hit_eff_keisan(hit_s);
        Invoke("hit_ren_eff_end", 0.3f);
    }

    public void hit_ren_eff_end()
    {
        hit_ren += 1;
        if (hit_ren < 3)
        {
            hit_ren_eff_start();
        }
        else
        {
            hit_ren = 0;

        }
    }

    /// <summary>
    /// Every hit effect is spawned at eff_pos.
    /// </summary>
    void hit_eff_keisan(GameObject hit_obj)
    {
        eff_pos_i = GameObject.Instantiate(hit_obj);

        eff_pos_i.transform.position = eff_pos.transform.position;
    }





    void j_rock()
    {
        jump_end_rock = false;
    }

    void kougeki_tyuu_st()
    {
        atz_mot_f = true;
    }

    void kougeki_tyuu_end()
    {
        atz_mot_f = false;
    }
    /// <summary>
    /// Hides the three attack hit colliders whenever an attack ends or is cancelled.
    /// </summary>
    void at_end()
    {
        atz01hit.SetActive(false);
        atz01mhit.SetActive(false);
        atz01lhit.SetActive(false);
    }

    /// <summary>
    /// Spawns debu_kaihi_col at eff_pos as a child, so it moves with the enemy.
    /// </summary>
    void at_debu_kai_tru()
    {
        eff_pos_i = GameObject.Instantiate(debu_kaihi_col);

        eff_pos_i.transform.position = eff_pos.transform.position;

        eff_pos_i.transform.parent = transform;
    }

    void at_hit_totu_false()
    {
        totu_col.SetActive(false);
    }

    void at_hit_s()
    {
        atz01hit.SetActive(true);
    }

    void at_hit_m()
    {
        atz01mhit.SetActive(true);
    }

    void at_hit_l()
    {
        atz01lhit.SetActive(true);
    }

    void at_hit_totu()
    {
        totu_col.SetActive(true);
    }

    void no_att()
    {
        no_attack = false;
    }

    void atz_rot_start()
    {
        atz_tyuu_kaiten = true;
    }

    void atz_rot_end()
    {
        atz_tyuu_kaiten = false;
    }

    void kyoro_f_f()
    {
        anim.SetBool("kyoro_f", false);
    }

    void kyoro_f_f2()
    {
        anim.SetBool("kyoro_f2", false);
    }
    void fw_end()
    {
    }

    /// <summary>
    /// Sets dm3end for 0.05 s so the animator can leave dm3; the dm_end state also clears it.
    /// </summary>
    public void dm3kaihou()
    {
        anim.SetBool("dm3end", true);
        Invoke("dm3kaihou_hoken", 0.05f);
    }

    void dm3kaihou_hoken()
    {
        anim.SetBool("dm3end", false);
    }

    /// <summary>
    /// Applies the special hit found by shikai_keisan_sp: twice ochi_kougeki, so 10 becomes 20.
    /// sp_shibou is set so a kill counts as special in des. A survivor clears it, plays hutobitotu2
    /// with 0.4 s of knockback, and is released by sp_meire 2 s later.
    /// </summary>
    void dmspkaihou()
    {
        life = life - this.ochi_follow.ochi_kougeki * 2;
        life_bar_keisan();
        sp_shibou = true;

        hit_l_eff_start();

        //死んだ時-------
        if (life <= 0f)
        {
            if (!shibou)
            {
                shibou = true;
                //反対側から攻撃を受けた時
                if (Vector3.Angle(ochi.transform.position - transform.position, transform.forward) <= s_angle)
                {
                    damege_houkou = false;

                }
                else
                {
                    damege_houkou = true;

                }

                hit_l_eff_start();
                this.ochi_follow.zako_target = null;

                transform.name = "dead";
                Invoke("des", 0f);
            }
        }
        else
        {
            //sp攻撃はフラグをデフォルトに考える
            if (sp_shibou)
            {
                sp_shibou = false;
            }

            anim.SetBool("hutobitotu2", true);

            Invoke("sp_meire", 2f);

            if (Vector3.Angle(ochi.transform.position - transform.position, transform.forward) <= s_angle)
            {
                damege = true;
            }
            else
            {
                damege_b = true;
            }

            Invoke("dm_kaihou", 0.4f);

        }

        //---------------------
    }

    /// <summary>
    /// Leaves the special lock: it restarts the decision loop if the target is inside ran_stop, and
    /// otherwise leaves the attack area so the chase resumes.
    /// </summary>
    void sp_meire()
    {
        sp_dm = false;
        if (ran_stop > dis_ochi)
        {
            ran_koudou();
        }
        else
        {
            atk_area = false;
        }
    }

    void stop_m()
    {
        GetComponent<Rigidbody>().velocity = Vector3.zero;
    }

    /// <summary>
    /// Zeroes the agent's velocity and stops it, but only when the path is not invalid; navi_re
    /// resumes it under the same check.
    /// </summary>
    public void navi_stop()
    {
        if (agent.pathStatus != NavMeshPathStatus.PathInvalid)
        {
            agent.velocity = Vector3.zero;
            agent.Stop();
        }
    }

    void sp_dm_f()
    {
        sp_dm = false;
    }

    void navi_re()
    {
        if (agent.pathStatus != NavMeshPathStatus.PathInvalid)
        {
            agent.Resume();

        }
    }

    void ikari_eff_tru()
    {
        ikari_eff.SetActive(true);
    }

    void totu_eff_t()
    {
        totu_eff.SetActive(true);
    }

    void toru_eff_f()
    {
        totu_eff.SetActive(false);
    }

    void tail_r_start()
    {
    }

    void tail_l_start()
    {
    }

    void tail_r_end()
    {
    }

    void tail_l_end()
    {
    }

    void tail_r_des()
    {
    }

    void tail_l_des()
    {
    }

    public void ochi_rock_kaijyo()
    {
        this.ochi_follow.start_ensyutu();
    }

    void kaen_cansel()
    {
    }

    void ochi_hp_t()
    {
        hp_obj.SetActive(true);
    }

    void atk_area_f()
    {
        atk_area = false;
    }

    void idou_kaihou()
    {
    }

    /// <summary>
    /// Cancels pending ran_koudou and idou_owari calls so only one decision loop runs; it is called
    /// before a new loop starts and on every disengage.
    /// </summary>
    void ran_koudou_reset_set()
    {
        run_koudou_tyuu = false;
        CancelInvoke("ran_koudou");
        CancelInvoke("idou_owari");
    }


    /// <summary>
    /// Returns the last object FindGameObjectsWithTag lists for tagName, or null when no object has
    /// that tag.
    /// </summary>
    GameObject serchTag2(GameObject nowObj, string tagName)
    {
        GameObject targetObj = null;
        foreach (GameObject obj in GameObject.FindGameObjectsWithTag(tagName))
        {
            targetObj = obj;
        }
        return targetObj;
    }

}
