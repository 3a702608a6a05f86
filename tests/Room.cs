/*
 * Makes a score_total on creation; Build then wires the room by hand and steps one frame so
 * start-up code runs. The eight items are built before the chest slots and the master, because
 * SetItems reads the filled items array. Chest and Slot find the chest by its clone name. Open
 * unlocks the chest and clicks the master. Pointer maps a world point to the screen through the
 * main camera.
 */
using UnityEngine;

// The room scene as the inspector would wire it: camera, floor, walls, the two characters, the
// chest and the eight items.
public class Room
{
    public score_total score;
    public takara_master master;
    public CameraMove cam;
    public GameObject jiji, baba;
    public readonly GameObject[] items = new GameObject[8];

    public Room()
    {
        score = new GameObject("score").AddComponent<score_total>();
        Host.Step();
    }

    public void Build()
    {
        GameObject rig = new GameObject("camera_maneger");
        rig.transform.position = new Vector3(0, 0.3f, 8);
        // Turned 180 degrees, the rig at z 8 looks along -z toward the characters near the origin.
        rig.transform.rotation = Quaternion.Euler(0, 180, 0);
        cam = rig.AddComponent<CameraMove>();
        GameObject c = new GameObject("Main Camera");
        c.tag = "MainCamera";
        c.AddComponent<Camera>();
        c.transform.SetParent(rig.transform, false);
        new GameObject("hukidashi_m").AddComponent<hukidashi_m>();
        // The floor is 1 unit thick and centred at y -0.5, which puts its top at y 0. The walls
        // stand at x ±6.
        Solid("yuka", new Vector3(0, -0.5f, 0), new Vector3(20, 1, 20));
        Solid("col_r", new Vector3(6, 0, 0), new Vector3(1, 4, 20)).AddComponent<col_r>();
        Solid("col_l", new Vector3(-6, 0, 0), new Vector3(1, 4, 20)).AddComponent<col_l>();
        jiji = Character("jiji", "jiji_main", -3);
        baba = Character("baba", "ochi_main", 3);

        // All eight items share one kinematic drag_obj with a spring joint (spring 400, damper
        // 40).
        GameObject drag = Host.Prefab("drag_obj");
        drag.AddComponent<Rigidbody>().isKinematic = true;
        SpringJoint joint = drag.AddComponent<SpringJoint>();
        joint.spring = 400;
        joint.damper = 40;
        for (int i = 0; i < 8; i++)
        {
            GameObject item = Host.Prefab("o_item" + (i + 1));
            item.tag = "item";
            item.AddComponent<Rigidbody>();
            item.AddComponent<SphereCollider>().radius = 0.3f;
            // Named after the cloned item, for example o_item1(Clone)_pos.
            GameObject pos = new GameObject(item.name + "(Clone)_pos");
            pos.transform.SetParent(item.transform);
            takara_item_obj obj = item.AddComponent<takara_item_obj>();
            obj.drag_obj = drag;
            BattleStage.Fill(obj);
            items[i] = item;
        }

        // The chest's hierarchy forms the path hako(Clone)/hako2/base/slots/itemN that Slot looks
        // up.
        GameObject hako = Host.Prefab("hako");
        hako.tag = "hako";
        GameObject hako2 = new GameObject("hako2");
        hako2.transform.SetParent(hako.transform);
        GameObject chest = new GameObject("base");
        chest.transform.SetParent(hako2.transform);
        chest.AddComponent<Animator>();
        BattleStage.Fill(chest.AddComponent<takara_base>());
        GameObject slots = new GameObject("slots");
        slots.transform.SetParent(chest.transform);
        for (int i = 1; i <= 8; i++)
        {
            GameObject slot = new GameObject("item" + i);
            slot.transform.SetParent(slots.transform);
            slot.AddComponent<UISprite>();
            SetItems(slot.AddComponent<takara_item>());
        }

        GameObject takara = new GameObject("takara");
        master = takara.AddComponent<takara_master>();
        // The master gets the hako prefab. Chest detects when its clone appears.
        master.takara_base = hako;
        SetItems(master);
        Host.Step();
    }

    void SetItems(Component c)
    {
        // Sets o_item1 to o_item8 by field name, so the same method serves each slot's takara_item
        // and the takara_master.
        for (int i = 0; i < 8; i++) c.GetType().GetField("o_item" + (i + 1)).SetValue(c, items[i]);
        BattleStage.Fill(c, "item_i", "item_i2", "used_i", "takara_base_sc");
    }

    static GameObject Solid(string name, Vector3 at, Vector3 size)
    {
        GameObject g = new GameObject(name);
        g.transform.position = at;
        g.AddComponent<BoxCollider>().size = size;
        return g;
    }

    static GameObject Character(string name, string tag, float x)
    {
        GameObject g = new GameObject(name);
        g.tag = tag;
        g.transform.position = new Vector3(x, 0, 0);
        g.AddComponent<Animator>();
        g.AddComponent<CapsuleCollider>();
        g.AddComponent<Rigidbody>();
        g.AddComponent<DragRigidbody>();
        return g;
    }

    /// <summary>
    /// Returns null until the chest clone exists, as before Open or after the chest is removed.
    /// </summary>
    public takara_base Chest { get { GameObject h = GameObject.Find("hako(Clone)"); return h == null ? null : h.GetComponentInChildren<takara_base>(); } }
    public GameObject Slot(int n) { return GameObject.Find("hako(Clone)/hako2/base/slots/item" + n); }

    public void Open()
    {
        // main_takara_rock set to 1 unlocks the chest; the two frames let it appear.
        score.main_takara_rock = 1;
        Host.Send(master.gameObject, "OnClick");
        Host.Step(2);
    }

    // The pointer on the screen point where the world position p shows.
    public void Pointer(Vector3 p, bool down)
    {
        // Uses Camera.main, which is the child camera that Build tags MainCamera.
        Vector3 s = Camera.main.WorldToScreenPoint(p);
        Host.Pointer(s.x, s.y, down);
    }
}
