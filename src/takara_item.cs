/*
 * Drives one slot of the eight-item menu. The slot finds its index from its object name. It greys
 * itself and adds a marker when takara_master.charas reports the item as state 2, 3 or 4, and it
 * shows a lock overlay while score_total.item_lock is 1. Dragging a slot whose item is in state 1
 * spawns the matching world prefab under the cursor, and takara_item_obj then handles that prefab.
 * Clicking a slot in state 2 or 4 runs return_syori, which finds the spawned clone by name, undoes
 * the current character's hold, destroys the clone and stores state 1.
 */
using UnityEngine;

public class takara_item : MonoBehaviour
{
    public CameraMove CameraMove;
    /// <summary>
    /// Filled in Start from o_item1 to o_item8, so index i holds the prefab for the slot named
    /// item(i+1).
    /// </summary>
    GameObject[] items = new GameObject[8];
    int[] namber = { 0, 1, 2, 3, 4, 5, 6, 7 };
    public GameObject o_item1;
    public GameObject o_item2;
    public GameObject o_item3;
    public GameObject o_item4;
    public GameObject o_item5;
    public GameObject o_item6;
    public GameObject o_item7;
    public GameObject o_item8;
    public GameObject item_i;
    public GameObject item_i2;

    public GameObject used;
    public GameObject used_i;
    UISprite _sprite;
    int i_number_k;
    /// <summary>
    /// Added to the floor hit point in umi, so the spawned item appears 0.218 above the floor.
    /// </summary>
    public Vector3 offset = new Vector3(0, 0.218f, 0);
    int self_number;
    Vector3 offset_used = new Vector3(0, 0.01f, 0);
    /// <summary>
    /// Set by the first umi call and not cleared in this class, so a slot spawns its prefab at most
    /// once per instance.
    /// </summary>
    bool umidashi;
    GameObject oya;
    takara_base takara_base;
    score_total score_t;
    Vector3 clickPosition;
    Vector3 screenToWorldPointPosition;
    Ray ray;
    RaycastHit hit;
    takara_master takara_master;
    int i_number;
    hukidashi_m hukidashi_m;
    DragRigidbody DragRigidbody;

    public GameObject modiri_s;
    GameObject modiri_s_i;
    public GameObject dara_s;
    GameObject dara_s_i;
    /// <summary>
    /// Set for one second after a click-back and cleared by ones_f; while it is set, further clicks
    /// and drags on this slot are ignored.
    /// </summary>
    bool ones;
    /// <summary>
    /// Marks that a return greyed the sprite; Update restores full colour once, when either
    /// item_mode is 0.
    /// </summary>
    bool col_modori;
    public GameObject u_lock;
    /// <summary>
    /// Tracks whether u_lock is shown, so Update toggles the overlay only when item_lock changes.
    /// </summary>
    bool ur;
    takara_item_obj takara_item_obj;
    // Use this for initialization
    void Start()
    {
        score_t = GameObject.Find("score").GetComponent<score_total>();
        items[0] = o_item1;
        items[1] = o_item2;
        items[2] = o_item3;
        items[3] = o_item4;
        items[4] = o_item5;
        items[5] = o_item6;
        items[6] = o_item7;
        items[7] = o_item8;
        takara_master = GameObject.Find("takara").GetComponent<takara_master>();
        _sprite = GetComponent<UISprite>();
        CameraMove = GameObject.Find("camera_maneger").GetComponent<CameraMove>();
        hukidashi_m = GameObject.Find("hukidashi_m").GetComponent<hukidashi_m>();
        // used_keisan reads both items and takara_master, so both must be set before it runs.
        used_keisan();
        // The grandparent holds takara_base, which is used to close the menu after a spawn or a
        // tutorial return.
        oya = transform.parent.gameObject.transform.parent.gameObject;
        takara_base = oya.GetComponent<takara_base>();
        ochi();
        // While either item_mode is 0, the state set by used_keisan stands. When both are non-zero
        // and the current character holds some other item, the marker is removed and the sprite is
        // greyed, even for an item in state 1.
        if (score_t.item_mode_j == 0 || score_t.item_mode_b == 0) return;
        if(DragRigidbody.item_mot!=i_number)
        {
            col_modori = true;
            used_syori2();

        }
    }

