/*
 * Empty MonoBehaviour with an empty Main and no fields.
 */
using UnityEngine;

[System.Serializable]
public class templateCode : MonoBehaviour {

	public virtual void Main () {

	}
}
