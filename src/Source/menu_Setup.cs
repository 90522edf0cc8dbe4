/*
 * Component with an empty Main method and no other behaviour.
 */
using UnityEngine;

[System.Serializable]
public class menu_Setup : MonoBehaviour
{
	public void Main()
	{
	}
}
