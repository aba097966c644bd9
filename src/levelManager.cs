/*
 * Declares monster and item state enums beside an empty MonoBehaviour.
 */
using UnityEngine;

public enum monsState{ Enter, Action, Biting, Flying }
public enum itemState{ Enter, Float }

[System.Serializable] public class levelManager : MonoBehaviour {
	public virtual void Main () {
	}
}
