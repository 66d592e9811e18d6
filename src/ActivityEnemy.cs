/*
 * Drives one enemy soldier: it walks between preset points on a NavMeshAgent, stops, faces the
 * player and fires or throws grenades, and takes damage until it dies. Start sends strength 1 and
 * 2 enemies to MoveToNextTarget and strength 3 enemies straight to SoldierReachedAtTarget. Update
 * watches the agent's velocity to detect arrival, which sets enemyStatus to 1 and starts the
 * self-rescheduling PerformShooting loop. Grenade throws share the MG warning flag and owner
 * number in SettingsGame, so an enemy starts a warning only while none is on, and animation events
 * finish each throw.
 */
using UnityEngine;

public class ActivityEnemy : MonoBehaviour {

	private bool isAlive = true;
	private float enemyHealth = 100;
	/// <summary>
	/// Strength chooses the damage reduction in DecreaseHealth, whether the enemy walks at all, and
	/// which half of targetDestinations it patrols.
	/// </summary>
	public int enemyStrength = 1; // 1-3    1 is worst, 3 is best!

	private NavMeshAgent agent;
	private Animator anim;

	private GameObject playerTarget;
	public GameObject enemyShootingPoint;

	public GameObject enemyHealthBar;
	/// <summary>
	/// Index of the next destination; strength 1 draws 0–2 and strength 2 draws 3–5, so a strength
	/// 2 enemy needs at least six targetDestinations.
	/// </summary>
	private int targetDestinationCount;
	public Transform[] targetDestinations;
	/// <summary>
	/// Becomes true only once the agent has moved faster than 0.3, so Update's stop check doesn't
	/// fire before the agent has started moving.
	/// </summary>
	private bool reachedAtTarget;

	//0 - initial, not reached the destination
	//1 - reached the destinatin, now shooting
	private int enemyStatus;
	public GameObject weapons;
	public GameObject[] bulletHitEffects;
	public GameObject headShotText;
	public GameObject headCol;
	public GameObject bodyCol;
	
	public int TargetDestinationCount
	{
		set { targetDestinationCount = value; }
	}
	
	public int EnemyNumber
	{
		set { enemyNumber = value; }
	}
	
	/// <summary>
	/// Written to SettingsGame as the owner of the grenade warning; death and re-routing compare
	/// against it so they release only their own warning.
	/// </summary>
	public int enemyNumber;
	public GameObject grenade;
	public GameObject grenadeThrowPosition;
	public GameObject[] grenadeWarnings;
	
	// Use this for initialization
	void Start () {
		
		agent = GetComponent<NavMeshAgent>();
		anim = GetComponent<Animator> ();

		if (agent == null) {
			print ("Enemy NavMeshAgent is Null");
		}

		if (anim == null) {
			print ("Enemy Animator is Null");
		}

		// Aim point for every LookAt and shot; assumes a tagged Player with a child named
		// SentryTarget exists when Start runs.
		playerTarget = GameObject.FindGameObjectWithTag ("Player").transform.Find("SentryTarget").gameObject;

		if (enemyStrength == 3)
		{
			SoldierReachedAtTarget();
		}
		
		else if (enemyStrength == 2)
		{
			MoveToNextTarget();
		}
		
		else
		{
			MoveToNextTarget();	
		}
	}
	
	
	public void DecreaseHealth(int damage)
	{
		if (isAlive)
		{
			// A damage of zero or less is handled as a headshot: it spawns the headshot text and
			// removes all remaining health.
			if (damage <= 0)
			{
				GameObject headShot = Instantiate(headShotText, headCol.transform.position, Quaternion.identity) as GameObject;
                headShot.transform.LookAt(playerTarget.transform.position);
				enemyHealth = enemyHealth - enemyHealth; //instant kill
				
			}
			
			else if (enemyStrength == 3)
			{
				// Integer division, so damage 30 removes 15 here and 7 in the strength 2 branch.
				enemyHealth = enemyHealth - (damage / 2); // 50% Damage tolerance
			}
			
			else if (enemyStrength == 2)
			{
				enemyHealth = enemyHealth - (damage / 4); // 25% Damage tolerance
			}
			
			else 
			{
				enemyHealth = enemyHealth - damage; // 100% Damage tolerance
			}
			
			GameObject.Find("__SoundsGame").SendMessage("HitMsg");
			enemyHealthBar.GetComponent<SliderBarHealthBar>().ChangeValue((int)enemyHealth);
	
			if (enemyHealth <= 0)
			{
				isAlive = false;
				
				// Turn OFF MG Warning so that it may be used again
				if (SettingsGame.GetMGWarningEnemy() == enemyNumber)
				{
					grenadeWarnings[0].SetActive(false);
					grenadeWarnings[1].SetActive(false);
					SettingsGame.SetMGWarningOn(0);
					SettingsGame.SetMGWarningEnemy(0);
					// Cancels a pending throw so a dead enemy doesn't start the grenade animation
					// three seconds later.
					CancelInvoke("EnemyThrowGrenadeAfterWait");
				}
				
				// Disabling both hit colliders stops further raycasts from reaching this enemy, so
				// death runs once.
				headCol.collider.enabled = false;
				bodyCol.collider.enabled = false;
				
				anim.SetBool("Die", true);
				
				if (agent.enabled)
				{
					agent.Stop();
				}
				
				GameObject.FindGameObjectWithTag ("Player").GetComponent<ActivityPlayer>().EnemyKilled();
				
				// The added DestroyObject component removes the body later, leaving time for the
				// Die animation.
				DestroyObject destroyObj = gameObject.AddComponent<DestroyObject>();
				destroyObj.destroyAfter = 5;
				destroyObj.auto = true;
			}
		}
	}
	
