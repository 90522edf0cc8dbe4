using System;
using Boo.Lang;
using UnityEngine;

[System.Serializable]
public class menu_Notifications : MonoBehaviour
{
	public menu_Notifications()
	{
	}
}
