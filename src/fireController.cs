/*
 * Fires missiles and scores their hits. Setting the static isBulletFired flag makes Update spawn a
 * Missile copy at bulletPos, remove it after 0.8 seconds and clear the flag. The latest copy moves
 * 3 units along its own forward axis each frame. In OnTriggerEnter the object carrying this
 * component acts as the projectile: hitting an Enemy or a Building destroys it and plays an
 * effect. Enemy hits also add to that enemy's count, and the eighth hit removes the enemy and
 * increases HealthController.targetcounter.
 */
using UnityEngine;
using System.Collections.Generic;

public class fireController : MonoBehaviour 
{
	public static bool isBulletFired;
	public GameObject bullet;
	public GameObject Missile;
	public GameObject chunks;
	public GameObject effect;
	public GameObject chunks2;
	public GameObject effect2;
	public GameObject chunks3;
	public GameObject effect3;
	public Transform bulletPos;
	public static int enemyLifeCount = 0;
	/// <summary>
	/// The dictionary is keyed by enemy object and shared by every instance, so an enemy's count
	/// carries over from one missile to the next. enemyLifeCount holds only the value for the
	/// current hit.
	/// </summary>
	static Dictionary<GameObject, int> enemyLifeCounts = new Dictionary<GameObject, int>();
	public Material theNewMaterial;

	// Use this for initialization
	void Start () 
	{
	 
		isBulletFired = false;
	 
	}
	
	// Update is called once per frame
	void Update () 
	{
		if (isBulletFired)
		{	
			
			bullet = Instantiate(Missile, bulletPos.position,bulletPos.rotation) as GameObject;
			if (bullet)
			{
				// The missile's lifetime is counted in seconds but its movement in frames: at 60
				// fps it lasts about 48 frames, which is roughly 144 units.
				Destroy(bullet, 0.8f);
			}

			isBulletFired = false;
			
		}

		// Only the most recently spawned missile is moved, because each shot overwrites the bullet
		// field.
		if (bullet)

		{
			bullet.transform.Translate(Vector3.forward * 3.0f);
			
		}
		
	}
	void OnTriggerEnter(Collider col)
	{
		if(col.GetComponent <Collider>().tag == "Enemy")
		{
		
			print("Enemy is fired......!");
			// Destroy takes effect at the end of the frame, so the counting below still runs.
			Destroy(gameObject);

			chunks = Instantiate(effect,transform.position,transform.rotation)as GameObject;
			Destroy(chunks,.2f);
		 
			// Each enemy keeps its own hit count across missiles. Hit 3 recolours child 0, hit 5
			// child 1, and hit 8 child 2, then the enemy is destroyed.
			enemyLifeCounts.TryGetValue(col.gameObject, out enemyLifeCount);
			// TryGetValue returns 0 for an enemy that has not been hit yet, so its first hit
			// counts as 1.
			enemyLifeCount++;

			// Hits 1 and 2 only count. Hit 3 recolours the first child part, hit 5 the second and
			// hit 8 the third, and hit 8 also destroys the enemy. The else branches move the count
			// straight to the next stage.
			if(enemyLifeCount == 3)
			{
			
				if(col.transform.GetChild(0).transform.GetChild(0).gameObject)
				{
				
					col.transform.GetChild(0).transform.GetChild(0).GetComponent<Renderer>().material = theNewMaterial; 
				}
				else
				{
					enemyLifeCount = 5;
				}
				
			}

			if(enemyLifeCount == 5)
			{
				
				if(col.transform.GetChild(0).transform.GetChild(1).gameObject)
				{

					col.transform.GetChild(0).transform.GetChild(1).GetComponent<Renderer>().material = theNewMaterial; 
				}
				else
				{
					enemyLifeCount = 8;
				}
			}

			if(enemyLifeCount == 8)
			{
				HealthController.targetcounter++;
				// The count goes back to 0 before it is written to the dictionary below, so the
				// destroyed enemy's entry holds 0.
				enemyLifeCount = 0;
				col.transform.GetChild(0).transform.GetChild(2).GetComponent<Renderer>().material = theNewMaterial;
				chunks3 = Instantiate(effect3,col.transform.position,col.transform.rotation)as GameObject;
				Destroy(col.gameObject);

			}
			// The indexer adds the entry on the first hit and replaces it on later hits.
			enemyLifeCounts[col.gameObject] = enemyLifeCount;



		}

		if(col.GetComponent <Collider>().tag == "Buildings")
		{
			
			chunks = Instantiate(effect,transform.position,transform.rotation)as GameObject;
			Destroy(gameObject);
			Destroy(chunks,.2f);
	 
		}
	 
		
	}
	
}
