/*
 * Declares serializable data records for the player character, shots, monsters, pickup items and
 * effects; each holds a scene object, its sprite, and the movement and animation values that game
 * code reads. The monster, item and effect records take a type number in their constructor and
 * fill their stats from a fixed table, leaving every stat at zero for a type number the table does
 * not list.
 */
using UnityEngine; 

//CHARACTER TYPE | MAIN CHARACTER
[System.Serializable]
public class characterClass {
	public GameObject theObject; //reference gameobject
	public GameObject theRotor;
	public UISprite theSprite;
	public chrState theState;
	public chrMode theMode;
	
	public float hp = 100;
	public float energy = 0;
	public int gunLeft = 0;
	public int shieldLeft = 0;
	public int speed = 10;
	public int style = 0;
	
	/// <summary>
	/// sizeScale, sizeW and sizeH start at zero here and are not set by this class.
	/// </summary>
	public float sizeScale = 0;
	public int sizeW = 0;
	public int sizeH = 0;
	
	public int stun = 0;
	public bool isPush = false;

}

//FIRE TYPE | OUT CANNON
[System.Serializable]
public class fireClass {
	public GameObject theObject; //reference gameobject
	public UISprite theSprite;
	public int speed = 18;
	public float sizeScale = 0;
	public int sizeW = 0;
	public int sizeH = 0;
	
	/// <summary>
	/// Both timers start at zero; this class only stores them.
	/// </summary>
	public float movTimer;
	public float aniTimer;
}

//MONSTERS | NO COLLIDE. JUST PICKUP | BST 1 ONLY
[System.Serializable]
public class monsterClass {
	public GameObject theObject;
	public UISprite theSprite;
	public monsState theState;
	public int type;
	public int speed;
	public int style; //0=fight,1=call,2=airplane,3=bomb,4=fairy,5=knife,6=shield,7=foot
	public float damage;
	public int amount;
	public int point;

	public float movTimer;
	public float aniTimer;

	/// <summary>
	/// Types 1 to 4 each set speed, damage, amount and point, and style stays 0 in all four; any
	/// other number leaves them at zero, so monsterClass(5) has speed 0 and point 0.
	/// </summary>
	public monsterClass	(int thisType) {
		type = thisType;
	
		//monster_1
		if(type == 1) {
			speed = 10;
			style = 0;
			damage = 5;
			amount = 1;
			point = 20;
		}
		//monster_2
		else if(type == 2) {
			speed = 7;
			style = 0;
			damage = 10;
			amount = 2;
			point = 20;
		}
		//monster_3
		else if(type == 3) {
			speed = 15;
			style = 0;
			damage = 10;
			amount = 3;
			point = 30;
		}
		//monster_4
		else if(type == 4) {
			speed = 12;
			style = 0;
			damage = 10;
			amount = 4;
			point = 50;
		}
	}
}

//PICKUP ITEM TYPE | JUST PICKUP ITEM
[System.Serializable]
public class itemClass {
	public GameObject theObject;
	public UISprite theSprite;
	public itemState theState;
	public int type;
	public int speed;
	public int style;
	public int recover;
	public int point;
	public int power;
		
	public float movTimer;
	public float aniTimer;
	
	/// <summary>
	/// Types 1, 2 and 3 get identical values, 6 grants no power, and 7 and 8 grant no recover; any
	/// number outside 1 to 8 leaves speed, recover, point and power at 0.
	/// </summary>
	public itemClass	(int thisType) {
		type = thisType;

		//Energy_1 | Energy Pack
		if(type == 1) {
			speed = 5;
			style = 0;
			recover = 5;
			point = 10;
			power = 5;
		}
		//Energy_2 | Gun Pack
		else if(type == 2) {
			speed = 5;
			style = 0;
			recover = 5;
			point = 10;
			power = 5;
		}
		//Energy_3 | Sheild Pack
		else if(type == 3) {
			speed = 5;
			style = 0;
			recover = 5;
			point = 10;
			power = 5;
		}
		//Energy_4 | Energy Battery
		else if(type == 4) {
			speed = 8;
			style = 0;
			recover = 5;
			point = 10;
			power = 5;
		}		
		//Super_Star | Star
		else if(type == 5) {
			speed = 12;
			style = 0;
			recover = 10;
			point = 15;
			power = 5;
		}
		//Meat
		else if(type == 6) {
			speed = 15;
			style = 0;
			recover = 20;
			point = 30;
			power = 0;
		}		
		//POWER_UP_1
		else if(type == 7) {
			speed = 15;
			style = 0;
			recover = 0;
			point = 10;
			power = 10;
		}
		//POWER_UP_2
		else if(type == 8) {
			speed = 15;
			style = 0;
			recover = 0;
			point = 10;
			power = 10;
		}
	}
}

//EFFECT TYPE | SMALL EFFECT
[System.Serializable]
public class effectClass {
	public GameObject theObject;
	public UISprite theSprite;
	/// <summary>
	/// Effects reuse the item state type rather than one of their own.
	/// </summary>
	public itemState theState;
	public int type;
	public int speed;
	public int style;
		
	public float movTimer;
	public float aniTimer;
	
	/// <summary>
	/// Neither recognised type sets any field, so every effect keeps only its type and zero speed
	/// and style.
	/// </summary>
	public effectClass (int thisType) {
		type = thisType;

		//EXPLODE_MONSTER
		if(type == 1) {
			
		}
		//EXPLODE_COIN_1
		else if(type == 2) {
	
		}
	}
}
