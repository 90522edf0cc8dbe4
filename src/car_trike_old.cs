/*
 * Declares an empty MonoBehaviour whose only method, Main, does nothing.
 */
using System;
using UnityEngine;
using Boo.Lang.Runtime;

[Serializable]
public class CarTrike_old : MonoBehaviour
{
	public void Main()
	{
	}
}
