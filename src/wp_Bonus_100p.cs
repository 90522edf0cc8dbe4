/*
 * Shows the 100-point bonus icon at this position in the editor.
 */
using System;
using UnityEngine;
using Boo.Lang.Runtime;

[Serializable]
public class wp_Bonus_100p : MonoBehaviour
{



    public void OnDrawGizmos()
    {
        Gizmos.DrawIcon(transform.position, "Bonus100p.png");
    }
}
