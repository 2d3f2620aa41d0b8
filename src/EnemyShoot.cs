/*
 * Makes an enemy shoot at the player with aim that lags behind the player. Start finds the
 * player's aim point and three miss points, then Update records the aim point's position into a
 * four-slot ring every waitTime seconds. Attack rolls against hitPercentage at most once per
 * fireRate seconds. SprayDirection then aims at the newest recorded sample on a hit, or at a
 * random miss point otherwise, and the result goes to EnemyFire.Fire.
 */
using UnityEngine;

[System.Serializable]
public class EnemyShoot : MonoBehaviour
{
	private Transform target;
	private float nextAttackTime;
	public float force;
	public float fireRate;
	private float damage;
	public EnemyFire fire;
	public GameObject tracer;
	public Transform shootPos;
	public int hitPercentage;
	public int percentage;
	private Vector3 fireDirection;
	private Vector3 TargetPos;
	public float waitTime = 0.5f;
	private Vector3 p1 = Vector3.zero;
	private Vector3 p2 = Vector3.zero;
	private Vector3 p3 = Vector3.zero;
	private Vector3 p4 = Vector3.zero;
	/// <summary>
	/// Ring slot (1 to 4) that Update overwrites next.
	/// </summary>
	private int id;
	private float theTime;
	private Transform[] nullTargets;

	public virtual void SetHitPercentage(int percentage)
	{
		hitPercentage = percentage;
	}

	public virtual void SetDamage(int damage)
	{
		this.damage = damage;
	}

	public virtual void Awake()
	{
	}

	public virtual void Start()
	{
		target = GameObject.FindGameObjectWithTag("Player")
			.transform.Find("theTarget").transform;
		// Seeding every slot stops early shots aiming at the zero vector.
		p1 = target.position;
		p2 = target.position;
		p3 = target.position;
		p4 = target.position;
		id = 1;
		nullTargets = new Transform[3];
		nullTargets[0] = GameObject.FindGameObjectWithTag("Player")
			.transform.Find("thenullTarget1").transform;
		nullTargets[1] = GameObject.FindGameObjectWithTag("Player")
			.transform.Find("thenullTarget2").transform;
		nullTargets[2] = GameObject.FindGameObjectWithTag("Player")
			.transform.Find("thenullTarget3").transform;
	}

	public virtual void Update()
	{
		theTime += Time.deltaTime;
		if (theTime >= waitTime)
		{
			theTime = 0f;
			if (id == 1)
			{
				p1 = target.position;
			}
			else if (id == 2)
			{
				p2 = target.position;
			}
			else if (id == 3)
			{
				p3 = target.position;
			}
			else if (id == 4)
			{
				p4 = target.position;
			}

			// After writing slot id, id advances and wraps 4 back to 1.
			id++;
			if (id > 4)
			{
				id = 1;
			}
		}
	}

	public virtual void Attack(bool isTrue)
	{
		if (Time.time >= nextAttackTime)
		{
			nextAttackTime = Time.time + fireRate;
			// The integer Random.Range excludes its upper bound, so the roll is 1 to 100; with
			// hitPercentage 70, rolls 71 to 100 miss, which is 30%.
			if (Random.Range(1, 101) > hitPercentage)
			{
				fire.Fire(false, 0, damage, force, tracer, SprayDirection(false), shootPos.position);
			}
			else
			{
				fire.Fire(isTrue, 0, damage, force, tracer, SprayDirection(true), shootPos.position);
			}
		}
	}

	public virtual Vector3 SprayDirection(bool isHit)
	{
		if (isHit)
		{
			// The slot before id is the newest sample, so aim trails the live position by up to
			// waitTime.
			if (id == 1)
			{
				TargetPos = p4;
			}
			else if (id == 2)
			{
				TargetPos = p1;
			}
			else if (id == 3)
			{
				TargetPos = p2;
			}
			else if (id == 4)
			{
				TargetPos = p3;
			}
		}
		else
		{
			TargetPos = nullTargets[Random.Range(0, nullTargets.Length)].position;
		}

		// Unnormalized vector from the muzzle to the chosen point.
		return TargetPos - shootPos.position;
	}

	public virtual void Main()
	{
	}
}
