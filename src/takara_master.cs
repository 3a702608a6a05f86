/*
 * Holds the state of all eight items in charas, loaded at start from the PlayerPrefs keys item_f1
 * to item_f8 through score_total. Every item in state 2 is respawned at its saved item_fv
 * position. Clicking this object opens the item box by spawning the takara_base prefab. It also
 * carries takara_used, which item objects check before starting a drag.
 */
using UnityEngine;

public class takara_master : MonoBehaviour
{
    score_total score_t;
    public GameObject takara_base;
    public CameraMove CameraMove;
    public takara_base takara_base_sc;
    GameObject takara_base_i;
    GameObject[] items = new GameObject[8];
    public GameObject o_item1;
    public GameObject o_item2;
    public GameObject o_item3;
    public GameObject o_item4;
    public GameObject o_item5;
    public GameObject o_item6;
    public GameObject o_item7;
    public GameObject o_item8;
    public GameObject item_i;
    string item_n;
    /// <summary>
    /// The initial values are overwritten in load_t_master; takara_item and takara_item_obj read
    /// and write this array by 0-based item index.
    /// </summary>
    public int[] charas = {0,1,2,3,4,5,6,7};
    Vector3 item_pos;
    Vector3 zero = new Vector3(0, 0, 0);
    int kazu;
    int[] namber = { 0, 1, 2, 3, 4,5,6,7 };
    int i_number;
    public GameObject op_sound;
    GameObject op_sound_i;
    DragRigidbody DragRigidbody;
    public bool takara_used;
    public int rock_ui_item;
    // Use this for initialization
    void Start()
    {
        
        Physics.gravity = new Vector3(0, -9.81f, 0);
        score_t = GameObject.Find("score").GetComponent<score_total>();
        takara_base_sc = takara_base.GetComponent<takara_base>();
        // PlayerPrefs.GetInt returns 0 for a key that was never saved.
        score_t.item_f1 = PlayerPrefs.GetInt("item_f1");
        score_t.item_f2 = PlayerPrefs.GetInt("item_f2");
        score_t.item_f3 = PlayerPrefs.GetInt("item_f3");
        score_t.item_f4 = PlayerPrefs.GetInt("item_f4");
        score_t.item_f5 = PlayerPrefs.GetInt("item_f5");
        score_t.item_f6 = PlayerPrefs.GetInt("item_f6");
        score_t.item_f7 = PlayerPrefs.GetInt("item_f7");
        score_t.item_f8 = PlayerPrefs.GetInt("item_f8");
        items[0] = o_item1;
        items[1] = o_item2;
        items[2] = o_item3;
        items[3] = o_item4;
        items[4] = o_item5;
        items[5] = o_item6;
        items[6] = o_item7;
        items[7] = o_item8;
        load_t_master();
    }

    void load_t_master()
    {
        charas[0] = score_t.item_f1;
        charas[1] = score_t.item_f2;
        charas[2] = score_t.item_f3;
        charas[3] = score_t.item_f4;
        charas[4] = score_t.item_f5;
        charas[5] = score_t.item_f6;
        charas[6] = score_t.item_f7;
        charas[7] = score_t.item_f8;

        foreach (int i_c in namber)
        {
            // Items in state 2 were left in the world, so they are rebuilt; for example, charas[2]
            // == 2 spawns o_item3 at item_fv3.
            if (charas[i_c] == 2)
            {
                i_number = i_c + 1;
                string i_number_s = i_number.ToString();
                item_pos = PlayerPrefsX.GetVector3("item_fv" + i_number_s);
                item_i = Instantiate(items[i_c]);
                item_i.transform.position = item_pos;
            }
        }
    }
    /// <summary>
    /// Keeps the DragRigidbody of the last object tagged ochi_main.
    /// </summary>
    void ochi_kensaku()
    {
            GameObject[] main_target;
            main_target = GameObject.FindGameObjectsWithTag("ochi_main");
            foreach (GameObject item_c_main in main_target)
            {
                DragRigidbody = item_c_main.gameObject.GetComponent<DragRigidbody>();
            }
    }

    // Update is called once per frame
    void Update()
    {
        // A value of 1 starts a one-second timer; switching to 2 stops it from being rescheduled
        // every frame, and kaihou then sets 0.
        if(rock_ui_item == 1)
        {
            rock_ui_item = 2;
            Invoke("kaihou", 1);
        }
    }

    void kaihou()
    {
        rock_ui_item = 0;
    }


    void OnClick()
    {
        // A click counts only at tutorial step 3, which also advances to 4, or when
        // main_takara_rock is 1.
        if(score_t.main_tuto == 3 || score_t.main_takara_rock == 1) { 
            if(score_t.main_tuto == 3)
            {
                score_t.main_tuto = 4;
                score_t.main_tuto_rock = 1;
            }
            takara_used = true;
            ochi_kensaku();
            
            // The box is spawned only while it is not open and the character's mochiage is false.
            if (!score_t.takara_open && !DragRigidbody.mochiage)
            {
                op_sound_i = Instantiate(op_sound);
                takara_base_i = Instantiate(takara_base);
            }
        }
    }
}
