// Plain stand-in for Xft.XWeaponTrail (a weapon trail renderer): Activate and Deactivate keep a flag.
using UnityEngine;

namespace Xft
{
    public class XWeaponTrail : MonoBehaviour
    {
        public bool active;
        public void Activate() { active = true; }
        public void Deactivate() { active = false; }
    }
}
