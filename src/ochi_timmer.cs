/*
 * Runs the countdown shown on this object's UILabel and a timed tap-gauge minigame. Start fixes a
 * 100-second span and shows it. Update counts down only while timer_rock is set, decides the
 * outcome once at zero, and passes elapsed time to score_total. game_start, stg, keka and keka2
 * are chained by Invoke. The bar in kumi_game_r shrinks with wall-clock time and game_f_plus taps
 * grow it. When the round ends, the bar's side of 0.5 tells the "big_ba" object's ochi_follow
 * whether it won or lost. OnApplicationPause carries the remaining time across an app pause.
 */
using UnityEngine;
using System;

public class ochi_timmer : MonoBehaviour {
	
	public int tim = 3;
	private DateTime startDateTime1, oldDateTime;
	public DateTime endDateTime;
	private UILabel label;
	private TimeSpan ts1,  ts_teishi, ts0;
	public TimeSpan ts;
	TimeSpan ts2 = new TimeSpan (0,0,0,0);
	public bool ripare_f;
	public bool timer_rock;
	public bool cler_time;
	bool start_timer = false;
	public bool time_out =false;
	public bool q_faild =false;
	public bool time_out_seikou =false;
	int datou =0;
	int wakame_kosu;
	public int hatukaku_over;
	score_total score_t;
	public ochi_pose_botton2 ochi_pose_botton2;
	public bool sibou = false;
	public syoutai syoutai;
	bool ones =false;
	public int master_time =0;
	public GameObject kumi_game,kumi_tap,kumi_win,kumi_lose;
	public GameObject kumi_game_r;
	public float s_time = 6f;
	DateTime g_start_t;
	public bool game_f = false;
	public float sliderCtrl;
	double second;
	float cas_fl;
	float sl_time_in;
	float k_time;
	public int g_keka =0;
	float sli_ire;
	ochi_follow ochi_follow;
	public GameObject gage_se;
	GameObject gage_se_i;
	public GameObject gage_win;
	GameObject gage_win_i;
	public GameObject gage_lose;
	GameObject gage_lose_i;
	public GameObject timeup;

	void Start () {
		score_t =GameObject.Find ("score").GetComponent<score_total>();
		// tim is overwritten here, so ts1 is always 100 seconds and the label first reads "1:40".
		tim = 100;
		datou = 0;

		ts1 = new TimeSpan(0,0,0, tim);
		// One second added to the elapsed time reported to score_t, so 30 real seconds after start
		// it receives 0:00:31.
		ts0 = new TimeSpan(0,0,0, 1);

		label = this.transform.GetComponent<UILabel>();
		startDateTime1 = System.DateTime.Now;
		endDateTime = startDateTime1 + ts1;

		ts = endDateTime - System.DateTime.Now;
		label.text = string.Format("{0}:{1:D2}", ts.Minutes, ts.Seconds);
	}

	void Update () {

		if (timer_rock) {
			// start_timer makes the countdown begin from the first frame timer_rock is true, not
			// from Start, so time spent before unlocking is not counted.
			if (!start_timer) {
				start_timer = true;
				startDateTime1 = System.DateTime.Now;
				endDateTime = startDateTime1 + ts1;
			}


			ts = endDateTime - System.DateTime.Now;

			// ts.Seconds is only the seconds part; with a 100 s span it first reads 55 at 0:55
			// remaining, 45 s after start, and ones keeps this to a single time.
			if (ts.Seconds == 55 && !ones) {
				ones = true;
				syoutai.mugen = false;
			}

			// A negative remainder is clamped to zero so the label stops at 0:00; ripare_f makes
			// the outcome below run once, and only while master_time is 0.
			if (ts < ts2 && master_time == 0) {
				ts = ts2;
				if (!ripare_f) {
					ripare_f = true;

					// datou is 0 from Start, so this fails only when tou_k is below zero;
					// otherwise success is flagged unless sibou is set.
					if (score_t.tou_k < datou) {
						q_faild=true;
					}else if(!sibou){
						time_out_seikou = true;
						timeup.SetActive(true);
					}

					print ("time_over");
				}
			}

			// master_time 1 is consumed once by moving it to 2; it shows the boss UI and marks
			// success whatever the clock reads.
			if (master_time == 1) {
				master_time = 2;

				syoutai.boss_ui.SetActive(true);
				time_out_seikou = true;
			}


			label.text = string.Format("{0}:{1:D2}", ts.Minutes, ts.Seconds);

			score_t.ts = System.DateTime.Now - startDateTime1 + ts0;
		}

		if (cler_time == true) {
			cler_time = false;
		}


		if (game_f) {
			// The bar value is sli_ire minus elapsed/sl_time_in. With 0.5 and 5 it loses 0.2 per
			// second and would reach 0 after 2.5 s untouched. Negative values skip the scale
			// update, so the bar keeps its last non-negative width.
			second = (System.DateTime.Now - g_start_t).TotalSeconds;
			cas_fl = (float)second;

			sliderCtrl = sli_ire - (cas_fl / sl_time_in);

			if (sliderCtrl >= 0) {
				kumi_game_r.transform.localScale = new Vector3 (sliderCtrl,1f,0.7806646f);
			}
		}
	}

