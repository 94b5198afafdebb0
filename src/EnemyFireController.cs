/*
 * Spawns the missile that EnemyAttack requests through the static flag. One Missile appears at
 * bulletPos and is destroyed after 0.25 s; EnemyAttack.bulletnew is reset 2 s later, allowing the
 * next shot. A Player-tagged collider entering this object's trigger costs 10 life.
 */
using UnityEngine;
using System.Collections;

public class EnemyFireController : MonoBehaviour {
	public static bool isBulletFiredEnemy;
	public GameObject bullet;
	public GameObject Missile;
	public GameObject chunks;
	public GameObject effect;
	public Transform bulletPos;
	
	
	void Start ()
	{
		isBulletFiredEnemy = false;
	}
	
	
	void Update () {
		if(isBulletFiredEnemy)
		{                       
			bullet =  (GameObject)Instantiate(Missile, bulletPos.position, bulletPos.rotation);
			if (bullet)
			{
				
				Destroy(bullet, 0.25f);
				
			}
			
			StartCoroutine("ChkFalse");	
			isBulletFiredEnemy = false;
		}
		if(bullet)
		{
			// Moves the missile 2 units per frame along its own forward. At 60 frames a second,
			// its 0.25 s life covers about 30 units.
			bullet.transform.Translate(Vector3.forward * 2.0f);
			
		}
		
	}
	
	void OnTriggerEnter(Collider col)
	{    
		if (col.GetComponent <Collider>().tag == "Player"){
			HealthController.lifecounter -= 10;
			print("Player Is Fired......!");
			Destroy(bullet);
			chunks = (GameObject)Instantiate (effect, transform.position, transform.rotation);
		}
		
		
	}
	
	IEnumerator ChkFalse()
	{
		yield return new WaitForSeconds(2.0f);
		EnemyAttack.bulletnew = false;
	}
}
