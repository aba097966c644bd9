/*
 * Empty MonoBehaviour whose only member, Main, does nothing.
 */
using UnityEngine;

[System.Serializable] public class menuManager : MonoBehaviour {
	public virtual void Main () {
	}
}
