/*
 * Exercises the room built by Room. PlayerPrefs item_fN holds each item's state and item_fvN its
 * position, and Build reads them. The tests cover the chest's opening, zoom and closing, handing
 * items out through slots and taking them back, dragging items and characters, and short taps that
 * give items to the nearer character.
 */
using UnityEngine;
using Xunit;

// The room, its chest and its items.
public class RoomTests : Fresh
{
    readonly Room room;

    public RoomTests() { room = new Room(); }

    [Fact]
    public void SavedItemsComeBackAtTheirSavedPlaces()
    {
        // Item 3, saved as 2, comes back at its saved position, and charas reads 2 for it. Item 1,
        // with nothing saved, reads 1; item 5, saved as 4, reads 4. Neither of those two is in the
        // room.
        PlayerPrefs.SetInt("item_f3", 2);
        PlayerPrefsX.SetVector3("item_fv3", new Vector3(1, 0.3f, 0.5f));
        PlayerPrefs.SetInt("item_f5", 4);
        room.Build();
        Assert.Equal(new[] { 1, 0, 2, 0, 4, 0, 0, 0 }, room.master.charas);
        GameObject item = GameObject.Find("o_item3(Clone)");
        Assert.Equal(new Vector3(1, 0.3f, 0.5f), item.transform.position);
        Assert.Null(GameObject.Find("o_item1(Clone)"));
        Assert.Null(GameObject.Find("o_item5(Clone)"));
    }

    [Fact]
    public void ChestOpensOnlyInTutorialStep3OrWhenUnlocked()
    {
        room.Build();
        // Neither tutorial step 3 nor main_takara_rock is set, so the click opens nothing.
        Host.Send(room.master.gameObject, "OnClick");
        Host.Step();
        Assert.Null(room.Chest);

        room.score.main_tuto = 3;
        Host.Send(room.master.gameObject, "OnClick");
        Host.Step(2);
        Assert.NotNull(room.Chest);
        Assert.Equal(4, room.score.main_tuto);
        Assert.True(room.score.takara_open);
        Host.Send(room.master.gameObject, "OnClick");
        Host.Step();
        Assert.Single(GameObject.FindGameObjectsWithTag("hako"));
    }

    [Fact]
    public void ChestDoesNotOpenWhileTheCharacterIsLifted()
    {
        room.Build();
        room.baba.GetComponent<DragRigidbody>().mochiage = true;
        room.Open();
        Assert.Null(room.Chest);
    }

    [Fact]
    public void ChestShowsSlotsZoomsOutClosesAndGoesOnceTheCameraStops()
    {
        // An item_f2 of 0 shows itemr2 in place of itemb2, while item 1 shows itemb1.
        PlayerPrefs.SetInt("item_f2", 0);
        room.Build();
        room.Open();
        takara_base chest = room.Chest;
        Assert.True(chest.itemr2.activeSelf && !chest.itemb2.activeSelf);
        Assert.True(chest.itemb1.activeSelf && !chest.itemr1.activeSelf);
        // zoom_out 1 moves the camera from z 8 past z 10 within a second.
        Assert.Equal(1, room.cam.zoom_out);
        Host.Run(1);
        Assert.True(room.cam.transform.position.z > 10);

        // rock_b blocks the closing click. Without it, the chest closes with hako_close and
        // zoom_out 2.
        room.score.rock_b = true;
        Host.Send(chest.gameObject, "OnClick");
        Assert.True(room.score.takara_open);
        room.score.rock_b = false;
        Host.Send(chest.gameObject, "OnClick");
        Assert.False(room.score.takara_open);
        Assert.True(chest.GetComponent<Animator>().GetBool("hako_close"));
        Assert.Equal(2, room.cam.zoom_out);
        Host.Step();
        // hihyouji leaves the chest in place while the camera is still zooming. After 1.5 seconds
        // zoom_out is 0 and z_on is false, and the same message removes the chest.
        Host.Send(chest.gameObject, "hihyouji");
        Host.Step();
        Assert.NotNull(room.Chest);
        Host.Run(1.5f);
        Assert.Equal(0, room.cam.zoom_out);
        Assert.False(room.cam.z_on);
        Host.Send(chest.gameObject, "hihyouji");
        Host.Step();
        Assert.Null(room.Chest);
        Assert.False(room.master.takara_used);
    }

