/*
 * Handles missiles for EnemyAttack3. When the flag is set, it spawns one Missile at bulletPos that
 * lives 0.25 s and clears the flag. After 2 s it resets EnemyAttack3.bulletnew so another shot can
 * start. A Player-tagged collider entering this object's trigger costs 10 life.
 */
using UnityEngine;
using System.Collections;

public class EnemyFireController3 : MonoBehaviour {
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
		// Shots are at least 2 s apart and each missile lasts 0.25 s, so this field holds the only
		// live missile.
		if(bullet)
		{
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
		EnemyAttack3.bulletnew = false;
	}

}
