using UnityEngine;

/// <summary>
/// Takes the player's shots (ApplyDamage) and tells Enemy of each hit and, once, of its death.
/// </summary>
public class EnemyDamageReceiver : MonoBehaviour {
	public float hitPoints = 100;
	private bool isDead;

	void ApplyDamage (float damage) {
		if(isDead){return;}
		hitPoints -= damage;
		SendMessage("Hit", damage);
		if(hitPoints <= 0){
			isDead = true;
			SendMessage("Die", (int)damage);
		}
	}
}