    [Fact]
    public void DraggingASlotPutsItsItemOnTheFloorAndATapOnTheUsedSlotReturnsIt()
    {
        room.Build();
        room.Open();
        // With the pointer down at world (1, 0, 0), a drag on slot 1 puts item 1 on the floor at z
        // 0 and closes the chest. A second drag adds no item.
        room.Pointer(new Vector3(1, 0, 0), true);
        Host.Step();
        Host.Send(room.Slot(1), "OnDrag", new Vector2(5, 0));
        GameObject item = GameObject.Find("o_item1(Clone)");
        Assert.Equal(0, item.transform.position.z, 3);
        Assert.Equal(0.218f, item.transform.position.y, 1);
        Assert.False(room.score.takara_open);
        Host.Send(room.Slot(1), "OnDrag", new Vector2(5, 0));
        Assert.Single(GameObject.FindGameObjectsWithTag("item"));

        Host.Step();
        Assert.Equal(2, room.master.charas[0]);
        Assert.Equal(2, PlayerPrefs.GetInt("item_f1"));
        room.Pointer(new Vector3(1, 0, 0), false);
        Host.Run(1.1f);
        // After release and 1.1 seconds, clicking the used slot returns the item: its state goes
        // back to 1 and its instance is gone.
        Host.Send(room.Slot(1), "OnClick");
        Host.Step();
        Assert.Equal(1, room.master.charas[0]);
        Assert.Equal(1, PlayerPrefs.GetInt("item_f1"));
        Assert.Null(GameObject.Find("o_item1(Clone)"));
        Assert.Empty(Host.Errors);
    }

    [Fact]
    public void UsedSlotsAreGreyedAndMarked()
    {
        PlayerPrefs.SetInt("item_f4", 3);
        room.Build();
        room.Open();
        // Item 4 in state 3 greys its slot to 0.5 and adds a used marker; slot 1 stays white.
        Assert.Equal(new Color(0.5f, 0.5f, 0.5f, 1), room.Slot(4).GetComponent<UISprite>().color);
        Assert.NotNull(room.Slot(4).transform.Find("used(Clone)"));
        Assert.Equal(Color.white, room.Slot(1).GetComponent<UISprite>().color);
    }

    // An item lying in the room, as a saved one comes back.
    GameObject Lying(int n, Vector3 at)
    {
        PlayerPrefs.SetInt("item_f" + n, 2);
        PlayerPrefsX.SetVector3("item_fv" + n, at);
        room.Build();
        return GameObject.Find("o_item" + n + "(Clone)");
    }

    [Fact]
    public void DraggedItemFollowsThePointerAndItsRestingPlaceIsSaved()
    {
        GameObject item = Lying(3, new Vector3(0, 0.3f, 0));
        // Set back to 1 after Build, so 0.4 seconds of pressing can be seen to write 2 again and
        // set takara_used.
        PlayerPrefs.SetInt("item_f3", 1);
        room.Pointer(item.transform.position, true);
        Host.Run(0.4f);
        Assert.Equal(2, PlayerPrefs.GetInt("item_f3"));
        Assert.True(room.master.takara_used);
        // The pointer moves to x 1.5 in 30 steps of 0.05. After a second, the spring-jointed item
        // has followed to within 0.2 of it.
        for (int i = 1; i <= 30; i++) { room.Pointer(new Vector3(i * 0.05f, 0.3f, 0), true); Host.Step(); }
        Host.Run(1);
        Assert.InRange(item.transform.position.x, 1.3f, 1.7f);
        // Release ends the drag and destroys the drag object's clone. Within 1.2 seconds the item
        // is kinematic and its resting position is saved.
        room.Pointer(new Vector3(1.5f, 0.3f, 0), false);
        Host.Step();
        Assert.False(room.master.takara_used);
        Assert.Null(GameObject.Find("drag_obj(Clone)"));
        Host.Run(1.2f);
        Vector3 saved = PlayerPrefsX.GetVector3("item_fv3");
        Assert.Equal(item.transform.position, saved);
        Assert.InRange(saved.x, 1.3f, 1.7f);
        Assert.True(item.GetComponent<Rigidbody>().isKinematic);
        Assert.Empty(Host.Errors);
    }

    [Fact]
    public void PressedCharacterIsCarriedWithThePointerAndStaysWhereItIsLetGo()
    {
        room.Build();
        room.Pointer(room.jiji.transform.position, true);
        Host.Step();
        // Twenty steps of 0.1 carry jiji from x -3 to -1 with y at 0. After release jiji stays
        // there and mochiage clears.
        for (int i = 1; i <= 20; i++) { room.Pointer(new Vector3(-3 + i * 0.1f, 0, 0), true); Host.Step(); }
        Vector3 carried = room.jiji.transform.position;
        Assert.Equal(-1, carried.x, 1);
        Assert.Equal(0, carried.y, 1);
        Assert.InRange(carried.z, -0.1f, 0.5f);
        room.Pointer(new Vector3(-1, 0, 0), false);
        Host.Run(1);
        Assert.False(room.jiji.GetComponent<DragRigidbody>().mochiage);
        Assert.Equal(carried, room.jiji.transform.position);
    }

