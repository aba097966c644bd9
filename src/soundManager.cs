/*
 * Holds inspector-assigned music and effect clip arrays, and its Main is empty.
 */
using UnityEngine;

[System.Serializable] public class soundManager : MonoBehaviour {
	public AudioClip[] bgMusic;
	public AudioClip[] sEffect;

	public virtual void Main () {
	}
}