	/// <summary>
	/// A tap counts only while game_f is on. It pauses decay for 0.1 s and adds 0.05 while the
	/// value is at most 1, so it can reach 1.05. It then rebases sli_ire and g_start_t so decay
	/// restarts from the new value. For example, a tap at 0.30 gives 0.35. CancelInvoke drops an
	/// earlier pending game_on so only the latest tap's delay applies.
	/// </summary>
	public void game_f_plus(){
		if (game_f) {
			game_f = false;
			gage_se_i = Instantiate (gage_se);
			if (sliderCtrl <= 1f) {
				sliderCtrl = sliderCtrl + 0.05f;
				sli_ire = sliderCtrl;
			}
			g_start_t = System.DateTime.Now;
			CancelInvoke ("game_on");
			Invoke ("game_on", 0.1f);
		}
	}

	void game_on(){
		game_f = true;
	}

	public void game_start(){
		sliderCtrl = 0.5f;
		kumi_game_r.transform.localScale = new Vector3 (sliderCtrl,1f,0.7806646f);
		kumi_game.SetActive (true);
		kumi_tap.SetActive (true);
		kumi_win.SetActive (false);
		kumi_lose.SetActive (false);

		Invoke ("stg", 0.5f);
	}

	/// <summary>
	/// Starts decay 0.5 s after game_start and schedules keka after s_time - 1 seconds, 5 s with
	/// the default.
	/// </summary>
	void stg(){

		g_start_t = System.DateTime.Now;
		game_f = true;


		k_time = s_time - 1f;
		sl_time_in = 5f;
		sli_ire = 0.5f;
		Invoke ("keka",k_time);
	}

	/// <summary>
	/// Decay and pending restarts are stopped before judging, so a late tap cannot change the
	/// result. Any value below 0.5, including a negative one, loses.
	/// </summary>
	void keka(){

		CancelInvoke ("game_on");
		game_f = false;

		GameObject ochi_chara = serchTag2(this.gameObject, "big_ba");
		ochi_follow = ochi_chara.GetComponent<ochi_follow> ();

		kumi_tap.SetActive (false);

		if (sliderCtrl < 0.5f) {
			print ("maek");


			kumi_lose.SetActive (true);
			gage_lose_i = Instantiate (gage_lose);
			ochi_follow.kumi_seihi = false;

		} else if (sliderCtrl >= 0.5f) {
			print ("kachi");


			kumi_win.SetActive (true);
			gage_win_i = Instantiate (gage_win);
			ochi_follow.kumi_seihi = true;
		}


		// One second later keka2 calls pro_keka only if the countdown has not already ended in
		// success.
		Invoke ("keka2", 1f);

	}

	void keka2(){
		if (!time_out_seikou) {
			ochi_follow.pro_keka ();	
		}
	}


	/// <summary>
	/// Returns the last object carrying the tag, or null when none does.
	/// </summary>
	GameObject serchTag2(GameObject nowObj, string tagName)
	{
		GameObject targetObj = null;

		foreach(GameObject obj in GameObject.FindGameObjectsWithTag(tagName))
		{
			targetObj = obj;
		}

		return targetObj;
	}


	/// <summary>
	/// On pause the remaining time is stored. On resume, unless ochi_pose_botton2 reports pose_tyu,
	/// the end time is rebuilt from now, and start is shifted so that the paused period is not
	/// counted as elapsed.
	/// </summary>
	void OnApplicationPause(bool pauseStatus) {
		if (pauseStatus) {
			ts_teishi = ts;
		}
		else
		{
			if (ochi_pose_botton2.pose_tyu ) {
			} else {
				endDateTime = System.DateTime.Now + ts_teishi;
				startDateTime1 = endDateTime - ts1;
			}
		}
	}
}