    /// <summary>
    /// Matches the names item1 to item8 to a 0-based index. For example, item3 gives self_number 2,
    /// i_number 3 and items[2] as the spawn prefab.
    /// </summary>
    private void used_keisan()
    {
        foreach (int i_c in namber)
        {
            i_number_k = i_c + 1;
            if (transform.name == "item"+i_number_k)
            {
                item_i = items[i_c];
                self_number = i_c;
                i_number = i_c + 1;
                if (takara_master.charas[i_c] == 2 || takara_master.charas[i_c] == 3 || takara_master.charas[i_c] == 4)
                {
                    used_syori();
                }
            }
           
        }
    }

    /// <summary>
    /// The marker is kept in used_i so that a later return or used_syori2 can destroy it.
    /// </summary>
    void used_syori()
    {
        _sprite.color = new Color(0.5f, 0.5f, 0.5f, 1);
        used_i = Instantiate(used);
        used_i.transform.parent = transform;
        used_i.transform.position = transform.position +offset_used;
    }

    /// <summary>
    /// Greys the sprite and removes the marker if one exists.
    /// </summary>
    void used_syori2()
    {
        _sprite.color = new Color(0.5f, 0.5f, 0.5f, 1);
        if (used_i == null) return;
        Destroy(used_i);
    }

    /// <summary>
    /// Restores full colour and leaves the marker as it is.
    /// </summary>
    void used_syori3()
    {
        _sprite.color = new Color(1, 1, 1, 1);
    }

    /// <summary>
    /// Returns the item to the menu. The _pos object is parented under the clone first, so
    /// Destroy(item_i2) removes both. The first condition covers every i_number from 1 to 8, so the
    /// else branch runs only for a slot whose name matched none.
    /// </summary>
    void return_syori()
    {
        col_modori = true;
        Destroy(used_i);
        // Tutorial steps 11 and 13 both jump to 14 and close the menu.
        if(score_t.main_tuto==13||score_t.main_tuto==11) {
            score_t.main_tuto = 14;
            takara_base.shimeru();
            takara_base.zoom_out_end();
        }
        if (i_number == 1 | i_number == 5 | i_number == 8 | i_number == 6 | i_number == 7|| i_number == 2|| i_number == 3|| i_number == 4)
        {
            item_i2 = GameObject.Find("o_item" + i_number + "(Clone)");
            GameObject item_obj_pos = GameObject.Find("o_item" + i_number + "(Clone)_pos");
            item_obj_pos.transform.parent = item_i2.transform;
        }
        else
        {
            item_i2 = GameObject.Find("o_item" + i_number + "(Clone)");
        }
        // Refreshes DragRigidbody to the current character before its hold is changed.
        ochi();
        // For state 2 only the world clone is removed.
        if (takara_master.charas[self_number] == 2)
        {
            takara_master.charas[self_number] = 1;
            Destroy(item_i2);
        }else if(takara_master.charas[self_number] == 4)
        {
            // For state 4, item 8 is handed back by moving the camera to whichever character has a
            // non-zero item_mode and calling item_mot_flo. Other items go through release_syori,
            // and the speech bubble is either cleared now or has cansel_totyuu held for one second
            // by huki_hukatu.
            print("i_number+"+i_number);
            if (i_number == 8)
            {
                CameraMove.item_cansel = true;
                CameraMove.moto = false;
                if (score_t.item_mode_j != 0)
                {
                    CameraMove.chara_cam("jiji_main");
                }
                else if (score_t.item_mode_b != 0)
                {
                    CameraMove.chara_cam("ochi_main");
                }
                DragRigidbody.item_mot_flo();
                Destroy(item_i2);
            }
            else
            {
                if (i_number == 7) DragRigidbody.c_mochi = 0;
                if (hukidashi_m.hukidashi_f)
                {
                    DragRigidbody.de_fuk();
                }
                else
                {
                    hukidashi_m.cansel_totyuu = true;
                    Invoke("huki_hukatu", 1);
                }
                takara_master.charas[self_number] = 1;
                Destroy(item_i2);
                DragRigidbody.release_syori();
            }
        }

        
        // Every path ends in state 1, which is saved under item_f plus the slot number;
        // takara_master respawns only state 2 items on load.
        takara_master.charas[self_number] = 1;
        PlayerPrefs.SetInt("item_f" + i_number, 1);

    }

    /// <summary>
    /// Invoked one second after a return made while no bubble was showing.
    /// </summary>
    void huki_hukatu()
    {
        hukidashi_m.cansel_totyuu = false;
    }
    // Update is called once per frame
    void Update()
    {
        // Undoes the grey left by a return once either character's item_mode is back to 0.
        if (score_t.item_mode_j == 0 || score_t.item_mode_b == 0)
        {
            if (col_modori)
            {
                col_modori = false;
                used_syori3();
            }
        }

        // The overlay follows item_lock only for a matched slot whose item is in state 1.
        if (score_t.item_lock == 1 && !ur && takara_master.charas[self_number] == 1 && transform.name=="item"+i_number)
        {
            ur = true;
            u_lock.SetActive(true);
        }
        if (score_t.item_lock == 0 && ur && takara_master.charas[self_number] == 1 && transform.name == "item" + i_number)
        {
            ur = false;
            u_lock.SetActive(false);
        }
    }

