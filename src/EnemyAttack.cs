/*
 * Triggers EnemyFireController through its static flag once the hero is within 15 units, playing
 * the fire clip and aiming the gun. bulletnew then blocks further shots until ChkFalse in that
 * controller resets it 2 s later.
 */
using UnityEngine;

public class EnemyAttack : MonoBehaviour {
	public GameObject hero;
	public GameObject gun;
	Animation anim;
	float speed = 2.0f;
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
				EnemyFireController.isBulletFiredEnemy = true;
				GetComponent<AudioSource> ().clip = enemyfiresound;
				GetComponent<AudioSource> ().PlayOneShot (enemyfiresound);
				gun.transform.LookAt(hero.transform.position);

			}
		}
		else
		{
			EnemyFireController.isBulletFiredEnemy = false;
		}
	}
}
