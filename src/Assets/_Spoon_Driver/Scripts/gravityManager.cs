/*
 * Declares an empty serializable MonoBehaviour with no fields or methods.
 */
using System;
using UnityEngine;
using Boo;

[Serializable]
public class gravityManager : MonoBehaviour { 
}