	/// <summary>
	/// Re-enables movement components, clears any warning this enemy owns, sends the agent to the
	/// current index, then picks the next index and schedules itself again in 50 seconds, which
	/// pulls a shooting enemy off its spot.
	/// </summary>
	private void MoveToNextTarget()
	{
		if (isAlive)
		{
			if (enemyStrength == 1 || enemyStrength == 2)  
			{
				enemyStatus = 0; // Not reached the destinatin
				
				anim.SetBool("Sitting", false); // Stop Sitting...
				CancelInvoke("PerformShooting");
				
				weapons.SetActive(true);
				
				// Turn OFF MG Warning so that it may be used again
				if (SettingsGame.GetMGWarningEnemy() == enemyNumber)
				{
					SettingsGame.SetMGWarningOn(0);
					SettingsGame.SetMGWarningEnemy(0);
					grenadeWarnings[0].SetActive(false);
					grenadeWarnings[1].SetActive(false);
				}
				
				gameObject.GetComponent<CharacterController>().enabled = true;
				gameObject.GetComponent<AnimTriggers>().enabled = true;
				gameObject.GetComponent<NavMeshAgent>().enabled = true;
				
				if (anim == null)
				{
					print ("Soldier Animator is Null, assign again: ");
					anim = GetComponent<Animator>();
				}
				
				agent = GetComponent<NavMeshAgent>();
				if (agent == null)
				{
					print ("PlayerSoldier NavMeshAgent is Null, assign again: ");
					agent = GetComponent<NavMeshAgent>();
				}
				
				// The destination uses the index chosen on the previous call; a new one is drawn
				// only after this.
				agent.SetDestination(targetDestinations[targetDestinationCount].position);
				
				reachedAtTarget = false;
				
				if (enemyStrength == 3)
				{
					// Static enemy
				}
				
				else if (enemyStrength == 2)
				{
					// Random.Range with ints excludes max, so this draws 3, 4 or 5.
					targetDestinationCount= ReturnRandomNumberInRange (3, 6, targetDestinationCount);
				}
				
				else
				{
					targetDestinationCount= ReturnRandomNumberInRange (0, 3, targetDestinationCount);
				}
				
				Invoke ("MoveToNextTarget", 50f);
			}
		}
	}
	
	
	/// <summary>
	/// Returns an int in [min, max) different from current, retrying up to ten random draws.
	/// </summary>
	private int ReturnRandomNumberInRange (int min, int max, int current)
	{
	 	int targetCount = current;
		int safetyCounter = 0;
		// The loop body is empty; each pass draws a new value and counts, stopping once the value
		// differs or ten draws are used.
		for (safetyCounter = 0; targetCount == current && safetyCounter < 10; targetCount = Random.Range (min, max), safetyCounter++)
		{
		}
		
		// After ten draws that all matched, it steps off the ends: with min 3 and max 6, current 3
		// gives 4 and current 5 gives 4.
		if (targetCount == current && safetyCounter == 10)
		{
			if (targetCount == min)
			{
				targetCount = min + 1;
			}
			
			else if (targetCount == max - 1)
			{
				targetCount = max - 2;
			}
			
			else
			{
				targetCount = (max - 1 - min)/2 + min;
			}
		}
		
		print ("Current: " + current + "   Now: " + targetCount + "   -- Min: " + min + "   Max: " + max);
		return targetCount;
	}
	
