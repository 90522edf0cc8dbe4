using UnityEngine;

// Marks a hard-to-reach area of a level; Scoring counts them for the "found/all" panel.
[System.Serializable]
public class HardArea : MonoBehaviour
{
	public void OnDrawGizmos()
	{
		Gizmos.DrawIcon(transform.position, "HardArea.png");
	}
}
