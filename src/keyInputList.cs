/*
 * Exposes an array of key codes, set in the Inspector, for other scripts to read.
 */
using UnityEngine;
using System;

[System.Serializable]
public class keyInputList : MonoBehaviour{
    public KeyCode[] inputs;
}