	private void SoldierReachedAtTarget()
	{
		
		if (gameObject.GetComponent<NavMeshAgent>().enabled)
		{
			// Halts the agent, which may still be drifting when arrival is detected.
			agent.Stop();
		}
		
		// Status 1 makes Update skip its movement branch and lets PerformShooting run and
		// reschedule.
		enemyStatus = 1; // Reached the destinatin...
		
		PerformShooting();
			
		transform.LookAt(playerTarget.transform);
		enemyShootingPoint.transform.LookAt(playerTarget.transform);
		
		reachedAtTarget = false;
		
		// The character controller and AnimTriggers are switched off while standing;
		// MoveToNextTarget turns them back on.
		gameObject.GetComponent<CharacterController>().enabled = false;
		gameObject.GetComponent<AnimTriggers>().enabled = false;
	}
	
	
	
	/// <summary>
	/// Releases the shared warning so another enemy can start one; also scheduled by timers during
	/// a throw.
	/// </summary>
	private void GrenadeWarningOff()
	{
		SettingsGame.SetMGWarningOn(0);
		SettingsGame.SetMGWarningEnemy(0);
		
		grenadeWarnings[0].SetActive(false);
		grenadeWarnings[1].SetActive(false);
	}
	
	private void PerformShooting()
	{
		if (enemyStatus == 1 && isAlive)
		{
			anim.SetBool("Sitting", false); // Stop Sitting...
			// Throw Grenades if No Warning is on
			// Turn on Grenade Warnings
			// Start Throwing once warning is on for some time...
				
			if (!grenadeWarnings[0].activeInHierarchy && !grenadeWarnings[1].activeInHierarchy)
			{
				// Random.Range(1, 100) yields 1–99, so values above 80 give 19 in 99 shots a
				// grenade instead of a bullet.
				if (SettingsGame.GetGameLevel() > 2 && enemyStrength < 3 && Random.Range(1, 100) > 80 && SettingsGame.GetMGWarningOn() == 0)
                {
                    SettingsGame.SetMGWarningOn(1);
                    SettingsGame.SetMGWarningEnemy(enemyNumber);
                    grenadeWarnings[0].SetActive(true);
                    grenadeWarnings[1].SetActive(false);
                    // Warning 0 shows for three seconds before EnemyThrowGrenadeAfterWait switches
                    // to warning 1; the two GrenadeWarningOff timers land at five seconds.
                    Invoke("GrenadeWarningOff", 5f);
                    Invoke ("EnemyThrowGrenadeAfterWait", 3f);
                }
                else
                {
                	anim.SetBool("Shoot", true);
                }
            }
            else
            {
				anim.SetBool("Shoot", true);
            }
			
			// Shooting reschedules itself, with shorter gaps at higher levels; it stops when
			// enemyStatus leaves 1, the enemy dies or MoveToNextTarget cancels it.
			if (SettingsGame.GetGameLevel() < 5)
			{
				Invoke ("PerformShooting", Random.Range(4.5f, 6f));
			}
			else if (5 <= SettingsGame.GetGameLevel() && SettingsGame.GetGameLevel() < 10)
			{
				Invoke ("PerformShooting", Random.Range(3f, 5f));
			}
			else if (10 <= SettingsGame.GetGameLevel() && SettingsGame.GetGameLevel() < 15)
			{
				Invoke ("PerformShooting", Random.Range(2.5f, 4f));
			}
			else
			{
				Invoke ("PerformShooting", Random.Range(2.5f, 3.5f));
			}
		}	
	}
	
	/// <summary>
	/// Hides the weapon and starts the throw animation; the grenade itself is spawned by the
	/// EnemyThrowingGrenade event.
	/// </summary>
	void EnemyThrowGrenadeAfterWait ()
	{
		grenadeWarnings[0].SetActive(false);
		grenadeWarnings[1].SetActive(true);
		
		weapons.SetActive(false);
		Invoke("GrenadeWarningOff", 2f);
		anim.SetBool("GrenadeThrow", true);
	}
	
