/*
 * Drives ochi_zukan_mot on a bare model at x 2 through a pose, the return from it, and turning.
 * Setting mot_pose and mot_on sets that pose's bool and turns the model to 180.
 */
using UnityEngine;
using Xunit;

// The collection viewer's model.
public class CollectionTests : Fresh
{
    [Fact]
    public void PoseMovesToTheViewingSpotAndBackAndTurns()
    {
        GameObject model = new GameObject("ch000");
        model.transform.position = new Vector3(2, 0, 0);
        Animator anim = model.AddComponent<Animator>();
        ochi_zukan_mot mot = model.AddComponent<ochi_zukan_mot>();
        Host.Step();

        mot.mot_pose = 3;
        mot.mot_on = true;
        Host.Step();
        Assert.True(anim.GetBool("pose3"));
        Assert.Equal(180, model.transform.eulerAngles.y, 2);
        // Once the pose clip plays, the bool clears, and within a second the model reaches the
        // viewing spot (0, -0.68, -8).
        anim.Play("m_lv_pose3");
        Host.Run(1);
        Assert.False(anim.GetBool("pose3"));
        Assert.True(Vector3.Distance(new Vector3(0, -0.68f, -8), model.transform.position) < 0.01f);

        // mot_off clears mot_on and sets fw, and within 0.6 seconds the model is back at x 2.
        mot.mot_off = true;
        Host.Step();
        Assert.False(mot.mot_on);
        Assert.True(anim.GetBool("fw"));
        Host.Run(0.6f);
        Assert.False(mot.mot_off);
        Assert.True(Vector3.Distance(new Vector3(2, 0, 0), model.transform.position) < 0.01f);

        // rot_r turns the model from 180 to 270 in one second. rot_l then turns it back 45 degrees
        // in half a second.
        mot.rot_r = true;
        Host.Run(1);
        Assert.Equal(270, model.transform.eulerAngles.y, 0);
        mot.rot_r = false;
        mot.rot_l = true;
        Host.Run(0.5f);
        Assert.Equal(225, model.transform.eulerAngles.y, 0);
    }
}
