/*
 * Shows an editor icon at this object's position in the Scene view.
 */
using System;
using UnityEngine;
using Boo.Lang.Runtime;

[Serializable]
public class wp_1to41 : MonoBehaviour
{


    public void OnDrawGizmos()
    {
        Gizmos.DrawIcon(transform.position, "add.png");
    }
}
