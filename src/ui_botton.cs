/*
 * Handles taps on menu and result buttons. A single OnClick routine branches on the name of the
 * GameObject it sits on, so one component serves every button and the object's name in the scene
 * decides what it does. Start caches the shared score_total state, the ad and placement helpers
 * and the local AudioSource. OnClick then changes that state before loading a scene, starting a
 * novel script, opening a web page or showing an ad placement. Every branch requires
 * score_t.rock_b to be false, so while it is true every button does nothing.
 */
using UnityEngine;
using GoogleMobileAds.Api;
using Novel;

public class ui_botton : MonoBehaviour {
		/// <summary>
		/// Shared game state found on the object named score. Every branch reads rock_b from it,
		/// and most branches write fields such as faze before leaving.
		/// </summary>
		private score_total score_t;
		/// <summary>
		/// Ad helper taken from the same score object. Only the ok_result and p_ques branches use
		/// it, to request and show a banner.
		/// </summary>
		private GoogleMobileAdsDemoScript GoogleMobileAdsDemoScript;
	/// <summary>
	/// Click sound assigned in the Inspector. Only some branches play it, so buttons such as start,
	/// the quest buttons and the sucsess buttons switch without sound.
	/// </summary>
	public AudioClip audioClip;
	/// <summary>
	/// AudioSource on this same button object. If the object has none, GetComponent yields null and
	/// the first branch that plays the sound throws.
	/// </summary>
	private AudioSource audioSource;
	/// <summary>
	/// Placement helper found on the object named PlacementExample. The moregames, ura1 and ura2
	/// branches call its oshow_offer or oshow_direct.
	/// </summary>
	private PlacementExample PlacementExample;
	
	/// <summary>
	/// Looks up collaborators by object name once. GameObject.Find returns null when no active
	/// object has that name, and the GetComponent call on it then throws. The score and
	/// PlacementExample objects must therefore exist and be active when this button starts.
	/// </summary>
	void Start () {
		GoogleMobileAdsDemoScript = GameObject.Find("score").GetComponent<GoogleMobileAdsDemoScript>();
		score_t = GameObject.Find("score").GetComponent<score_total>();
		audioSource = gameObject.GetComponent<AudioSource>();
		PlacementExample = GameObject.Find("PlacementExample").GetComponent<PlacementExample>();
	}
	
