/*
 * Controls a spawned item in the world. A short press on it hands it to the nearer of the two
 * characters: item_bangou writes the item number, a per-item position offset and a force value
 * into that character's DragRigidbody and sets shared locks in score_total. A press held past the
 * 0.2 second click window instead drags the item on a SpringJoint anchor and then throws it. Once
 * it rests on the floor, end_k freezes it and saves its position, which takara_master reads back
 * on load.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class takara_item_obj : MonoBehaviour
{
    Ray ray;
    RaycastHit hit;
    GameObject obj;
    GameObject ochi;
    score_total score_t;
    public GameObject drag_obj;
    public GameObject drag_obj_i;
    SpringJoint springJoint;
    Rigidbody gameObjectsRigidBody;
    /// <summary>
    /// The z gap from camera to item, used as the distance along the cursor ray at which the drag
    /// anchor is placed.
    /// </summary>
    float zpos;
    int my_number;
    /// <summary>
    /// Set when a drag ends; together with tyakuchi it starts the one-second end_k countdown in
    /// Update.
    /// </summary>
    bool release;
    /// <summary>
    /// True while the item touches yuka or yuka_col.
    /// </summary>
    bool tyakuchi;
    /// <summary>
    /// Ensures end_k is scheduled only once per landing.
    /// </summary>
    bool end_kine;
    /// <summary>
    /// Velocity added on release: (0,0,-3) at first or after a drop from above takasa, and (0,0,5)
    /// after floor contact.
    /// </summary>
    Vector3 offset = new Vector3(0, 0, -3);
    bool cansel_f;
    /// <summary>
    /// Marks that the current press began on this item, so only that press's release is handled
    /// here.
    /// </summary>
    bool hit_f;
    string item_n;
    CameraMove CameraMove;
    takara_master takara_master;
    /// <summary>
    /// True for 0.2 seconds after a press on this item; a release inside that window counts as a
    /// click.
    /// </summary>
    bool isClick;
    /// <summary>
    /// Set together with isClick and cleared on release or when a drag starts; a press still held
    /// after isClick drops starts a drag.
    /// </summary>
    bool click_jyunban;
    DragRigidbody DragRigidbody;
    /// <summary>
    /// 0-based index into charas, while my_number is 1-based; the two always differ by one.
    /// </summary>
    int i_number;
    int i_number_k;
    int[] namber = { 0, 1, 2, 3, 4, 5, 6, 7 };
    public bool c_motion;
    public GameObject item3_eff;
    public Transform eff_pos;
    GameObject mot_obj;
    /// <summary>
    /// Per-item height above which a release throws the item with offset (0,0,-3).
    /// </summary>
    float takasa;
    public GameObject op_sound;
    GameObject op_sound_i;
    public GameObject op_sound2;
    GameObject op_sound2_i;
    public GameObject op_sound3;
    public GameObject op_sound4;
    public GameObject op_sound5;
    GameObject jiji;
    GameObject baba;
    int ran;
    public float distance2 = 0.1f;
    col_r col_r;
    col_l col_l;
    /// <summary>
    /// True from the start of a drag until end_k runs; it blocks the click hand-over during that
    /// time.
    /// </summary>
    bool kutyu;

    // Use this for initialization
    void Start()
    {
        CameraMove = GameObject.Find("camera_maneger").GetComponent<CameraMove>();
        takara_master = GameObject.Find("takara").GetComponent<takara_master>();
        score_t = GameObject.Find("score").GetComponent<score_total>();
        gameObjectsRigidBody = gameObject.GetComponent<Rigidbody>();
        // Starts as a trigger; a drag or a hand-over makes it solid, and end_k makes it a trigger
        // again.
        transform.GetComponent<Collider>().isTrigger = true;
        col_r = GameObject.Find("col_r").GetComponent<col_r>();
        col_l = GameObject.Find("col_l").GetComponent<col_l>();
        foreach (int i_c in namber)
        {
            i_number_k = i_c + 1;
            // The name o_item3(Clone) gives my_number 3 and i_number 2. A name that matches none
            // leaves takasa at 0 and starts nothing.
            if (transform.name == "o_item" + i_number_k + "(Clone)")
            {
                my_number = i_number_k;
                i_number = i_c;
                if (my_number == 6 || my_number == 7)
                {
                    takasa = 1.02f;
                }else if (my_number == 4)
                {
                    takasa = 0.7f;
                }else if (my_number == 8)
                {
                    takasa = 0.9f;
                }else
                {
                    takasa = 0.52f;
                }
                // State 1 means the item was just spawned by a menu drag, so its drag starts at
                // once while the button is still down. State 2 means it was restored from a save,
                // so it is frozen in place.
                if (takara_master.charas[i_c] == 1)
                {
                    ray = Camera.main.ScreenPointToRay(Input.mousePosition);
                    hit = new RaycastHit();
                    CameraMove.cam_target = transform.gameObject;
                    CameraMove.item_c_cam();
                    StartCoroutine("DragObject", hit.distance);
                }
                else if (takara_master.charas[i_c] == 2)
                {
                    gameObjectsRigidBody.isKinematic = true;
                    gameObjectsRigidBody.useGravity = false;
                }
            }
        }
    }

    void Update()
    {
        // Runs only after ClickOn has fired and ClickOff has cleared isClick, meaning the press on
        // this item lasted past 0.2 seconds. It also requires obj_mot_end to be false.
        if (Input.GetKey(KeyCode.Mouse0) && isClick == false && click_jyunban == true && score_t.obj_mot_end == false)
        {
            CancelInvoke("ClickOn");
            // A pending end_k would freeze the item mid-drag, so it is cancelled.
            if (end_kine) CancelInvoke("end_k");
            click_jyunban = false;
            ray = Camera.main.ScreenPointToRay(Input.mousePosition);
            hit = new RaycastHit();

            if (Physics.Raycast(ray, out hit))
            {
                obj = hit.collider.gameObject;
                if (obj.name == transform.name + "_pos" || obj.name == transform.name)
                { //クリックされたのがこのスクリプトが張り付いているオブジェクトだったら
                    // takara_used is true during any drag and after a takara_master click, so only
                    // one drag can run at a time.
                    if (takara_master.takara_used == false)
                    {
                        end_kine = false;
                        release = false;
                        score_t.obj_camera_state = true;
                        CameraMove.cam_target = transform.gameObject;
                        CameraMove.item_c_cam();

                        StartCoroutine("DragObject", hit.distance);
                    }
                }
            }
        }

        // A press on this item or its _pos child schedules ClickOn instead of setting the flags
        // directly; if isClick is still set, a pending ClickOn is cancelled first.
        if (Input.GetKeyDown(KeyCode.Mouse0))
        {
            ray = Camera.main.ScreenPointToRay(Input.mousePosition);
            hit = new RaycastHit();
            if (Physics.Raycast(ray, out hit))
            {
                obj = hit.collider.gameObject;
                if (obj.name == transform.name + "_pos" || obj.name == transform.name)
                { //クリックされたのがこのスクリプトが張り付いているオブジェクトだったら
                    hit_f = true;
                    if (isClick)CancelInvoke("ClickOn");
                    Invoke("ClickOn", 0);
                }
            }
        }

        //クリック解放
        if (Input.GetKeyUp(KeyCode.Mouse0) && hit_f)
        {
            click_jyunban = false;
            hit_f = false;
            // A release inside the click window, outside a drag and with the box closed, hands the
            // item to a character; tutorial step 9 moves to 10.
            if (isClick == true && score_t.takara_open == false && score_t.obj_mot_end == false && !kutyu)
            {
                if(score_t.main_tuto == 9)
                {
                    score_t.main_tuto = 10;
                }
                item_chara_kidou();
            } 
            // Handles a release after a long press. Because && binds tighter than ||, this needs
            // either character's item_mode to be 0, with no item in use and neither use_baba nor
            // use_jiji set; then the camera zooms out and the item may settle.
            if (isClick == false)
            {
                //クリック終わり処理
                if(score_t.item_mode_j == 0 && !takara_master.takara_used && !CameraMove.use_baba && !CameraMove.use_jiji || score_t.item_mode_b == 0 && !takara_master.takara_used && !CameraMove.use_baba && !CameraMove.use_jiji)
                {
                    CameraMove.zoom_out = 2;
                    release = true;
                }
            }
        }
        //リリース処理//
        if (release && tyakuchi && !end_kine)
        {
            end_kine = true;
            Invoke("end_k", 1);
            if (takara_master.charas[2] == 4 || takara_master.charas[4] == 4 || takara_master.charas[5] == 4)
            {
                if (score_t.jiji_baba == 0)
                {
                    CameraMove.chara_cam("jiji_main");
                }
                else if (score_t.jiji_baba == 1)
                {
                    CameraMove.chara_cam("ochi_main");
                }
            }
        }
    }

    /// <summary>
    /// Takes the last object found with each tag and keeps the nearer one. For example, distances
    /// of 2.0 to jiji and 3.5 to baba pick jiji and set jiji_baba to 0; equal distances pick baba.
    /// </summary>
    void ochi_kensaku()
    {
        GameObject[] jiji_t;
        jiji_t = GameObject.FindGameObjectsWithTag("jiji_main");
        foreach (GameObject i_jiji in jiji_t) jiji = i_jiji;
        GameObject[] baba_t;
        baba_t = GameObject.FindGameObjectsWithTag("ochi_main");
        foreach (GameObject i_baba in baba_t) baba = i_baba;

        float jijis = Vector3.Distance(transform.position, jiji.transform.position);
        float babas = Vector3.Distance(transform.position, baba.transform.position);

        if (jijis < babas)
        {
            DragRigidbody = jiji.GetComponent<DragRigidbody>();
            ochi = jiji;
            score_t.jiji_baba = 0;
        }
        else
        {
            DragRigidbody = baba.GetComponent<DragRigidbody>();
            ochi = baba;
            score_t.jiji_baba = 1;
        }
    }

    /// <summary>
    /// Makes the collider solid and turns gravity off before choosing a character. Only a character
    /// whose foot_walk_f is false and whose item_mode is 0 or 2 takes the item; for mode 2,
    /// mot_item_modoshi and fw_modoshi are also called after item_bangou.
    /// </summary>
    void item_chara_kidou()
    {
        
        transform.GetComponent<Collider>().isTrigger = false;
        gameObjectsRigidBody.useGravity = false;
        ochi_kensaku();
        if (score_t.item_mode_j == 0 && DragRigidbody.foot_walk_f == false && score_t.jiji_baba == 0 || score_t.item_mode_b == 0 && DragRigidbody.foot_walk_f == false && score_t.jiji_baba == 1)
        {
            item_bangou();
        } else if (score_t.item_mode_j == 2 && DragRigidbody.foot_walk_f == false && score_t.jiji_baba == 0 || score_t.item_mode_b == 2 && DragRigidbody.foot_walk_f == false && score_t.jiji_baba == 1)
        {
            item_bangou();
            DragRigidbody.mot_item_modoshi();
            DragRigidbody.fw_modoshi();
        }

    }

    /// <summary>
    /// Shifts the character's target item_pos along z and disables this item's sphere collider.
    /// </summary>
    void c_haichi_z(float chara_ofset)
    {
        DragRigidbody.item_pos.z = DragRigidbody.item_pos.z + chara_ofset;
        print("a1");
        col_off();
    }

    void c_haichi_x(float chara_ofset)
    {
        DragRigidbody.item_pos.x = DragRigidbody.item_pos.x + chara_ofset;
        print("a2");
        col_off();
    }

    /// <summary>
    /// Shifts item_pos toward the character by kyori and sets r_l. A character at larger x gives
    /// +kyori and r_l false; for example, an item at x 0 with kyori 1.1 gives item_pos.x 1.1. A
    /// character at smaller x gives -kyori and r_l true, and equal x changes nothing.
    /// </summary>
    void item_1_pos(float kyori)
    {
        if (ochi.transform.position.x > transform.position.x)
        {
            c_haichi_x(kyori);
            DragRigidbody.r_l = false;
            print("a2");
            col_off();
        }
        else if (ochi.transform.position.x < transform.position.x)
        {
            c_haichi_x(kyori*-1);
            DragRigidbody.r_l = true;
            print("a4");
            col_off();
        }
    }

    /// <summary>
    /// Random.Range(0, 100) returns 0 to 99, so each of the current character's two voice prefabs
    /// is picked half the time.
    /// </summary>
    void serihu()
    {
        if (score_t.jiji_baba == 0)
        {
            ran = Random.Range(0, 100);
            if (ran >= 0 && ran < 50)
            {
                op_sound2_i = Instantiate(op_sound4);
            }
            else
            {
                op_sound2_i = Instantiate(op_sound5);
            }
        }
        else
        {
            ran = Random.Range(0, 100);
            if (ran >= 0 && ran < 50)
            {
                op_sound2_i = Instantiate(op_sound2);
            }
            else
            {
                op_sound2_i = Instantiate(op_sound3);
            }
        }
    }

    /// <summary>
    /// obj_mot_end blocks further drags and click hand-overs on every item, and item_lock 1 makes
    /// the menu slots show their lock. Items 1, 3, 4, 6 and 7 set a z offset and zpow. Item 5
    /// shifts x and passes its effect prefab and point. Item 8 shifts both x and z. Item 2 shifts x
    /// and refocuses the camera without setting zpow.
    /// </summary>
    void item_bangou()
    {
        Invoke("serihu", 0.5f);
        op_sound_i = Instantiate(op_sound);

        DragRigidbody.item_mot = my_number;
        DragRigidbody.item_pos = transform.position;
        score_t.obj_mot_end = true;
        score_t.item_lock = 1;
        if (transform.position.z >= -2) { CameraMove.z_on = true; CameraMove.zoom_out = 1; }
        if (DragRigidbody.item_mot == 1)
        {
            c_haichi_z(0.3f);
            DragRigidbody.zpow = 100;
        }
        else if (DragRigidbody.item_mot == 5)
        {
            CameraMove.item_cansel = true;
            item_1_pos(1.1f);
            DragRigidbody.zpow = 300;
            DragRigidbody.item_eff = item3_eff;
            DragRigidbody.item_eff_pos = eff_pos;
        }
        else if (DragRigidbody.item_mot == 8)
        {
            item_1_pos(2.5f);
            c_haichi_z(-0.4f);
            DragRigidbody.zpow = -100;
        }
        else if (DragRigidbody.item_mot == 6)
        {
            c_haichi_z(0.4f);
            DragRigidbody.zpow = 3000;
        }
        else if (DragRigidbody.item_mot == 7)
        {
            c_haichi_z(0f);
            DragRigidbody.zpow = 100;
        }
        else if (DragRigidbody.item_mot == 2)
        {
            if (score_t.jiji_baba == 0)
            {
                CameraMove.chara_cam("jiji_main");
            }
            else if (score_t.jiji_baba == 1)
            {
                CameraMove.chara_cam("ochi_main");
            }
            item_1_pos(1.1f);
        }
        else if (DragRigidbody.item_mot == 3)
        {
            c_haichi_z(0.2f);
            DragRigidbody.zpow = -100;
        }
        else if (DragRigidbody.item_mot == 4)
        {
            c_haichi_z(0.8f);
            DragRigidbody.zpow = -100;
        }
        // The chosen character's item_mode becomes 1, which takara_item reads to decide which
        // slots can be clicked back.
        if (score_t.jiji_baba == 0)
        {
            score_t.item_mode_j = 1;
        }
        else if (score_t.jiji_baba == 1)
        {
            score_t.item_mode_b = 1;
        }
    }
    /// <summary>
    /// Re-enables the sphere collider one second after the call, while col_off disables it at once.
    /// </summary>
    public void col_on()
    {
        print("o1");
        Invoke("col_on2", 1);
    }
    public void col_on2()
    {
        gameObject.GetComponent<SphereCollider>().enabled = true;
    }

    public void col_off()
    {
        gameObject.GetComponent<SphereCollider>().enabled = false;
    }

    /// <summary>
    /// Runs from the Invoke scheduled on press; it opens the 0.2 second click window and arms the
    /// hold check in Update.
    /// </summary>
    void ClickOn()
    {
        isClick = true;
        click_jyunban = true;
        Invoke("ClickOff", 0.2f);
    }

    void ClickOff()
    {
        isClick = false;
    }

    /// <summary>
    /// Runs one second after landing. It saves the position under item_fv plus the item number for
    /// takara_master, ends the drag state and freezes the body as a trigger.
    /// </summary>
    void end_k()
    {
        PlayerPrefsX.SetVector3("item_fv" + my_number, transform.position);
        kutyu = false;
        gameObjectsRigidBody.isKinematic = true;
        gameObjectsRigidBody.useGravity = false;
        transform.GetComponent<Collider>().isTrigger = true;
    }

    /// <summary>
    /// Drags the item through a spawned SpringJoint anchor connected to its body; while the button
    /// is held, the anchor is placed each frame at distance zpos along the cursor ray.
    /// </summary>
    IEnumerator DragObject(float distance)
    {
        kutyu = true;
        score_t.obj_camera_state = true;
        transform.GetComponent<Collider>().isTrigger = false;
        gameObjectsRigidBody.isKinematic = false;
        gameObjectsRigidBody.useGravity = true;
        if (takara_master.charas[i_number] != 4)
        {
            takara_master.charas[i_number] = 2;
            PlayerPrefs.SetInt("item_f" + my_number, 2);
        }
        drag_obj_i = Instantiate(drag_obj);
        springJoint = drag_obj_i.GetComponent<SpringJoint>();
        springJoint.transform.position = transform.position;
        springJoint.connectedBody = gameObjectsRigidBody;
        springJoint.anchor = Vector3.zero;

        zpos = Camera.main.transform.position.z - transform.position.z;

        if (Physics.Raycast(ray, out hit, 100))
        {
            if (hit.collider.name == "yuka")
            {
            }
        }
        // takara_used stays true for the whole hold, so other items cannot start a drag.
        while (Input.GetMouseButton(0))
        {
            ray = Camera.main.ScreenPointToRay(Input.mousePosition);
            hit = new RaycastHit();
            takara_master.takara_used = true;
            CameraMove.item_c_cam();
            springJoint.transform.position = ray.GetPoint(zpos);
            yield return 0;
        }
        // A drop from above takasa resets offset to (0,0,-3); a lower drop keeps the last offset,
        // which is (0,0,5) after any floor contact.
        if (transform.position.y > takasa)
        {
            offset = new Vector3(0, 0, -3);
        }
        // Contact with col_r or col_l adds an extra sideways and upward push before offset is
        // applied.
        if(col_r.col_touch)
        {
            col_r.hihyouji();
            transform.GetComponent<Rigidbody>().AddForce(2, 3, -1, ForceMode.VelocityChange);
        }else if(col_l.col_touch)
        {
            col_l.hihyouji();
            transform.GetComponent<Rigidbody>().AddForce(-2, 3, -1, ForceMode.VelocityChange);
        }
        takara_master.takara_used = false;
        Destroy(drag_obj_i);
        GetComponent<Rigidbody>().AddForce(offset, ForceMode.VelocityChange);
        // Update then waits for tyakuchi before scheduling end_k.
        release = true;
        score_t.obj_camera_state = false;
        CameraMove.cansel_cam();
        if (score_t.main_tuto == 7)
        {
            score_t.main_tuto = 8;
        }
    }
    /// <summary>
    /// Floor contact on each physics step sets the release offset and marks the item as grounded.
    /// </summary>
    void OnCollisionStay(Collision collisionInfo)
    {
        if (collisionInfo.transform.name == "yuka" || collisionInfo.transform.name == "yuka_col")
        {
            offset = new Vector3(0, 0, 5);
            tyakuchi = true;
        }
    }

    void OnCollisionExit(Collision collisionInfo)
    {
        if (collisionInfo.transform.name == "yuka" || collisionInfo.transform.name == "yuka_col")
        {
            tyakuchi = false;
        }
    }
}
