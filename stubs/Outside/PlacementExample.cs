// Plain stand-in for the offer-wall ad placement script: records which placement was shown.
using System.Collections.Generic;
using UnityEngine;

public class PlacementExample : MonoBehaviour
{
    public readonly List<string> shown = new List<string>();
    public void oshow_offer() { shown.Add("offer"); }
    public void oshow_direct() { shown.Add("direct"); }
}
