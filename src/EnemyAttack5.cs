using UnityEngine;

/// <summary>
/// Same firing logic as EnemyAttack, paired with EnemyFireController5, which resets bulletnew after
/// 2 s.
/// </summary>
public class EnemyAttack5 : MonoBehaviour {
	public GameObject hero;
	public GameObject gun;
	Animation anim;
	float speed = 2.0f;
	/// <summary>
	/// Static fields are shared by all EnemyAttack5 instances.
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
				EnemyFireController5.isBulletFiredEnemy = true;
				GetComponent<AudioSource> ().clip = enemyfiresound;
				GetComponent<AudioSource> ().PlayOneShot (enemyfiresound);
				gun.transform.LookAt(hero.transform.position);
				
			}
		}
		else
		{
			EnemyFireController5.isBulletFiredEnemy = false;
		}
	}

}
