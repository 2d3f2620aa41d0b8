using UnityEngine;

/// <summary>
/// Fires one enemy shot: a tracer flies from the muzzle, and a hit deals the damage to the player.
/// </summary>
public class EnemyFire : MonoBehaviour
{
	public virtual void Fire(bool isHit, int type, float damage, float force, GameObject tracer, Vector3 direction, Vector3 position)
	{
		GameObject bullet = (GameObject)Instantiate(tracer);
		bullet.transform.position = position;
		bullet.transform.LookAt(position + direction);
		if (isHit)
		{
			// The player's own scripts take the damage.
			GameObject.FindGameObjectWithTag("Player").SendMessage("ApplyDamage", damage, SendMessageOptions.DontRequireReceiver);
		}
	}
}