    /// <summary>
    /// Holding for three frames keeps the press short enough to count as a tap.
    /// </summary>
    void Tap(GameObject item)
    {
        room.Pointer(item.transform.position, true);
        Host.Step(3);
        room.Pointer(item.transform.position, false);
        Host.Step();
    }

    [Fact]
    public void ShortTapsHandItemsToTheNearerCharacterWhoPutsBackTheOneInUse()
    {
        PlayerPrefs.SetInt("item_f4", 2);
        PlayerPrefsX.SetVector3("item_fv4", new Vector3(-1.5f, 0.3f, -2));
        PlayerPrefs.SetInt("item_f6", 2);
        PlayerPrefsX.SetVector3("item_fv6", new Vector3(2.5f, 0.3f, 0));
        GameObject item2 = Lying(2, new Vector3(-2, 0.3f, 0));
        DragRigidbody jiji = room.jiji.GetComponent<DragRigidbody>(), baba = room.baba.GetComponent<DragRigidbody>();
        Animator jiji_anim = room.jiji.GetComponent<Animator>();
        // Item 2 at x -2 is 1 unit from jiji at -3 and 5 from baba at 3, so jiji takes it:
        // item_mot 2, jiji_baba 0, item_lock 1 and item_mode_j 1.
        Tap(item2);
        Assert.Equal(2, jiji.item_mot);
        Assert.Equal(0, room.score.jiji_baba);
        Assert.Equal(1, room.score.item_lock);
        Assert.Equal(1, room.score.item_mode_j);
        Assert.Equal(0, room.score.item_mode_b);
        Assert.Equal(0, baba.item_mot);
        Host.Step(2);
        // Two frames later jiji walks. Within half a second jiji stops at item_pos.x, item_mode_j
        // is 2, the item2 bool is set and charas[1] is 4.
        Assert.True(jiji.foot_walk_f);
        Host.Run(0.5f);
        Assert.False(jiji.foot_walk_f);
        Assert.Equal(2, room.score.item_mode_j);
        Assert.Equal(jiji.item_pos.x, room.jiji.transform.position.x, 3);
        Assert.True(jiji_anim.GetBool("item2"));
        Assert.Equal(4, room.master.charas[1]);

        // The use ends the hand-over: a second item goes to the other character.
        Host.Run(1.5f);
        // Item 6 at x 2.5 is half a unit from baba, so baba takes it and jiji_baba becomes 1. Baba
        // then moves toward +z.
        Tap(GameObject.Find("o_item6(Clone)"));
        Assert.Equal(6, baba.item_mot);
        Assert.Equal(1, room.score.jiji_baba);
        Host.Run(1);
        Assert.Equal(2, room.score.item_mode_b);
        Assert.True(room.baba.GetComponent<Animator>().GetBool("item6"));
        Assert.True(room.baba.GetComponent<Rigidbody>().velocity.z > 0);

        // A new item for a character in use puts the old one back on the floor.
        Host.Run(1.5f);
        // Item 4 at x -1.5 goes to jiji, who is already using item 2. Item 2 goes back to the
        // floor (charas[1] is 2), and within 3 seconds jiji uses item 4 at its x.
        Tap(GameObject.Find("o_item4(Clone)"));
        Assert.Equal(4, jiji.item_mot);
        Assert.False(jiji_anim.GetBool("item2"));
        Assert.Equal(2, room.master.charas[1]);
        Host.Run(3);
        Assert.Equal(2, room.score.item_mode_j);
        Assert.True(jiji_anim.GetBool("item4"));
        Assert.Equal(-1.5f, room.jiji.transform.position.x, 3);
        // The floor's friction, which the physics stand-in lacks, ends item 4's push.
        room.jiji.GetComponent<Rigidbody>().velocity = Vector3.zero;
        Tap(item2);
        Assert.Equal(2, jiji.item_mot);
        Host.Run(3.5f);
        Assert.True(jiji_anim.GetBool("item2"));
        Assert.False(jiji_anim.GetBool("item4"));

        // Returning the item in use leaves the character standing and the item in the chest.
        room.Open();
        // Slot 2 holds the item jiji is using. Returning it sets item_mode_j and item_mot to 0,
        // saves state 1, and removes both the instance and the used marker.
        Host.Send(room.Slot(2), "OnClick");
        Host.Step();
        Assert.Equal(0, room.score.item_mode_j);
        Assert.Equal(0, jiji.item_mot);
        Assert.False(jiji_anim.GetBool("item2"));
        Assert.Equal(1, room.master.charas[1]);
        Assert.Equal(1, PlayerPrefs.GetInt("item_f2"));
        Assert.Null(GameObject.Find("o_item2(Clone)"));
        Assert.Null(room.Slot(2).transform.Find("used(Clone)"));
        Assert.Empty(Host.Errors);
    }
}