	/// <summary>
	/// Dispatches on transform.name through one long else-if chain. The first matching branch wins,
	/// and a name that matches no branch does nothing. Nothing in this class calls OnClick, so it
	/// is reached from outside by its method name.
	/// </summary>
	void OnClick () {
		if(!score_t.rock_b && transform.name == "ikusa_b"){
// These navigation buttons share one reset sequence: item_lock goes to 0, item5use is turned off,
// both model counters go to 0, then main_reset runs. They differ only in the faze value and the
// target scene.
score_t.item_lock=0;
			score_t. item5use=false;
			// faze is 1 for the ikusa, baito, soubi and zukan targets and 0 for the ajito and help
			// targets.
			score_t.faze = 1;
			score_t.model_count_j=0;
			score_t.model_count_b=0;
			score_t.main_reset ();
			audioSource.clip = audioClip;
			audioSource.PlayOneShot(audioClip);
			FadeManager.Instance.LoadLevel("ochi_ikusa_main", 0.3f);
		}else if(!score_t.rock_b && transform.name == "ajito_b"){
score_t.item_lock=0;
			score_t. item5use=false;
			score_t.faze = 0;
			score_t.model_count_j=0;
			score_t.model_count_b=0;
			score_t.main_reset ();
			audioSource.clip = audioClip;
			audioSource.PlayOneShot(audioClip);
			score_t.load_s=0;
			// The road scene is loaded directly through Application.LoadLevel rather than
			// FadeManager. load_s is set first: 0 for this plain return and 1 from the quest
			// buttons further down.
			Application.LoadLevel("road");
		}else if(!score_t.rock_b && transform.name == "baito_b"){
score_t.item_lock=0;
			score_t. item5use=false;
			score_t.faze = 1;
			score_t.model_count_j=0;
			score_t.model_count_b=0;
			score_t.main_reset ();
			audioSource.clip = audioClip;
			audioSource.PlayOneShot(audioClip);
			FadeManager.Instance.LoadLevel("full_baito_main", 0.3f);
		}else if(!score_t.rock_b && transform.name == "soubi"||!score_t.rock_b && transform.name == "re_soubi"){
score_t.item_lock=0;
			score_t. item5use=false;
			score_t.faze = 1;
			score_t.model_count_j=0;
			score_t.model_count_b=0;
			score_t.main_reset ();
			audioSource.clip = audioClip;
			audioSource.PlayOneShot(audioClip);
			FadeManager.Instance.LoadLevel("full_soubi_main", 0.3f);
		}else if(!score_t.rock_b && transform.name == "zukan_b"){
score_t.item_lock=0;
			score_t. item5use=false;
			score_t.faze = 1;
			score_t.model_count_j=0;
			score_t.model_count_b=0;
			score_t.main_reset ();
			audioSource.clip = audioClip;
			audioSource.PlayOneShot(audioClip);
			FadeManager.Instance.LoadLevel("ochi_zukan_main", 0.3f);
		}else if(!score_t.rock_b && transform.name == "help_b"){
score_t.item_lock=0;
			score_t. item5use=false;
			score_t.faze = 0;
			score_t.model_count_j=0;
			score_t.model_count_b=0;
			score_t.main_reset ();
			// help is set after main_reset, so it is true when the help scene loads whatever the
			// reset did.
			score_t.help=true;
			audioSource.clip = audioClip;
			audioSource.PlayOneShot(audioClip);
			FadeManager.Instance.LoadLevel("ochi_help", 0.3f);
		}else if(!score_t.rock_b && transform.name == "start"){
			// start picks one of three outcomes. If saisyo is 1 it starts the opening novel
			// script; otherwise tre3_on of 0 goes to road and 1 goes to full_baito3. Any other
			// tre3_on value leaves the click without effect.
			if(score_t.saisyo==1){
				score_t.skip=0;
				// Any system language other than Japanese selects the script whose name ends in e.
				// The same rule picks the script for each sucsess button.
				if("Japanese" != Application.systemLanguage.ToString()){
					NovelSingleton.StatusManager.callJoker("tall/scene0_2e", string.Empty);
				}else{
					NovelSingleton.StatusManager.callJoker("tall/scene0_2", string.Empty);
				}
			}else if(score_t.tre3_on==0){
				score_t.faze = 0;
				score_t.load_s=0;
				Application.LoadLevel("road");
			}else if(score_t.tre3_on==1){
				score_t.faze = 0;
				FadeManager.Instance.LoadLevel("full_baito3", 0.3f);
			}
			
		}else if(!score_t.rock_b && transform.name == "revers_b"){
			// This path sets faze to 1 and loads the same scene as ikusa_b, but without the item
			// and model-counter reset.
			audioSource.clip = audioClip;
			audioSource.PlayOneShot(audioClip);
			score_t.faze = 1;
			FadeManager.Instance.LoadLevel("ochi_ikusa_main", 0.3f);
		}else if(!score_t.rock_b && transform.name == "ochi_jump"){
			// The store and site buttons open an external page through Application.OpenURL and
			// change no game state.
			Application.OpenURL("https://play.google.com/store/apps/details?id=com.mirinix.ochi");
		}else if(!score_t.rock_b && transform.name == "r_gakuen"){
			Application.OpenURL("https://play.google.com/store/apps/details?id=com.calnenia.bbalove");
		}else if(!score_t.rock_b && transform.name == "r_ganso"){
			Application.OpenURL("https://play.google.com/store/apps/details?id=com.mirinix.babaa");
		}else if(!score_t.rock_b && transform.name == "r_musou"){
			Application.OpenURL("https://play.google.com/store/apps/details?id=com.mirinix2.babamusou");
		}else if(!score_t.rock_b && transform.name == "r_oku"){
			Application.OpenURL("https://play.google.com/store/apps/details?id=com.mirinix2.okusuri");
		}else if(!score_t.rock_b && transform.name == "revers_y"){
			audioSource.clip = audioClip;
			audioSource.PlayOneShot(audioClip);
			FadeManager.Instance.LoadLevel("help", 0.3f);
		}else if(!score_t.rock_b && transform.name == "mirinix"){
			Application.OpenURL("http://studio-site.example");
		}else if(!score_t.rock_b && transform.name == "privacy"){
			Application.OpenURL("http://studio-policy.example/PrivacyPolicy.html");
		}else if(!score_t.rock_b && transform.name == "moregames"){
			// tap_action is set and douga_on cleared before the offer is shown, the same setup
			// ura1 uses.
			score_t.tap_action=true;
			score_t.douga_on=0;
			PlacementExample.oshow_offer();
		}else if(!score_t.rock_b && transform.name == "baito1"){
			// The three baito buttons each set ending to 0 before loading their own scene.
			score_t.ending=0;
		FadeManager.Instance.LoadLevel("full_baito1", 0.3f);
		}else if(!score_t.rock_b && transform.name == "baito2"){
			score_t.ending=0;
		FadeManager.Instance.LoadLevel("full_baito2", 0.3f);
		}else if(!score_t.rock_b && transform.name == "baito3"){
			score_t.ending=0;
		FadeManager.Instance.LoadLevel("full_baito3", 0.3f);
		}else if(!score_t.rock_b && transform.name == "end1"){
			// end1 to end4 store ending as 0 to 3 and all load end_full, so ending is the only
			// value that tells them apart. Each also sets end_zukan to true.
			score_t.ending=0;
			score_t.end_zukan=true;
			FadeManager.Instance.LoadLevel("end_full", 0.3f);
		}else if(!score_t.rock_b && transform.name == "end2"){
			score_t.ending=1;
			score_t.end_zukan=true;
			FadeManager.Instance.LoadLevel("end_full", 0.3f);
		}else if(!score_t.rock_b && transform.name == "end3"){
			score_t.ending=2;
			score_t.end_zukan=true;
			FadeManager.Instance.LoadLevel("end_full", 0.3f);
		}else if(!score_t.rock_b && transform.name == "end4"){
			score_t.ending=3;
			score_t.end_zukan=true;
			FadeManager.Instance.LoadLevel("end_full", 0.3f);
		}else if(!score_t.rock_b && transform.name == "jijii_zukan"){
			FadeManager.Instance.LoadLevel("ochi_zukan_jiji", 0.3f);
		}else if(!score_t.rock_b && transform.name == "end_zukan"){
			FadeManager.Instance.LoadLevel("ochi_zukan_end", 0.3f);
		}else if(!score_t.rock_b && transform.name == "sozai_b1"){
			// Quest buttons encode their choice as two numbers. quest_type is 0 for the sozai_b
			// buttons and 1 for sozai_atume, and st_lv equals the digit in the name; for example,
			// sozai_atume3 gives quest_type 1 and st_lv 3. load_s is set to 1 before road loads.
			score_t.quest_type=0;
			score_t.st_lv=1;
			score_t.load_s=1;
			Application.LoadLevel("road");
		}else if(!score_t.rock_b && transform.name == "sozai_b2"){
			score_t.quest_type=0;
			score_t.st_lv=2;
			score_t.load_s=1;
			Application.LoadLevel("road");
		}else if(!score_t.rock_b && transform.name == "sozai_b3"){
			score_t.quest_type=0;
			score_t.st_lv=3;
			score_t.load_s=1;
			Application.LoadLevel("road");
		}else if(!score_t.rock_b && transform.name == "sozai_b4"){
			score_t.quest_type=0;
			score_t.st_lv=4;
			score_t.load_s=1;
			Application.LoadLevel("road");
		}else if(!score_t.rock_b && transform.name == "sozai_b5"){
			score_t.quest_type=0;
			score_t.st_lv=5;
			score_t.load_s=1;
			Application.LoadLevel("road");
		}else if(!score_t.rock_b && transform.name == "sozai_b6"){
			score_t.quest_type=0;
			score_t.st_lv=6;
			score_t.load_s=1;
			Application.LoadLevel("road");
		}else if(!score_t.rock_b && transform.name == "sozai_b7"){
			score_t.quest_type=0;
			score_t.st_lv=7;
			score_t.load_s=1;
			Application.LoadLevel("road");
		}else if(!score_t.rock_b && transform.name == "sozai_b8"){
			score_t.quest_type=0;
			score_t.st_lv=8;
			score_t.load_s=1;
			Application.LoadLevel("road");
		}else if(!score_t.rock_b && transform.name == "sozai_atume1"){
			score_t.quest_type=1;
			score_t.st_lv=1;
			score_t.load_s=1;
			Application.LoadLevel("road");
		}else if(!score_t.rock_b && transform.name == "sozai_atume2"){
			score_t.quest_type=1;
			score_t.st_lv=2;
			score_t.load_s=1;
			Application.LoadLevel("road");
		}else if(!score_t.rock_b && transform.name == "sozai_atume3"){
			score_t.quest_type=1;
			score_t.st_lv=3;
			score_t.load_s=1;
			Application.LoadLevel("road");
		}else if(!score_t.rock_b && transform.name == "sozai_atume4"){
			score_t.quest_type=1;
			score_t.st_lv=4;
			score_t.load_s=1;
			Application.LoadLevel("road");
		}else if(!score_t.rock_b && transform.name == "sozai_atume5"){
			score_t.quest_type=1;
			score_t.st_lv=5;
			score_t.load_s=1;
			Application.LoadLevel("road");
		}else if(!score_t.rock_b && transform.name == "sozai_atume6"){
			score_t.quest_type=1;
			score_t.st_lv=6;
			score_t.load_s=1;
			Application.LoadLevel("road");
		}else if(!score_t.rock_b && transform.name == "sozai_atume7"){
			score_t.quest_type=1;
			score_t.st_lv=7;
			score_t.load_s=1;
			Application.LoadLevel("road");
		}else if(!score_t.rock_b && transform.name == "sozai_atume8"){
			score_t.quest_type=1;
			score_t.st_lv=8;
			score_t.load_s=1;
			Application.LoadLevel("road");
		}else if(!score_t.rock_b && transform.name == "sucsess1"){
			// Each sucsess button stores its digit in eve, clears skip and faze, then starts the
			// matching novel script. For example, sucsess4 sets eve to 4 and calls tall/scene4e or
			// tall/scene4. No scene is loaded here.
			score_t.eve=1;
			score_t.skip=0;
			score_t.faze=0;
			if("Japanese" != Application.systemLanguage.ToString()){
				NovelSingleton.StatusManager.callJoker("tall/scene1e", string.Empty);
			}else{
				NovelSingleton.StatusManager.callJoker("tall/scene1", string.Empty);
			}
		}else if(!score_t.rock_b && transform.name == "sucsess2"){
			score_t.eve=2;
			score_t.skip=0;
			score_t.faze=0;
			if("Japanese" != Application.systemLanguage.ToString()){
				NovelSingleton.StatusManager.callJoker("tall/scene2e", string.Empty);
			}else{
				NovelSingleton.StatusManager.callJoker("tall/scene2", string.Empty);
			}
		}else if(!score_t.rock_b && transform.name == "sucsess3"){
			score_t.eve=3;
			score_t.skip=0;
			score_t.faze=0;
			if("Japanese" != Application.systemLanguage.ToString()){
				NovelSingleton.StatusManager.callJoker("tall/scene3e", string.Empty);
			}else{
				NovelSingleton.StatusManager.callJoker("tall/scene3", string.Empty);
			}
		}else if(!score_t.rock_b && transform.name == "sucsess4"){
			score_t.eve=4;
			score_t.skip=0;
			score_t.faze=0;
			if("Japanese" != Application.systemLanguage.ToString()){
				NovelSingleton.StatusManager.callJoker("tall/scene4e", string.Empty);
			}else{
				NovelSingleton.StatusManager.callJoker("tall/scene4", string.Empty);
			}
		}else if(!score_t.rock_b && transform.name == "sucsess5"){
			score_t.eve=5;
			score_t.skip=0;
			score_t.faze=0;
			if("Japanese" != Application.systemLanguage.ToString()){
				NovelSingleton.StatusManager.callJoker("tall/scene5e", string.Empty);
			}else{
				NovelSingleton.StatusManager.callJoker("tall/scene5", string.Empty);
			}
		}else if(!score_t.rock_b && transform.name == "sucsess6"){
			score_t.eve=6;
			score_t.skip=0;
			score_t.faze=0;
			if("Japanese" != Application.systemLanguage.ToString()){
				NovelSingleton.StatusManager.callJoker("tall/scene6e", string.Empty);
			}else{
				NovelSingleton.StatusManager.callJoker("tall/scene6", string.Empty);
			}
		}else if(!score_t.rock_b && transform.name == "sucsess7"){
			score_t.eve=7;
			score_t.skip=0;
			score_t.faze=0;
			if("Japanese" != Application.systemLanguage.ToString()){
				NovelSingleton.StatusManager.callJoker("tall/scene7e", string.Empty);
			}else{
				NovelSingleton.StatusManager.callJoker("tall/scene7", string.Empty);
			}
		}else if(!score_t.rock_b && transform.name == "sucsess8"){
			score_t.eve=8;
			score_t.skip=0;
			score_t.faze=0;
			if("Japanese" != Application.systemLanguage.ToString()){
				NovelSingleton.StatusManager.callJoker("tall/scene8e", string.Empty);
			}else{
				NovelSingleton.StatusManager.callJoker("tall/scene8", string.Empty);
			}
		}else if(!score_t.rock_b && transform.name == "ok_result"){
			// A banner is requested and shown before returning to ochi_ikusa_main. p_ques does the
			// same and also resets the time scale.
			GoogleMobileAdsDemoScript.RequestBanner();
			GoogleMobileAdsDemoScript.bannerView.Show();
			audioSource.clip = audioClip;
			audioSource.PlayOneShot(audioClip);
			FadeManager.Instance.LoadLevel("ochi_ikusa_main", 0.3f);
		}else if(!score_t.rock_b && transform.name == "p_yari"){
			// p_yari restarts whatever scene is open. Time.timeScale is static and a scene load
			// does not reset it, so it is set back to 1 to keep a paused value from carrying into
			// the reloaded scene.
			score_t.faze=0;
			audioSource.clip = audioClip;
			audioSource.PlayOneShot(audioClip);
			
			// Reload the level
			string level = Application.loadedLevelName;
			
			// Reset the timescale
			Time.timeScale = 1.0f;
			
			// Reload the level
			FadeManager.Instance.LoadLevel(level,0.3f);
		}else if(!score_t.rock_b && transform.name == "p_ques"){
			score_t.faze=0;
			GoogleMobileAdsDemoScript.RequestBanner();
			GoogleMobileAdsDemoScript.bannerView.Show();
			audioSource.clip = audioClip;
			audioSource.PlayOneShot(audioClip);
			
			// Reset the timescale
			Time.timeScale = 1.0f;
			
			FadeManager.Instance.LoadLevel("ochi_ikusa_main",0.3f);
		}else if(!score_t.rock_b && transform.name == "ura1"){
			score_t.faze = 0;
			score_t.tap_action=true;
			score_t.douga_on=0;
			PlacementExample.oshow_offer();
		}else if(!score_t.rock_b && transform.name == "ura2"){
			score_t.faze = 0;
			score_t.tap_action=true;
			// oshow_direct is called instead of oshow_offer, and douga_on keeps whatever value it
			// had.
			PlacementExample.oshow_direct();
		}else if(!score_t.rock_b && transform.name == "hel5_unrock"){
score_t.faze = 0;
			// This is the only load here that passes 5 as the second FadeManager argument. Other
			// branches pass 0.3, and ok_clear passes 3.
			FadeManager.Instance.LoadLevel("ochi_tokuten", 5f);
		}else if(!score_t.rock_b && transform.name == "soubi1"){
			score_t.faze = 0;
			FadeManager.Instance.LoadLevel("full_soubi", 0.3f);
		}else if(!score_t.rock_b && transform.name == "soubi2"){
			score_t.faze = 0;
			FadeManager.Instance.LoadLevel("full_soubi2", 0.3f);
		}else if(!score_t.rock_b && transform.name == "ok_clear"){
			// ok_clear ends a run. It records which ending was reached, counts the run, then
			// resets stage progress, saving each value under a PlayerPrefs key equal to its field
			// name.
			if(score_t.ending == 2){
			score_t.jiji8_2=1;
			PlayerPrefs.SetInt("jiji8_2",1);
			}
		// Only ending values 0 to 3 set an ending flag. Any other value skips these flags, but the
		// reset below still runs. Ending 2 sets jiji8_2 as well as ending_3 and kami_end.
		if(score_t.ending==0){
			score_t.ending_1=1;
			PlayerPrefs.SetInt("ending_1",score_t.ending_1);
		}else if(score_t.ending==1){
			score_t.ending_2=1;
			score_t.maou_end=1;
			PlayerPrefs.SetInt("maou_end",1);
			PlayerPrefs.SetInt("ending_2",score_t.ending_2);
		}else if(score_t.ending==2){
			score_t.ending_3=1;
			score_t.kami_end=1;
			PlayerPrefs.SetInt("kami_end",1);
			PlayerPrefs.SetInt("ending_3",score_t.ending_3);
		}else if(score_t.ending==3){
			score_t.wakai_end=1;
			PlayerPrefs.SetInt("wakai_end",1);
			score_t.ending_4=1;
			PlayerPrefs.SetInt("ending_4",score_t.ending_4);
		}
		
		// syukai counts completed runs; for example, 2 becomes 3 and is saved. jiji_money is then
		// zeroed and saved.
		score_t.syukai=score_t.syukai+1;
				PlayerPrefs.SetInt("syukai",score_t.syukai);
				
				score_t.jiji_money=0;
				PlayerPrefs.SetInt("jiji_money",score_t.jiji_money);
			score_t.eve=0;
			// Stage locks return to their starting pattern: st1_rock is 1 and st2_rock to st8_rock
			// are 0. saisyo here and faze below change in memory without a matching SetInt.
			score_t.st1_rock=1;
			score_t.st2_rock=0;
			score_t.st3_rock=0;
			score_t.st4_rock=0;
			score_t.st5_rock=0;
			score_t.st6_rock=0;
			score_t.st7_rock=0;
			score_t.st8_rock=0;
			score_t.saisyo=0;
		
			PlayerPrefs.SetInt("eve",score_t.eve);
			PlayerPrefs.SetInt("st1_rock",score_t.st1_rock);
			PlayerPrefs.SetInt("st2_rock",score_t.st2_rock);
			PlayerPrefs.SetInt("st3_rock",score_t.st3_rock);
			PlayerPrefs.SetInt("st4_rock",score_t.st4_rock);
			PlayerPrefs.SetInt("st5_rock",score_t.st5_rock);
			PlayerPrefs.SetInt("st6_rock",score_t.st6_rock);
			PlayerPrefs.SetInt("st7_rock",score_t.st7_rock);
			PlayerPrefs.SetInt("st8_rock",score_t.st8_rock);
			
			score_t.faze=0;
			score_t.chara_lv=0;
			// st1_m to st8_m and kai1 to kai8 are copied back from their o_ counterparts and
			// saved. The o_ fields must hold the starting values when this runs.
			score_t.st1_m=score_t.o_st1_m;
			score_t.st2_m=score_t.o_st2_m;
			score_t.st3_m=score_t.o_st3_m;
			score_t.st4_m=score_t.o_st4_m;
			score_t.st5_m=score_t.o_st5_m;
			score_t.st6_m=score_t.o_st6_m;
			score_t.st7_m=score_t.o_st7_m;
			score_t.st8_m=score_t.o_st8_m;

			PlayerPrefs.SetInt("st1_m",score_t.st1_m);
			PlayerPrefs.SetInt("st2_m",score_t.st2_m);
			PlayerPrefs.SetInt("st3_m",score_t.st3_m);
			PlayerPrefs.SetInt("st4_m",score_t.st4_m);
			PlayerPrefs.SetInt("st5_m",score_t.st5_m);
			PlayerPrefs.SetInt("st6_m",score_t.st6_m);
			PlayerPrefs.SetInt("st7_m",score_t.st7_m);
			PlayerPrefs.SetInt("st8_m",score_t.st8_m);
			
			score_t.kai1=score_t.o_kai1;
			score_t.kai2=score_t.o_kai2;
			score_t.kai3=score_t.o_kai3;
			score_t.kai4=score_t.o_kai4;
			score_t.kai5=score_t.o_kai5;
			score_t.kai6=score_t.o_kai6;
			score_t.kai7=score_t.o_kai7;
			score_t.kai8=score_t.o_kai8;
			
			PlayerPrefs.SetInt("kai1",score_t.kai1);
			PlayerPrefs.SetInt("kai2",score_t.kai2);
			PlayerPrefs.SetInt("kai3",score_t.kai3);
			PlayerPrefs.SetInt("kai4",score_t.kai4);
			PlayerPrefs.SetInt("kai5",score_t.kai5);
			PlayerPrefs.SetInt("kai6",score_t.kai6);
			PlayerPrefs.SetInt("kai7",score_t.kai7);
			PlayerPrefs.SetInt("kai8",score_t.kai8);
			
			// chara_lv was zeroed above and is saved last, after the kai values.
			PlayerPrefs.SetInt("chara_lv",score_t.chara_lv);
			
			// The title scene loads with an argument of 3, against 0.3 for the menu buttons.
			FadeManager.Instance.LoadLevel("tittle0",3f);
		}
	}
}
