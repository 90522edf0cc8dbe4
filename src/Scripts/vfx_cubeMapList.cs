/*
 * Holds a cubemap array assigned in the inspector.
 */
using UnityEngine;

[System.Serializable]
public class cubeMapList : MonoBehaviour
{
	public Cubemap[] cubeMaps;

	public void   Main (){}
}
