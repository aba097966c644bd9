/*
 * Declares character state and mode enums beside an empty MonoBehaviour.
 */
using UnityEngine;

public enum chrState{ Idle,FloatLeft,FloatRight,GetBite,GetStun,GetHurt,Die }
public enum chrMode{ Normal, Shoot, Shield, Injured }
[System.Serializable] public class characterManager : MonoBehaviour {

	public virtual void Main () {

	}
}
