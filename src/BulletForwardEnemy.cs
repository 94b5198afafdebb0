/*
 * Fires missile copies from MissilePos in a repeating cycle: a true static bulletchk makes Update
 * spawn one and start BulletsFake, which sets the flag again 2.5 seconds later. A hit on the Bike
 * collider takes 10 from HealthController.lifecounter and raises soundchk.
 */
using UnityEngine;
using System.Collections;

public class BulletForwardEnemy : MonoBehaviour {

    public GameObject Missile;
    public GameObject MissilePos;
    public static bool bulletchk = false;
    public static bool soundchk = false;
    GameObject bullet;
	// Use this for initialization



	void Start ()
    {
        // These statics are shared by every instance, so Start clears them.
        bulletchk = false;
        soundchk = false;
    }
	
	// Update is called once per frame
	void Update ()
    {
        if (bulletchk == true)
        {
            bulletchk = false;
            bullet = (GameObject)Instantiate(Missile, MissilePos.transform.position, MissilePos.transform.rotation);
            StartCoroutine("BulletsFake");
        }
        if (bullet)
        {
            // Moves 6 units per frame, so the missile's speed follows the frame rate.
            bullet.transform.Translate(Vector3.forward * 6.0F);
            Destroy(bullet, 0.2F);
        }
    }

    void OnTriggerEnter(Collider hit)
    {
        if (hit.collider.name == "Bike")
        {
            HealthController.lifecounter -= 10;
            print("Bullet Hit with " + hit.collider.name);
            soundchk = true;
            Destroy(gameObject);   
        }
    }

    IEnumerator BulletsFake()
    {
        yield return new WaitForSeconds(2.5f);
        bulletchk = true;
        soundchk = false;
        EnemyAttack.bulletnew = false;
       
    }
}
