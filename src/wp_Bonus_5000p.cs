/*
 * Shows the 5000-point bonus icon at this position in the editor.
 */
using System;
using UnityEngine;
using Boo.Lang.Runtime;

[Serializable]
public class wp_Bonus_5000p : MonoBehaviour
{



    public void OnDrawGizmos()
    {
        Gizmos.DrawIcon(transform.position, "Bonus5000p.png");
    }
}
