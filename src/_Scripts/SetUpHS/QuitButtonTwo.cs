/*
 * Quits the application when the object is clicked.
 */
using UnityEngine;

[System.Serializable]
public class QuitButtonTwo : MonoBehaviour {
	
	public void OnMouseDown() 
	{
		Application.Quit();
	}
}
