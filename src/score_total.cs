/*
 * Keeps one persistent score_total object that holds game progress, prices, power values, unlock
 * flags and item state as public fields for other scripts to read and change, and drives
 * interstitial ads through AppLovin. Awake reads a PlayerPrefs counter: at 0 it fills starting
 * values and writes them all, and at 1 it reads every saved value back into the fields. After
 * that, only the instance the base class reports survives scene loads. Start sets up the ad SDK,
 * whose string events come back through onAppLovinEventReceived, and OnApplicationPause shows an
 * interstitial on every second counted resume. Two small Invoke helpers clear item and motion
 * flags after a delay.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

using System;
using System.Runtime.Serialization.Json;
using LitJson;



/// <summary>
/// Fields are public so other scripts can set them directly. A change made elsewhere reaches
/// PlayerPrefs only where some code writes it, since Awake writes the full set only in its
/// first-run branch.
/// </summary>
public class score_total : SingletonMonoBehaviour<score_total> 
{

	/// <summary>
	/// Saved and loaded in Awake together with chara_lv; a fresh save stores 0 for both.
	/// </summary>
	public int score_point;
	public int chara_lv;
    public int nlv0 = 1800;
    public bool lv_f = false;
    /// <summary>
    /// Launch state read in Awake. 0 means no save yet, because PlayerPrefs.GetInt returns 0 for a
    /// missing key. 1 means the defaults were saved. Awake sets 2 in memory after loading.
    /// </summary>
    public int st_start01 = 0;
    public bool rock_b = false;
	/// <summary>
	/// The four tuto flags are stored as 0 on first run and read back on later launches.
	/// </summary>
	public int tuto_a=0;
	public int tuto_f=0;
	public int tuto_c=0;
	public int tuto_s=0;
	public int sound_sw=0;
	public bool sound_f=false;
    /// <summary>
    /// Starting values for the eight st*_m fields. On first run Awake copies each one into st*_m.
    /// Both sets are saved and loaded under their own keys, so the two can differ once st*_m
    /// changes.
    /// </summary>
    public int o_st1_m;
    public int o_st2_m;
    public int o_st3_m;
    public int o_st4_m;
    public int o_st5_m;
    public int o_st6_m;
    public int o_st7_m;
    public int o_st8_m;
    /// <summary>
    /// First run gives 150 for slot 1 and 200 for slots 2 to 8.
    /// </summary>
    public int b_housyu1;
    public int b_housyu2;
    public int b_housyu3;
    public int b_housyu4;
    public int b_housyu5;
    public int b_housyu6;
    public int b_housyu7;
    public int b_housyu8;
    /// <summary>
    /// Working counterparts of o_st1_m to o_st8_m, equal to them on a fresh save.
    /// </summary>
    public int st1_m;
	public int st2_m;
	public int st3_m;
	public int st4_m;
	public int st5_m;
	public int st6_m;
	public int st7_m;
	public int st8_m;
    /// <summary>
    /// First run sets 1000, 5000, 8000, 10000, 12000, 15000, 20000 and 30000, and copies each into
    /// kai1 to kai8.
    /// </summary>
    public int o_kai1;
    public int o_kai2;
    public int o_kai3;
    public int o_kai4;
    public int o_kai5;
    public int o_kai6;
    public int o_kai7;
    public int o_kai8;
    public int kai1;
    public int kai2;
	public int kai3;
	public int kai4;
	public int kai5;
	public int kai6;
	public int kai7;
	public int kai8;
    /// <summary>
    /// First run sets 10, 4000, 8000 and 10000; waza_nedan1 to 4 get the same four values.
    /// </summary>
    public int yari_nedan1;
    public int yari_nedan2;
    public int yari_nedan3;
    public int yari_nedan4;
    /// <summary>
    /// First run doubles from 10: 10, 20, 40, 80, 160. The kougeki_w set doubles in the same way
    /// from 100 up to 1600.
    /// </summary>
    public int kougeki_p0;
    public int kougeki_p1;
    public int kougeki_p2;
    public int kougeki_p3;
    public int kougeki_p4;
    public int soubi_f;
	public int buki1_rock;
	public int buki2_rock;
	public int buki3_rock;
	public int buki4_rock;
	/// <summary>
	/// Only stage 1 starts at 1. The first-run branch saves these initial values, so a new save has
	/// st1_rock at 1 and st2 to st8 at 0. The load branch replaces all eight with the stored
	/// values.
	/// </summary>
	public int st1_rock = 1;
	public int st2_rock;
	public int st3_rock;
	public int st4_rock;
	public int st5_rock;
	public int st6_rock;
	public int st7_rock;
	public int st8_rock;
	/// <summary>
	/// First run stores 2 through 9, one more per index.
	/// </summary>
	public int k_rate1;
	public int k_rate2;
	public int k_rate3;
	public int k_rate4;
	public int k_rate5;
	public int k_rate6;
	public int k_rate7;
	public int k_rate8;
	public int st_lv;
    public int tou_k;
    public int quest_type;
    public int saisyo;
	public int syukai;
	public int eve;
	public int jiji_money;
	/// <summary>
	/// First-run pairs, where each _2 value is half its _1 value: for example st3_1 is 3000 and
	/// st3_2 is 1500, and st8_1 is 30000 and st8_2 is 15000.
	/// </summary>
	public int st1_1;
	public int st1_2;
	public int st2_1;
	public int st2_2;
	public int st3_1;
	public int st3_2;
	public int st4_1;
	public int st4_2;
	public int st5_1;
	public int st5_2;
	public int st6_1;
	public int st6_2;
	public int st7_1;
	public int st7_2;
	public int st8_1;
	public int st8_2;
    /// <summary>
    /// Awake saves and loads ending and ending_1 to 4 together with the four *_end fields and jiji2
    /// to jiji9, all 0 on a fresh save.
    /// </summary>
    public int ending=0;
    public int ending_1 = 0;
	public int ending_2 = 0;
	public int ending_3 = 0;
	public int ending_4 = 0;
	public bool end_zukan = false;
    public int teiou_end=0;
    public int maou_end=0;
    public int kami_end=0;
    public int wakai_end=0;
	public int jiji2=0;
	public int jiji3=0;
	public int jiji4=0;
	public int jiji5=0;
	public int jiji6=0;
	public int jiji7=0;
	public int jiji8_1=0;
	public int jiji8_2=0;
	public int jiji9=0;
    public bool item6;
    public bool end_f=false;
	/// <summary>
	/// Awake neither saves nor loads this field, so it starts at 1 on every launch.
	/// </summary>
	public int jiji1 = 1;
	public int tre3_score;
    public int main_tuto=0;
    public int main_tuto_rock=0;
    public int main_takara_rock=0;
    public int buttle_tuto=0;
    public int douga_on=0;
    public int load_s=0;
	public int jiji_baba=0;
	public int skip=0;
    public int tre3_on=0;
    public int yari_unagashi1;
    public int yari_unagashi2;
    public int yari_unagashi3;
    public int yari_unagashi4;
    public int Serecthair=0;
    public bool charahenkou=false;
    public bool hairhenkou_up=false;
    public bool hairhenkou_down=false;
    public bool charahenkou_ui=false;
    public bool help=false;
    public int r_in;
    /// <summary>
    /// Filled in Start from a component on this same GameObject; it stays null if no such component
    /// is attached.
    /// </summary>
    GoogleMobileAdsDemoScript GoogleMobileAdsDemoScript;

    public int model_count_b=0;
    public int model_count_j=0;
    public bool lv_rock;
    public bool obj_camera_state = false;
    public bool takara_open = false;
    public int item_mode_j=0;
    public int item_mode_b=0;
    public int item_lock;
	public int faze;
    public int item_f1;
    public int item_f2;
    public int item_f3;
    public int item_f4;
    public int item_f5;
	public int item_f6;
	public int item_f7;
	public int item_f8;
	/// <summary>
	/// Positions stored through PlayerPrefsX. First run writes the zero vector for all eight, and
	/// the load branch reads them back.
	/// </summary>
	public Vector3 item_fv1;
	public Vector3 item_fv2;
	public Vector3 item_fv3;
	public Vector3 item_fv4;
	public Vector3 item_fv5;
	public Vector3 item_fv6;
	public Vector3 item_fv7;
	public Vector3 item_fv8;
    public bool item5use=false;
    public bool item5use_jiji=false;
	public bool item5use_baba=false;
	public string road_sean;
	public int st_ieyasu;
	public bool st_tuto=false;
    public int bou_damege=0;
	public int ste=0;
	public System.TimeSpan ts;
    public int sp_tou_k;
	public int wakame_kazu=0;
	public int ikumou_kazu=0;
	public float ochi_damege=0;
	public float ochi_hp=0;
    public bool obj_mot_end;
    /// <summary>
    /// Cleared on every resume in OnApplicationPause.
    /// </summary>
    public bool cap = false;
    public int koukoku_i = 0;
    public int all_cler = 0;
    //広告連続禁止解除
    public float r_time = 5f;
    /// <summary>
    /// When this is set at resume, that resume is used up: the flag is cleared and the interstitial
    /// counter does not advance.
    /// </summary>
    public bool tap_action=false;
	/// <summary>
	/// Alternates between 0 and 1 across counted resumes. It is not saved, so it restarts at 0 on
	/// each launch.
	/// </summary>
	private int applovin_kaisu=0;
    public int kumi_lv;
    //青踊り
    public int waza1_rock;
    public int waza2_rock;
    public int waza3_rock;
    public int waza4_rock;
    public int se_waza1;
    public int se_waza2;
    public int waza_nedan1;
    public int waza_nedan2;
    public int waza_nedan3;
    public int waza_nedan4;
    public int kougeki_w0;
    public int kougeki_w1;
    public int kougeki_w2;
    public int kougeki_w3;
    public int kougeki_w4;
    /// <summary>
    /// Saved on first run with their default value 0, and read back in the load branch.
    /// </summary>
    public int t_timer_on1;
    public int t_timer_on2;
    public int t_timer_on3;
    public int t_timer_on4;
    public int t_timer_on5;
    public int t_timer_on6;
    public int t_timer_on7;
    public int t_timer_on8;
    public double sl_time = 14400;
    public bool baba_re=false;
    public bool game_on=false;

    public void Awake()
    {
        // GetInt returns 0 when the key has never been written, which is how a fresh install
        // reaches the first-run branch.
        st_start01 = PlayerPrefs.GetInt("st_start01");
		// First run: fields get starting values and all of them are written, including st_start01
		// as 1, so the next launch goes to the load branch instead.
		if (st_start01 == 0) 
		{
			//キャラの初期設定
			st_start01=1;
            // Slot 1 starts at 250 and the other seven at 700.
            o_st1_m=250;//wood
            o_st2_m=700;//wood
            o_st3_m=700;//stone
            o_st4_m=700;//copper
            o_st5_m=700;//iron
            o_st6_m=700;//hude
			o_st7_m=700;//stone
			o_st8_m=700;//stone
            b_housyu1 = 150;
            b_housyu2 = 200;
            b_housyu3 = 200;
            b_housyu4 = 200;
            b_housyu5 = 200;
            b_housyu6 = 200;
            b_housyu7 = 200;
            b_housyu8 = 200;
            k_rate1=2;
            k_rate2=3;
            k_rate3=4;
            k_rate4=5;
            k_rate5=6;
            k_rate6=7;
            k_rate7=8;
            k_rate8=9;
            yari_nedan1 = 10;
            yari_nedan2 = 4000;
            yari_nedan3 = 8000;
            yari_nedan4 = 10000;
            //青踊り変更
            waza_nedan1 = 10;
            waza_nedan2 = 4000;
            waza_nedan3 = 8000;
            waza_nedan4 = 10000;
            o_kai1=1000;
            o_kai2=5000;
            o_kai3=8000;
            o_kai4=10000;
            o_kai5=12000;
            o_kai6=15000;
            o_kai7=20000;
            o_kai8=30000;
            //save用
            st1_1 = 100;
            st1_2 = 50;
            st2_1 = 2000;
            st2_2 = 1000;
            st3_1 = 3000;
            st3_2 = 1500;
            st4_1 = 5000;
            st4_2 = 2500;
            st5_1 = 7000;
            st5_2 = 3500;
            st6_1 = 10000;
            st6_2 = 5000;
            st7_1 = 20000;
            st7_2 = 10000;
            st8_1 = 30000;
            st8_2 = 15000;
            //威力初期
            kougeki_p0 = 10;
            kougeki_p1 = 20;
            kougeki_p2 = 40;
            kougeki_p3 = 80;
            kougeki_p4 = 160;
            //青踊り
            kougeki_w0 = 100;
            kougeki_w1 = 200;
            kougeki_w2 = 400;
            kougeki_w3 = 800;
            kougeki_w4 = 1600;
            waza1_rock = 0;
            waza2_rock = 0;
            waza3_rock = 0;
            waza4_rock = 0;
            // The t_timer_on fields are still 0 at this point, so these writes store zeros for the
            // load branch to read.
            PlayerPrefs.SetInt("t_timer_on1", t_timer_on1);
            PlayerPrefs.SetInt("t_timer_on2", t_timer_on2);
            PlayerPrefs.SetInt("t_timer_on3", t_timer_on3);
            PlayerPrefs.SetInt("t_timer_on4", t_timer_on4);
            PlayerPrefs.SetInt("t_timer_on5", t_timer_on5);
            PlayerPrefs.SetInt("t_timer_on6", t_timer_on6);
            PlayerPrefs.SetInt("t_timer_on7", t_timer_on7);
            PlayerPrefs.SetInt("t_timer_on8", t_timer_on8);
            PlayerPrefs.SetInt("k_rate1", k_rate1);
            PlayerPrefs.SetInt("k_rate2", k_rate2);
            PlayerPrefs.SetInt("k_rate3", k_rate3);
            PlayerPrefs.SetInt("k_rate4", k_rate4);
            PlayerPrefs.SetInt("k_rate5", k_rate5);
            PlayerPrefs.SetInt("k_rate6", k_rate6);
            PlayerPrefs.SetInt("k_rate7", k_rate7);
            PlayerPrefs.SetInt("k_rate8", k_rate8);
            //青踊り変数
            PlayerPrefs.SetInt("kumi_lv", kumi_lv);
            PlayerPrefs.SetInt("waza1_rock", waza1_rock);
            PlayerPrefs.SetInt("waza2_rock", waza2_rock);
            PlayerPrefs.SetInt("waza3_rock", waza3_rock);
            PlayerPrefs.SetInt("waza4_rock", waza4_rock);
            //コンプ比較
            PlayerPrefs.SetInt("all_cler", all_cler);
            //見た目
            //変更見た目
            PlayerPrefs.SetInt("Serecthair", Serecthair);


            //インプレ一回用
            PlayerPrefs.SetInt("st_start01", st_start01);
			PlayerPrefs.SetInt("score_point",score_point);
			PlayerPrefs.SetInt("chara_lv",chara_lv);
			PlayerPrefs.SetInt("tuto_a",tuto_a);
			PlayerPrefs.SetInt("tuto_f",tuto_f);
			PlayerPrefs.SetInt("tuto_c",tuto_c);
			PlayerPrefs.SetInt("tuto_s",tuto_s);
            PlayerPrefs.SetInt("sound_sw", sound_sw);
            PlayerPrefs.SetInt("r_in", r_in);
            // This key gets a literal 1 while the other item keys store their field values, which
            // are 0 on a fresh object. Item 1 therefore reads back as 1 on the next launch, and
            // items 2 to 8 read back as 0.
            PlayerPrefs.SetInt("item_f1", 1);
            PlayerPrefs.SetInt("item_f2", item_f2);
            PlayerPrefs.SetInt("item_f3", item_f3);
            PlayerPrefs.SetInt("item_f4", item_f4);
            PlayerPrefs.SetInt("item_f5", item_f5);
            PlayerPrefs.SetInt("item_f6", item_f6);
            PlayerPrefs.SetInt("item_f7", item_f7);
            PlayerPrefs.SetInt("item_f8", item_f8);
            PlayerPrefs.SetInt("st1_1", st1_1);
            PlayerPrefs.SetInt("st1_2", st1_2);
            PlayerPrefs.SetInt("st2_1", st2_1);
            PlayerPrefs.SetInt("st2_2", st2_2);
            PlayerPrefs.SetInt("st3_1", st3_1);
            PlayerPrefs.SetInt("st3_2", st3_2);
            PlayerPrefs.SetInt("st4_1", st4_1);
            PlayerPrefs.SetInt("st4_2", st4_2);
            PlayerPrefs.SetInt("st5_1", st5_1);
            PlayerPrefs.SetInt("st5_2", st5_2);
            PlayerPrefs.SetInt("st6_1", st6_1);
            PlayerPrefs.SetInt("st6_2", st6_2);
            PlayerPrefs.SetInt("st7_1", st7_1);
            PlayerPrefs.SetInt("st7_2", st7_2);
            PlayerPrefs.SetInt("st8_1", st8_1);
            PlayerPrefs.SetInt("st8_2", st8_2);
    		PlayerPrefs.SetInt("st1_rock",st1_rock);
    		PlayerPrefs.SetInt("st2_rock",st2_rock);
			PlayerPrefs.SetInt("st3_rock",st3_rock);
			PlayerPrefs.SetInt("st4_rock",st4_rock);
			PlayerPrefs.SetInt("st5_rock",st5_rock);
			PlayerPrefs.SetInt("st6_rock",st6_rock);
			PlayerPrefs.SetInt("st7_rock",st7_rock);
			PlayerPrefs.SetInt("st8_rock",st8_rock);
            PlayerPrefs.SetInt("o_st1_m", o_st1_m);
            PlayerPrefs.SetInt("o_st2_m", o_st2_m);
            PlayerPrefs.SetInt("o_st3_m", o_st3_m);
            PlayerPrefs.SetInt("o_st4_m", o_st4_m);
            PlayerPrefs.SetInt("o_st5_m", o_st5_m);
            PlayerPrefs.SetInt("o_st6_m", o_st6_m);
            PlayerPrefs.SetInt("o_st7_m", o_st7_m);
            PlayerPrefs.SetInt("o_st8_m", o_st8_m);
            // Working values start equal to the starting values and are saved under separate keys,
            // so later reads fill both sets on their own.
            st1_m = o_st1_m;
            st2_m = o_st2_m;
            st3_m = o_st3_m;
            st4_m = o_st4_m;
            st5_m = o_st5_m;
            st6_m = o_st6_m;
            st7_m = o_st7_m;
            st8_m = o_st8_m;
            PlayerPrefs.SetInt("st1_m", st1_m);
            PlayerPrefs.SetInt("st2_m", st2_m);
            PlayerPrefs.SetInt("st3_m", st3_m);
            PlayerPrefs.SetInt("st4_m", st4_m);
            PlayerPrefs.SetInt("st5_m", st5_m);
            PlayerPrefs.SetInt("st6_m", st6_m);
            PlayerPrefs.SetInt("st7_m", st7_m);
            PlayerPrefs.SetInt("st8_m", st8_m);
            PlayerPrefs.SetInt("o_kai1", o_kai1);
            PlayerPrefs.SetInt("o_kai2", o_kai2);
            PlayerPrefs.SetInt("o_kai3", o_kai3);
            PlayerPrefs.SetInt("o_kai4", o_kai4);
            PlayerPrefs.SetInt("o_kai5", o_kai5);
            PlayerPrefs.SetInt("o_kai6", o_kai6);
            PlayerPrefs.SetInt("o_kai7", o_kai7);
            PlayerPrefs.SetInt("o_kai8", o_kai8);
            // Same copy-then-save step for kai1 to kai8 from their o_kai counterparts.
            kai1 = o_kai1;
            kai2 = o_kai2;
            kai3 = o_kai3;
            kai4 = o_kai4;
            kai5 = o_kai5;
            kai6 = o_kai6;
            kai7 = o_kai7;
            kai8 = o_kai8;
            PlayerPrefs.SetInt("kai1", kai1);
            PlayerPrefs.SetInt("kai2", kai2);
            PlayerPrefs.SetInt("kai3", kai3);
            PlayerPrefs.SetInt("kai4", kai4);
            PlayerPrefs.SetInt("kai5", kai5);
            PlayerPrefs.SetInt("kai6", kai6);
            PlayerPrefs.SetInt("kai7", kai7);
            PlayerPrefs.SetInt("kai8", kai8);
			PlayerPrefs.SetInt("syukai",syukai);
			PlayerPrefs.SetInt("saisyo",saisyo);
			PlayerPrefs.SetInt("eve",eve);
			PlayerPrefs.SetInt("jiji_money",jiji_money);
			PlayerPrefs.SetInt("ending",ending);
			PlayerPrefs.SetInt("ending_1",ending_1);
			PlayerPrefs.SetInt("ending_2",ending_2);
			PlayerPrefs.SetInt("ending_3",ending_3);
			PlayerPrefs.SetInt("ending_4",ending_4);
			PlayerPrefs.SetInt("teiou_end",teiou_end);
			PlayerPrefs.SetInt("maou_end",maou_end);
			PlayerPrefs.SetInt("kami_end",kami_end);
			PlayerPrefs.SetInt("wakai_end",wakai_end);
			PlayerPrefs.SetInt("jiji2",jiji2);
			PlayerPrefs.SetInt("jiji3",jiji3);
			PlayerPrefs.SetInt("jiji4",jiji4);
			PlayerPrefs.SetInt("jiji5",jiji5);
			PlayerPrefs.SetInt("jiji6",jiji6);
			PlayerPrefs.SetInt("jiji7",jiji7);
			PlayerPrefs.SetInt("jiji8_1",jiji8_1);
			PlayerPrefs.SetInt("jiji8_2",jiji8_2);
			PlayerPrefs.SetInt("jiji9",jiji9);
			PlayerPrefs.SetInt("main_tuto",main_tuto);
			PlayerPrefs.SetInt("buttle_tuto",buttle_tuto);
			PlayerPrefs.SetInt("main_tuto_rock",main_tuto_rock);
            PlayerPrefs.SetInt("main_takara_rock", main_takara_rock);
            PlayerPrefs.SetInt("tre3_on",tre3_on);
            PlayerPrefs.SetInt("yari_nedan1", yari_nedan1);
            PlayerPrefs.SetInt("yari_nedan2", yari_nedan2);
            PlayerPrefs.SetInt("yari_nedan3", yari_nedan3);
            PlayerPrefs.SetInt("yari_nedan4", yari_nedan4);
            PlayerPrefs.SetInt("kougeki_p0", kougeki_p0);
            PlayerPrefs.SetInt("kougeki_p1", kougeki_p1);
            PlayerPrefs.SetInt("kougeki_p2", kougeki_p2);
            PlayerPrefs.SetInt("kougeki_p3", kougeki_p3);
            PlayerPrefs.SetInt("kougeki_p4", kougeki_p4);
            //青踊り
            PlayerPrefs.SetInt("se_waza1", se_waza1);
            PlayerPrefs.SetInt("se_waza2", se_waza2);
            PlayerPrefs.SetInt("waza_nedan1", waza_nedan1);
            PlayerPrefs.SetInt("waza_nedan2", waza_nedan2);
            PlayerPrefs.SetInt("waza_nedan3", waza_nedan3);
            PlayerPrefs.SetInt("waza_nedan4", waza_nedan4);
            PlayerPrefs.SetInt("kougeki_w0", kougeki_w0);
            PlayerPrefs.SetInt("kougeki_w1", kougeki_w1);
            PlayerPrefs.SetInt("kougeki_w2", kougeki_w2);
            PlayerPrefs.SetInt("kougeki_w3", kougeki_w3);
            PlayerPrefs.SetInt("kougeki_w4", kougeki_w4);
			PlayerPrefs.SetInt("buki1_rock",buki1_rock);
			PlayerPrefs.SetInt("buki2_rock",buki2_rock);
			PlayerPrefs.SetInt("buki3_rock",buki3_rock);
			PlayerPrefs.SetInt("buki4_rock",buki4_rock);
			PlayerPrefs.SetInt("soubi_f",soubi_f);
            PlayerPrefs.SetInt("b_housyu1", b_housyu1);
            PlayerPrefs.SetInt("b_housyu2", b_housyu2);
            PlayerPrefs.SetInt("b_housyu3", b_housyu3);
            PlayerPrefs.SetInt("b_housyu4", b_housyu4);
            PlayerPrefs.SetInt("b_housyu5", b_housyu5);
            PlayerPrefs.SetInt("b_housyu6", b_housyu6);
            PlayerPrefs.SetInt("b_housyu7", b_housyu7);
            PlayerPrefs.SetInt("b_housyu8", b_housyu8);
            PlayerPrefs.SetInt("yari_unagashi1", yari_unagashi1);
            PlayerPrefs.SetInt("yari_unagashi2", yari_unagashi2);
            PlayerPrefs.SetInt("yari_unagashi3", yari_unagashi3);
            PlayerPrefs.SetInt("yari_unagashi4", yari_unagashi4);
			// PlayerPrefs stores only int, float and string, so positions go through the
			// PlayerPrefsX helper instead; all eight start at the zero vector.
			PlayerPrefsX.SetVector3("item_fv1",new Vector3(0,0,0));
			PlayerPrefsX.SetVector3("item_fv2",new Vector3(0,0,0));
			PlayerPrefsX.SetVector3("item_fv3",new Vector3(0,0,0));
			PlayerPrefsX.SetVector3("item_fv4",new Vector3(0,0,0));
			PlayerPrefsX.SetVector3("item_fv5",new Vector3(0,0,0));
			PlayerPrefsX.SetVector3("item_fv6",new Vector3(0,0,0));
			PlayerPrefsX.SetVector3("item_fv7",new Vector3(0,0,0));
			PlayerPrefsX.SetVector3("item_fv8",new Vector3(0,0,0));
		}
		else if (st_start01 == 1)
		{
			// The 2 lives only in memory. This branch never writes st_start01 back, so unless
			// other code changes the key, each later launch reads 1 again and comes back here.
			st_start01 = 2;
			score_point = PlayerPrefs.GetInt("score_point");
			chara_lv = PlayerPrefs.GetInt("chara_lv");
            Serecthair = PlayerPrefs.GetInt("Serecthair");
            all_cler = PlayerPrefs.GetInt("all_cler");
            tuto_a = PlayerPrefs.GetInt("tuto_a");
			tuto_f = PlayerPrefs.GetInt("tuto_f");
			tuto_c = PlayerPrefs.GetInt("tuto_c");
			tuto_s = PlayerPrefs.GetInt("tuto_s");
            sound_sw = PlayerPrefs.GetInt("sound_sw");
            r_in = PlayerPrefs.GetInt("r_in");
            main_tuto = PlayerPrefs.GetInt("main_tuto");
            buttle_tuto = PlayerPrefs.GetInt("buttle_tuto");
            tre3_on = PlayerPrefs.GetInt("tre3_on");
            // While main_tuto is 0, the item_f1 key is forced to 1 before item_f1 is read below.
            // The field then receives 1 however the key was stored before.
            if (main_tuto == 0)
            {
                item_f1 = 1;
                PlayerPrefs.SetInt("item_f1", 1);
            }
            t_timer_on1 = PlayerPrefs.GetInt("t_timer_on1");
            t_timer_on2 = PlayerPrefs.GetInt("t_timer_on2");
            t_timer_on3 = PlayerPrefs.GetInt("t_timer_on3");
            t_timer_on4 = PlayerPrefs.GetInt("t_timer_on4");
            t_timer_on5 = PlayerPrefs.GetInt("t_timer_on5");
            t_timer_on6 = PlayerPrefs.GetInt("t_timer_on6");
            t_timer_on7 = PlayerPrefs.GetInt("t_timer_on7");
            t_timer_on8 = PlayerPrefs.GetInt("t_timer_on8");
            // This read comes after the main_tuto check, so a forced 1 is the value that lands in
            // the field.
            item_f1 = PlayerPrefs.GetInt("item_f1");
            item_f2 = PlayerPrefs.GetInt("item_f2");
            item_f3 = PlayerPrefs.GetInt("item_f3");
            item_f4 = PlayerPrefs.GetInt("item_f4");
            item_f5 = PlayerPrefs.GetInt("item_f5");
            item_f6 = PlayerPrefs.GetInt("item_f6");
            item_f7 = PlayerPrefs.GetInt("item_f7");
            item_f8 = PlayerPrefs.GetInt("item_f8");
            kumi_lv = PlayerPrefs.GetInt("kumi_lv");
            st1_rock = PlayerPrefs.GetInt("st1_rock");
            st2_rock = PlayerPrefs.GetInt("st2_rock");
            st3_rock = PlayerPrefs.GetInt("st3_rock");
            st4_rock = PlayerPrefs.GetInt("st4_rock");
            st5_rock = PlayerPrefs.GetInt("st5_rock");
            st6_rock = PlayerPrefs.GetInt("st6_rock");
            st7_rock = PlayerPrefs.GetInt("st7_rock");
            st8_rock = PlayerPrefs.GetInt("st8_rock");
            k_rate1 = PlayerPrefs.GetInt("k_rate1");
            k_rate2 = PlayerPrefs.GetInt("k_rate2");
            k_rate3 = PlayerPrefs.GetInt("k_rate3");
            k_rate4 = PlayerPrefs.GetInt("k_rate4");
            k_rate5 = PlayerPrefs.GetInt("k_rate5");
            k_rate6 = PlayerPrefs.GetInt("k_rate6");
            k_rate7 = PlayerPrefs.GetInt("k_rate7");
            k_rate8 = PlayerPrefs.GetInt("k_rate8");
            st1_m = PlayerPrefs.GetInt("st1_m");
            st2_m = PlayerPrefs.GetInt("st2_m");
            st3_m = PlayerPrefs.GetInt("st3_m");
            st4_m = PlayerPrefs.GetInt("st4_m");
            st5_m = PlayerPrefs.GetInt("st5_m");
            st6_m = PlayerPrefs.GetInt("st6_m");
            st7_m = PlayerPrefs.GetInt("st7_m");
            st8_m = PlayerPrefs.GetInt("st8_m");
            kai1 = PlayerPrefs.GetInt("kai1");
            kai2 = PlayerPrefs.GetInt("kai2");
            kai3 = PlayerPrefs.GetInt("kai3");
            kai4 = PlayerPrefs.GetInt("kai4");
            kai5 = PlayerPrefs.GetInt("kai5");
            kai6 = PlayerPrefs.GetInt("kai6");
            kai7 = PlayerPrefs.GetInt("kai7");
            kai8 = PlayerPrefs.GetInt("kai8");
            syukai = PlayerPrefs.GetInt("syukai");
			saisyo = PlayerPrefs.GetInt("saisyo");
			eve = PlayerPrefs.GetInt("eve");
			jiji_money = PlayerPrefs.GetInt("jiji_money");
			ending = PlayerPrefs.GetInt("ending");
			ending_1 = PlayerPrefs.GetInt("ending_1");
			ending_2 = PlayerPrefs.GetInt("ending_2");
			ending_3 = PlayerPrefs.GetInt("ending_3");
			ending_4 = PlayerPrefs.GetInt("ending_4");
			teiou_end = PlayerPrefs.GetInt("teiou_end");
			maou_end = PlayerPrefs.GetInt("maou_end");
			kami_end = PlayerPrefs.GetInt("kami_end");
			wakai_end = PlayerPrefs.GetInt("wakai_end");
			jiji2 = PlayerPrefs.GetInt("jiji2");
			jiji3 = PlayerPrefs.GetInt("jiji3");
			jiji4 = PlayerPrefs.GetInt("jiji4");
			jiji5 = PlayerPrefs.GetInt("jiji5");
			jiji6 = PlayerPrefs.GetInt("jiji6");
			jiji7 = PlayerPrefs.GetInt("jiji7");
			jiji8_1 = PlayerPrefs.GetInt("jiji8_1");
			jiji8_2 = PlayerPrefs.GetInt("jiji8_2");
			jiji9 = PlayerPrefs.GetInt("jiji9");
		    st1_1 = PlayerPrefs.GetInt("st1_1");
		    st1_2 = PlayerPrefs.GetInt("st1_2");
		    st2_1 = PlayerPrefs.GetInt("st2_1");
		    st2_2 = PlayerPrefs.GetInt("st2_2");
		    st3_1 = PlayerPrefs.GetInt("st3_1");
		    st3_2 = PlayerPrefs.GetInt("st3_2");
		    st4_1 = PlayerPrefs.GetInt("st4_1");
		    st4_2 = PlayerPrefs.GetInt("st4_2");
		    st5_1 = PlayerPrefs.GetInt("st5_1");
		    st5_2 = PlayerPrefs.GetInt("st5_2");
		    st6_1 = PlayerPrefs.GetInt("st6_1");
		    st6_2 = PlayerPrefs.GetInt("st6_2");
		    st7_1 = PlayerPrefs.GetInt("st7_1");
		    st7_2 = PlayerPrefs.GetInt("st7_2");
		    st8_1 = PlayerPrefs.GetInt("st8_1");
		    st8_2 = PlayerPrefs.GetInt("st8_2");
            // The starting sets are reloaded as well as the working sets, keeping both available
            // after a restart.
            o_st1_m = PlayerPrefs.GetInt("o_st1_m");
            o_st2_m = PlayerPrefs.GetInt("o_st2_m");
            o_st3_m = PlayerPrefs.GetInt("o_st3_m");
            o_st4_m = PlayerPrefs.GetInt("o_st4_m");
            o_st5_m = PlayerPrefs.GetInt("o_st5_m");
            o_st6_m = PlayerPrefs.GetInt("o_st6_m");
            o_st7_m = PlayerPrefs.GetInt("o_st7_m");
            o_st8_m = PlayerPrefs.GetInt("o_st8_m");
            o_kai1 = PlayerPrefs.GetInt("o_kai1");
            o_kai2 = PlayerPrefs.GetInt("o_kai2");
            o_kai3 = PlayerPrefs.GetInt("o_kai3");
            o_kai4 = PlayerPrefs.GetInt("o_kai4");
            o_kai5 = PlayerPrefs.GetInt("o_kai5");
            o_kai6 = PlayerPrefs.GetInt("o_kai6");
            o_kai7 = PlayerPrefs.GetInt("o_kai7");
            o_kai8 = PlayerPrefs.GetInt("o_kai8");
            main_tuto_rock = PlayerPrefs.GetInt("main_tuto_rock");
            main_takara_rock = PlayerPrefs.GetInt("main_takara_rock");
			yari_nedan1 = PlayerPrefs.GetInt("yari_nedan1");
			yari_nedan2 = PlayerPrefs.GetInt("yari_nedan2");
			yari_nedan3 = PlayerPrefs.GetInt("yari_nedan3");
			yari_nedan4 = PlayerPrefs.GetInt("yari_nedan4");
			kougeki_p0 = PlayerPrefs.GetInt("kougeki_p0");
           kougeki_p1 = PlayerPrefs.GetInt("kougeki_p1");
            kougeki_p2 = PlayerPrefs.GetInt("kougeki_p2");
            kougeki_p3 = PlayerPrefs.GetInt("kougeki_p3");
            kougeki_p4 = PlayerPrefs.GetInt("kougeki_p4");
            //青踊り
            se_waza1  = PlayerPrefs.GetInt("se_waza1");
            se_waza2 = PlayerPrefs.GetInt("se_waza2");
            waza_nedan1 = PlayerPrefs.GetInt("waza_nedan1");
            waza_nedan2 = PlayerPrefs.GetInt("waza_nedan2");
            waza_nedan3 = PlayerPrefs.GetInt("waza_nedan3");
            waza_nedan4 = PlayerPrefs.GetInt("waza_nedan4");
            kougeki_w0 = PlayerPrefs.GetInt("kougeki_w0");
            kougeki_w1 = PlayerPrefs.GetInt("kougeki_w1");
            kougeki_w2 = PlayerPrefs.GetInt("kougeki_w2");
            kougeki_w3 = PlayerPrefs.GetInt("kougeki_w3");
            kougeki_w4 = PlayerPrefs.GetInt("kougeki_w4");
			soubi_f = PlayerPrefs.GetInt("soubi_f");
			buki1_rock = PlayerPrefs.GetInt("buki1_rock");
			buki2_rock = PlayerPrefs.GetInt("buki2_rock");
			buki3_rock = PlayerPrefs.GetInt("buki3_rock");
			buki4_rock = PlayerPrefs.GetInt("buki4_rock");
            b_housyu1 = PlayerPrefs.GetInt("b_housyu1");
            b_housyu2 = PlayerPrefs.GetInt("b_housyu2");
            b_housyu3 = PlayerPrefs.GetInt("b_housyu3");
            b_housyu4 = PlayerPrefs.GetInt("b_housyu4");
            b_housyu5 = PlayerPrefs.GetInt("b_housyu5");
            b_housyu6 = PlayerPrefs.GetInt("b_housyu6");
            b_housyu7 = PlayerPrefs.GetInt("b_housyu7");
            b_housyu8 = PlayerPrefs.GetInt("b_housyu8");
            yari_unagashi1 = PlayerPrefs.GetInt("yari_unagashi1");
            yari_unagashi2 = PlayerPrefs.GetInt("yari_unagashi2");
            yari_unagashi3 = PlayerPrefs.GetInt("yari_unagashi3");
            yari_unagashi4 = PlayerPrefs.GetInt("yari_unagashi4");
            //青踊り
            waza1_rock = PlayerPrefs.GetInt("waza1_rock");
            waza2_rock = PlayerPrefs.GetInt("waza2_rock");
            waza3_rock = PlayerPrefs.GetInt("waza3_rock");
            waza4_rock = PlayerPrefs.GetInt("waza4_rock");
            // Read back through the same PlayerPrefsX helper that wrote them on first run.
            item_fv1 = PlayerPrefsX.GetVector3("item_fv1");
			item_fv2 = PlayerPrefsX.GetVector3("item_fv2");
			item_fv3 = PlayerPrefsX.GetVector3("item_fv3");
			item_fv4 = PlayerPrefsX.GetVector3("item_fv4");
			item_fv5 = PlayerPrefsX.GetVector3("item_fv5");
			item_fv6 = PlayerPrefsX.GetVector3("item_fv6");
			item_fv7 = PlayerPrefsX.GetVector3("item_fv7");
			item_fv8 = PlayerPrefsX.GetVector3("item_fv8");
		}
		//シーン移動しても消えないように（必須）
		if (this != SingletonMonoBehaviour<score_total>.Instance)
		{
			// The loading code above runs before this check. A copy that is about to be destroyed
			// has therefore already read PlayerPrefs, or written the defaults on first run. The
			// return skips DontDestroyOnLoad for that copy.
			Destroy(this.gameObject);
			return;
		}
		// Keeps the surviving object alive across scene loads, so its fields carry state from one
		// scene to the next.
		DontDestroyOnLoad(this.gameObject);
	}

    private void Start()
    {
        // GetComponent searches only this GameObject; the result is null if the component is not
        // there.
        GoogleMobileAdsDemoScript = transform.GetComponent<GoogleMobileAdsDemoScript>();        
        // The SDK is initialised, then one interstitial and one rewarded interstitial are
        // requested up front so an ad can be ready at the first show. Later loads are started from
        // the HIDDEN event branches below.
        AppLovin.InitializeSdk();
        AppLovin.PreloadInterstitial();
        AppLovin.LoadRewardedInterstitial();
        // The argument is the GameObject name the SDK sends its event messages to. This object
        // must carry that name for onAppLovinEventReceived to be called.
        AppLovin.SetUnityAdListener("score");
    }


    /// <summary>
    /// Matches by substring in a fixed order and runs only the first branch whose text appears in
    /// ev, so a new event name that contains an earlier tag would land in that earlier branch. Only
    /// three branches do any work: the two reloads after an ad closes, and the timer stop after an
    /// interstitial displays.
    /// </summary>
    void onAppLovinEventReceived(string ev)
    {
        if (ev.Contains("REWARDAPPROVEDINFO"))
        {
            // Happens when SDK attempts to load a video. Progress value (0 - 100) is contained in ev.
        }
        else if (ev.Contains("LOADEDREWARDED"))
        {
            // A rewarded video was successfully loaded.	
        }
        else if (ev.Contains("LOADREWARDEDFAILED"))
        {
            // A rewarded video failed to load.
            // Happens when a video could not be played for some reason (connection, SDK internal state, etc).
        }
        else if (ev.Contains("HIDDENREWARDED"))
        {
            // A rewarded video was closed.  Preload the next rewarded video.
            AppLovin.LoadRewardedInterstitial();
        }
        else if (ev.Contains("DISPLAYEDINTER"))
        {
            // An interstitial ad was successfully displayed.
            if (douga_on == 0)
            {
                
            }
            else if(douga_on == 1)
            {
            // douga_on values 1 to 8 pick the object named time1 to time8 and call end_time on its
            // tes_timer; any other value, 0 included, does nothing. GameObject.Find returns null
            // when no active object has that name, and the GetComponent call on it would then
            // throw.
            tes_timer ss = GameObject.Find("time1").GetComponent<tes_timer> ();
            ss.end_time ();
            }
            else if(douga_on == 2)
            {
            tes_timer ss2 = GameObject.Find("time2").GetComponent<tes_timer> ();
            ss2.end_time ();
            }
            else if(douga_on == 3)
            {
            tes_timer ss3 = GameObject.Find("time3").GetComponent<tes_timer> ();
            ss3.end_time ();
            }
            else if(douga_on == 4)
            {
            tes_timer ss4 = GameObject.Find("time4").GetComponent<tes_timer> ();
            ss4.end_time ();
            }
            else if(douga_on == 5)
            {
            tes_timer ss5 = GameObject.Find("time5").GetComponent<tes_timer> ();
            ss5.end_time ();
            }
            else if(douga_on == 6)
            {
            tes_timer ss6 = GameObject.Find("time6").GetComponent<tes_timer> ();
            ss6.end_time ();
            }
            else if(douga_on == 7)
            {
            tes_timer ss7 = GameObject.Find("time7").GetComponent<tes_timer> ();
            ss7.end_time ();
            }
            else if(douga_on == 8)
            {
            // douga_on is not reset here, so a later interstitial display while it still holds the
            // same value ends the same timer again.
            tes_timer ss8 = GameObject.Find("time8").GetComponent<tes_timer> ();
            ss8.end_time ();
            }
        }
        else if (ev.Contains("LOADEDINTER"))
        {
            // Loaded an interstitial ad.
        }
        else if (ev.Contains("LOADINTERFAILED"))
        {
            // /Failed to load an interstitial ad.
        }
        else if (ev.Contains("HIDDENINTER"))
        {
            // An interstitial ad was closed.
            AppLovin.PreloadInterstitial();
        }
    }


    /// <summary>
    /// Resets after 0.4 seconds rather than at once. Invoke does not cancel earlier calls, so
    /// calling this twice within the delay runs the reset twice. The method is found by its string
    /// name, so renaming main_reset_meirei breaks the call without a compile error.
    /// </summary>
    public void main_reset()
    {
        Invoke("main_reset_meirei",0.4f);
    }
    void main_reset_meirei()
    {
        // Both item modes go back to 0 and takara_open goes back to false in a single step.
        item_mode_j = 0;
        item_mode_b = 0;
        takara_open = false;
    }
    void OnGUI()
    {
    }    

    /// <summary>
    /// Clears obj_mot_end one second after the call, using the same name-based Invoke as
    /// main_reset.
    /// </summary>
    public void item_mo()
    {
        Invoke("item_mo2",1.0f);
    }
    void item_mo2()
    {
        obj_mot_end = false;
    }
    void Update()
    {
    }
    

    /// <summary>
    /// Unity calls this with true when the app goes to the background and false when it returns;
    /// only the return does work. Each return clears cap. If tap_action is set, it is cleared and
    /// the resume is not counted. Otherwise the counter toggles, and an interstitial shows on every
    /// second counted resume.
    /// </summary>
    void OnApplicationPause(bool pauseStatus)
    {
        if (pauseStatus)
        {
        }
        else
        {
            if (cap)
            {
                cap = false;
            }
            if (tap_action)
            {
                tap_action = false;
            }
            else if (applovin_kaisu == 0)
            {
                applovin_kaisu = 1;
            }
            else  if (applovin_kaisu == 1)
            {
                applovin_kaisu = 0;
                // Trace: three plain resumes move the counter to 1 (no ad), then 0 (ad shown),
                // then 1 (no ad). A resume with tap_action set in between leaves the count
                // unchanged.
                AppLovin.ShowInterstitial();
            }
            
        }
    }
}
