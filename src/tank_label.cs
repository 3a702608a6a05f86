/*
 * Shows score_total.bou_damege in this object's UILabel, rewriting the text only on frames where
 * the value differs from the one last shown.
 */
using UnityEngine;

public class tank_label : MonoBehaviour
{
    UILabel label;
    score_total score_t;
    int old_damege;

    // Use this for initialization
    void Start()
    {
        label = transform.GetComponent<UILabel>();
        score_t = GameObject.Find("score").GetComponent<score_total>();
        old_damege = score_t.bou_damege;
        label.text = "" + score_t.bou_damege.ToString();
    }

    // Update is called once per frame
    void Update()
    {
        if(old_damege != score_t.bou_damege)
        {
            label.text = "" + score_t.bou_damege.ToString();
            old_damege = score_t.bou_damege;
        }
        
    }
}