	// Animation event
	void EnemyThrowingGrenade() 
	{    	
    	transform.LookAt (playerTarget.transform);
		enemyShootingPoint.transform.LookAt(playerTarget.transform);
		grenadeThrowPosition.transform.LookAt (playerTarget.transform);
		
		grenadeWarnings[0].SetActive(false);
		grenadeWarnings[1].SetActive(false);
		
		anim.SetBool("GrenadeThrow", false);
    	GameObject obj =  Instantiate (grenade, grenadeThrowPosition.transform.position, Quaternion.identity) as GameObject;
    	// The grenade is pushed along the throw point's forward axis, which was just aimed at the
    	// player.
    	obj.rigidbody.AddForce (grenadeThrowPosition.transform.forward * 1100);
	}
	
	// Animation event
	void EnemyThrowingGrenadeEnd()
	{
		grenadeWarnings[0].SetActive(false);
		grenadeWarnings[1].SetActive(false);
		
        // Clears the shared warning even if its timer already did, then restores the weapon hidden
        // for the throw.
        SettingsGame.SetMGWarningOn(0);
        SettingsGame.SetMGWarningEnemy(0);
		
        weapons.SetActive(true);
	}
	
	void EnemyShoot (int num)
	{
		// Only num 2 fires a shot; other values do nothing.
		if (num == 2)
		{
			transform.LookAt(playerTarget.transform);
			enemyShootingPoint.transform.LookAt(playerTarget.transform);
			RaycastHit hit;
			// A 250-unit ray from the shooting point; muzzle effects show only when it hits
			// something.
			if (Physics.Raycast(enemyShootingPoint.transform.position, enemyShootingPoint.transform.forward, out hit, 250))
	        {
				weapons.GetComponent<GunCollectionEnemy>().GunFiredShowEffects(playerTarget.transform);
	            
	            if (hit.transform.tag == "Player")
				{
					// The player loses health only while the game status is 2.
					if (SettingsGame.GetGameStatus() == 2)
					{
						// Damage the player, since the player has been hit
						hit.transform.gameObject.GetComponent<ActivityPlayer>().DecreaseHealth(weapons.GetComponent<GunCollectionEnemy>().BulletDamage);
					}
				}
				
				else
				{
					if (hit.transform.tag == "Concrete")
		            {
		                Instantiate(bulletHitEffects[1], hit.point, Quaternion.LookRotation(hit.normal));
		            }
		            
		            else if (hit.transform.tag == "Dirt" || hit.transform.tag == "Terrain")
		            {
		                Instantiate(bulletHitEffects[2], hit.point, Quaternion.LookRotation(hit.normal));
		            }
		            
		            else if (hit.transform.tag == "Wood")
		            {
		                Instantiate(bulletHitEffects[3], hit.point, Quaternion.LookRotation(hit.normal));
		            }
		            
		            else if (hit.transform.tag == "Metal")
		            {
		                Instantiate(bulletHitEffects[4], hit.point, Quaternion.LookRotation(hit.normal));
		            }
				}
	        }
	        
	        // Two separate draws: 1/3 from the first, plus 2/3 × 1/3 from the second, so about 5
	        // in 9 shots end sitting.
	        if (Random.Range(0,3) == 0 || Random.Range(0,3) == 1)
			{
				anim.SetBool("Sitting", true); // Start Sitting...
			}
		}
	}
	
	// Update is called once per frame
	void Update () {
		
		// Keeps the health bar facing the player every frame, even after death.
		enemyHealthBar.transform.LookAt (playerTarget.transform.position);
		
		if (enemyStatus == 0 && isAlive)
		{
			anim.SetFloat ("Speed", agent.velocity.magnitude);
		
			if (agent.velocity.magnitude > 0.3f)
			{
				reachedAtTarget = true;
			}
			
			// Arrival is a near-zero speed after the agent has moved; this hands control to
			// SoldierReachedAtTarget and skips the direction update.
			if (agent.velocity.magnitude < 0.01f && reachedAtTarget)
			{
				anim.SetFloat ("Speed", 0.0f);
				agent.Stop();
			
				SoldierReachedAtTarget();
				return;
			}
			
			// The angle is unsigned (0–180); the cross product's y sign marks turns to the left as
			// negative.
			float targetRot = Vector3.Angle(agent.velocity.normalized, transform.forward);
			
			if (Vector3.Cross(transform.forward, agent.velocity.normalized).y < 0)
			{
				targetRot = targetRot * -1.0f;
			}
			
			// Maps -180..180 onto 0..1: straight ahead gives 0.5, a velocity to the right gives
			// 270/360 = 0.75, and one to the left gives 0.25.
			targetRot = (targetRot + 180) % 360;
			targetRot = targetRot / 360;
			
			anim.SetFloat ("Direction", targetRot);
		}
	}
}