    void OnClick()
    {
       
        // Only items out of the menu, in state 2 or 4, can be clicked back.
        if(takara_master.charas[self_number] == 2 || takara_master.charas[self_number] == 4)
        {
            // With either character at item_mode 0, any such item may return. Otherwise only the
            // item the current character holds can return, that is, when item_mot equals i_number.
            if (score_t.item_mode_j == 0 || score_t.item_mode_b == 0)
            {
                if(!ones)
                {
                    ones = true;
                    Invoke("ones_f", 1);
                    modiri_s_i = Instantiate(modiri_s);
                    return_syori();
                }
               
            }
            else
            {
                ochi();
                if (DragRigidbody.item_mot == i_number)
                {
                    if(!ones)
                    {
                        ones = true;
                        Invoke("ones_f", 1);
                        modiri_s_i = Instantiate(modiri_s);
                        return_syori();
                    }
                   
                }
            }
        }

        
    }

    void ones_f()
    {
        ones = false;
    }

    /// <summary>
    /// Chooses the character by jiji_baba: 0 uses the tag jiji_main and 1 uses ochi_main. If
    /// several objects carry the tag, the last one found wins. If none is found or jiji_baba has
    /// another value, the previous reference stays.
    /// </summary>
    void ochi()
    {
        //自機探し///
        if (score_t.jiji_baba == 0)
        {
            GameObject[] main_target;
            main_target = GameObject.FindGameObjectsWithTag("jiji_main");
            foreach (GameObject item_c_main in main_target)
            {
                DragRigidbody = item_c_main.transform.gameObject.GetComponent<DragRigidbody>();
            }

        }
        else if (score_t.jiji_baba == 1)
        {
            GameObject[] main_target;
            main_target = GameObject.FindGameObjectsWithTag("ochi_main");
            foreach (GameObject item_c_main in main_target)
            {
                DragRigidbody = item_c_main.transform.gameObject.GetComponent<DragRigidbody>();
            }
        }
    }

    /// <summary>
    /// A drag spawns an item only for a state 1 item in a matched slot, while item_lock is 0 and no
    /// debounce is running.
    /// </summary>
    void OnDrag(Vector2 delta)
    {
        if (takara_master.charas[self_number] == 1 && transform.name == "item" + i_number)
        {
            if (score_t.item_lock == 0)
            {
                if (!ones)
                {
                    umi();
                }
            }
        }
    }
    /// <summary>
    /// The spawn point defaults to ScreenToWorldPoint of the cursor. If a ray of length 100 hits
    /// yuka or yuka_col, the hit point with z set to 0, plus offset, is used instead; for example,
    /// a hit at (1.5, 0, 2) gives (1.5, 0.218, 0).
    /// </summary>
    void umi()
    {
        if (!umidashi)
        {
            umidashi = true;
            dara_s_i = Instantiate(dara_s);
            CancelInvoke("return_syori");
            //クリックされた2D座標を3Dのワールド座標に変換
            ray = Camera.main.ScreenPointToRay(Input.mousePosition);
            hit = new RaycastHit();
            clickPosition = Input.mousePosition;
            clickPosition.z = Camera.main.transform.position.z;
            screenToWorldPointPosition = Camera.main.ScreenToWorldPoint(clickPosition);
            if (Physics.Raycast(ray, out hit, 100))
            {
                if (hit.collider.name == "yuka" || hit.collider.name == "yuka_col")
                {
                    clickPosition = hit.point;
                    clickPosition.z = 0;
                    screenToWorldPointPosition = clickPosition + offset;
                }

            }
            // item_i now holds the instance. Because the item's state is still 1, the instance
            // starts its own drag in takara_item_obj.Start.
            item_i = Instantiate(item_i);
            item_i.transform.position = screenToWorldPointPosition;
            takara_base.shimeru();
            takara_base.zoom_out_end();
        }
        // Tutorial step 5 advances to 6 on any drag that reaches umi, even after the spawn has
        // already happened.
        if (score_t.main_tuto == 5)
        {
            score_t.main_tuto = 6;
        }
    }
}
