/*
 * Shows a character's poses. Setting mot_on plays the pose picked by mot_pose and eases the
 * character to a fixed spot. Setting mot_off plays fw and eases it back to where it started. rot_r
 * and rot_l spin it at 90 degrees per second. Update clears each pose or fw bool as soon as its
 * state is entered, so each bool works as a one-shot trigger. ones_f pairs the on and off steps so
 * each runs once per cycle.
 */
using UnityEngine;

public class ochi_zukan_mot : MonoBehaviour {
	protected  Animator anim;
	ui_setu ui_setu;
	bool ones_f=false;
	Vector3 old_trans;
	Vector3 new_trans;
	AnimatorStateInfo currentBaseState;
	public bool mot_on;
	public bool mot_off;
	public bool rot_r;
	public bool rot_l;
	float smoothing=20;
	public int mot_pose;
	

	// Use this for initialization
	void Start () {
		anim = GetComponent<Animator>();
		// The starting position is the target that mot_off eases back to.
		old_trans = transform.position;
		new_trans = new Vector3 (0, -0.68f, -8);
	}
	
	// Update is called once per frame
	void Update () {
     currentBaseState = anim.GetCurrentAnimatorStateInfo(0);
		if(currentBaseState.fullPathHash == Animator.StringToHash("Base Layer.m_lv_pose0"))
		{
			anim.SetBool("pose0",false);
		}
		if(currentBaseState.fullPathHash == Animator.StringToHash("Base Layer.m_lv_pose1"))
		{
			anim.SetBool("pose1",false);
		}
		if(currentBaseState.fullPathHash == Animator.StringToHash("Base Layer.m_lv_pose2"))
		{
			anim.SetBool("pose2",false);
		}
		if(currentBaseState.fullPathHash == Animator.StringToHash("Base Layer.m_lv_pose3"))
		{
			anim.SetBool("pose3",false);
		}
		if(currentBaseState.fullPathHash == Animator.StringToHash("Base Layer.m_lv_pose4"))
		{
			anim.SetBool("pose4",false);
		}
		if(currentBaseState.fullPathHash == Animator.StringToHash("Base Layer.m_lv_pose5"))
		{
			anim.SetBool("pose5",false);
		}
		if(currentBaseState.fullPathHash == Animator.StringToHash("Base Layer.m_lv_pose6"))
		{
			anim.SetBool("pose6",false);
		}
		if(currentBaseState.fullPathHash == Animator.StringToHash("Base Layer.m_lv_pose7"))
		{
			anim.SetBool("pose7",false);
		}
		if(currentBaseState.fullPathHash == Animator.StringToHash("Base Layer.m_lv_pose8"))
		{
			anim.SetBool("pose8",false);
		}
		if(currentBaseState.fullPathHash == Animator.StringToHash("Base Layer.m_lv_pose9"))
		{
			anim.SetBool("pose9",false);
		}
		if(currentBaseState.fullPathHash == Animator.StringToHash("Base Layer.m_lv_pose10"))
		{
			anim.SetBool("pose10",false);
		}
		if(currentBaseState.fullPathHash == Animator.StringToHash("Base Layer.m_fw"))
		{
			anim.SetBool("fw",false);
		}
		if(mot_on && !ones_f ){
			ones_f = true;
// For example, mot_pose 3 sets the bool pose3, which Update clears once Base Layer.m_lv_pose3 is
// entered.
anim.SetBool("pose"+mot_pose,true);
transform.rotation = Quaternion.Euler(0,180,0);
	}

		if(mot_off && ones_f){
			mot_on = false;
			transform.rotation = Quaternion.Euler(0,180,0);
			// mot_off stays true for half a second so that FixedUpdate keeps easing toward
			// old_trans; then retrn_f clears it.
			Invoke("retrn_f",0.5f);
			ones_f = false;
			anim.SetBool("fw",true);
		}
	}

	void FixedUpdate(){
		if(mot_on){
			// The Lerp factor is 20 times deltaTime. At a 0.02 s step that is 0.4, so each step
			// covers 40% of the remaining distance.
			transform.position = Vector3.Lerp(transform.position, new_trans, smoothing * Time.deltaTime);
		
		}
		if(mot_off) {
			transform.position = Vector3.Lerp(transform.position,old_trans, smoothing * Time.deltaTime);

		}
		if(rot_r){transform.Rotate(new Vector3(0,90,0)*Time.deltaTime);}
		if(rot_l){transform.Rotate(new Vector3(0,-90,0)*Time.deltaTime);}
	}
	void retrn_f(){mot_off = false;}

}
