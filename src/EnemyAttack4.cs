/*
 * Triggers EnemyFireController4 through its static flag when the hero is within 15 units. It fires
 * once, plays the clip and turns both the gun and the enemy toward the hero. bulletnew then holds
 * further shots until that controller's ChkFalse clears it 2 s later.
 */
using UnityEngine;

public class EnemyAttack4 : MonoBehaviour {
	public GameObject hero;
	public GameObject gun;
	public GameObject enemy;
	Animation anim;
	float speed = 2.0f;
	/// <summary>
	/// Static fields are shared across instances.
	/// </summary>
	static float distance;
	public static bool bulletnew;
	public AudioClip enemyfiresound;
	// Use this for initialization
	void Start () {
		bulletnew = false;
	}
	
	// Update is called once per frame
	void Update () {
		if(hero){
			distance = Vector3.Distance(hero.transform.position,transform.position);
			
		}
		if(hero && distance <= 15.0f)
		{
			if (!bulletnew) {
				bulletnew = true;
				EnemyFireController4.isBulletFiredEnemy = true;
				GetComponent<AudioSource> ().clip = enemyfiresound;
				GetComponent<AudioSource> ().PlayOneShot (enemyfiresound);
				gun.transform.LookAt(hero.transform.position);
				enemy.transform.LookAt(hero.transform.position);
			}
		}
		else
		{
			// Runs when the hero is out of range or missing.
			EnemyFireController4.isBulletFiredEnemy = false;
		}
	}
}
