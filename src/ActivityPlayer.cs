using UnityEngine;

public class ActivityPlayer : MonoBehaviour
{
	public GameObject maintainGameState;
	public GameObject[] player;
	int gameStatusCheck;
	public GameObject weapons;
	
	//Player Character Animator
	Animator anim;
	//Soldier Animator
	Animator animSol;
	//Current Player Weapon
	GameObject currentGun;
	//Bullet Hit Effects
	public GameObject[] bulletHitEffects;
	//Hash Animations to get Current Base State of the animator to check if the animation is complete or not
	int fireState = Animator.StringToHash("Base Layer.Fire");
	int readyState = Animator.StringToHash("Base Layer.Ready");
	int reloadState = Animator.StringToHash("Base Layer.Reload");
	AnimatorStateInfo currentBaseState;
	
	//Is Player is Sitting
	bool isSitting = false;
	//Player health
	int playerHealth = 100;
	
	//Pain screen Coloring
	public Color PainColor = new Color(0.75f, 0, 0, 0.5f);
	public GameObject painFadeObj;
	
	//Is Burst mode on
	bool isBurst = false;
	//Burst mode Counter
	int burstCounter = 0;
	
	int bulletDamage 		= 0;
	int bulletRange 		= 0;
	int bulletTotal 		= 0;
	int bulletRemaining 	= 0;
	//enable or disable firing of gun
	bool allowFire = true;
	
	//Is the Zoom of the gun on or off
	bool gunZoom = false;
	//Zooming value false for 5x and true for 8x
	bool gunZoomValue = false;
	//distance of the target from the player
	float zoomDistance = -10;
	
	//Gui stuff is displayed
	GUITexture crossHair;
	public GUIStyle btnFire;
	public GUIStyle btnReload;
	public GUIStyle btnZoom;
	public GUIStyle btnZoomValue;
	public GUIStyle btnMoveNextL;
	public GUIStyle btnMoveNextR;
	public GUIStyle btnChangeGun;
	
	public GUIStyle lNotInRange;
	public GUIStyle lDistance;
	public GUIStyle lBullets;
	public GUIStyle lHealth;
	public GUIStyle lEnemy;
	
	//To sit and don't fire
	public GUIStyle btnSit;
	public GameObject reloadWarning;
	public GameObject[] missileWarnings;
	public GameObject[] grenadeWarnings;
	
	//show lable of target not in gun range
	bool showNotInRangeLbl = false;
	
	//reload sound
	public AudioClip reloadSound;
	
	//Dialog Box stuff
	Rect windowRect = new Rect (Screen.width/8, Screen.height/8, Screen.width/1.3f, Screen.height/1.4f);
	public Texture texMission;
	public GUIStyle wMissionSummary;
	public GUIStyle lMissionSummary;
	public GUIStyle btnStartMission;
	
	//player (Soldier) boolean if soldier has reached the target or still running
	bool reachedAtTarget = false;
	//Soldier navmesh agent
	NavMeshAgent agent;
	
	//Target destination array which is selected on the movement left and right
	public Transform[] targetDestinations;
	//where the enemies are generated
	public Transform enemyGeneratePoint;
	//Main camera components for movement
	public GameObject movementCamera;
	public GameObject smoothingCamera;
	
	//Target destination Counter
	int targetDestinationCount = 1;
	//Enemies generated counter and killed counter
	int enemyGeneratedCount = 0;
	int enemyKilledCount = 0;
	//Total enemies on the level 
	int totalEnemiesOfThisLevel = 0;
	public bool genEnemy = true;
	
	//GameStatus receiver function
	public void ChangeGameStatus(int num)
	{
		print ("ActivityPlayer-ChangeGameStatus: " + num);
		gameStatusCheck = num;
	}
	
	//Decrease the player health
	public void DecreaseHealth(int damage)
	{
		//if the tank or any other vehicle is not controlling the player to move to next area
		if(!gameObject.GetComponent<NavMeshAgent>().enabled && !isSitting && damage > -1)
		{
			if(playerHealth > 0)
			{
				if(damage == 0)
				{
					playerHealth --;
				}
				else
				{
					playerHealth -= damage;
				}
				
				GameObject painfade = Instantiate(painFadeObj) as GameObject;
				painfade.GetComponent<PainFade>().FadeIn(PainColor, 0.75f);
			}
			else
			{
				playerHealth = 0;
			}
			
			// Death sequence: set game status 5, show the soldier body (player[1]) playing "Die",
			// hand the camera to SmoothFollow and hide all warning overlays.
			if(playerHealth <= 0)
			{
				GameObject.Find("__SoundsGame").SendMessage("HitMsg");
				maintainGameState.GetComponent<PauseController>().ChangeGameStatus(5);
				player[0].SetActive(false);	player[1].SetActive(true);	player[2].SetActive(false);
				animSol = player[1].GetComponent<Animator>();
				animSol.SetBool("Die",true);
				crossHair.enabled = false;
				movementCamera.GetComponent<ThirdPersonCamera>().enabled = false;
				movementCamera.GetComponent<SmoothFollow>().enabled = true;
				reloadWarning.renderer.enabled = false;
				missileWarnings[0].renderer.enabled = false;
				missileWarnings[1].renderer.enabled = false;
				grenadeWarnings[0].guiTexture.enabled = false;
				grenadeWarnings[1].guiTexture.enabled = false;
			}
		}
		else if(damage < 0 && playerHealth > 0)
		{
			if(damage == -1)
			{
				playerHealth -= Random.Range(10, 21);
				grenadeWarnings[0].SetActive(false);
				grenadeWarnings[1].SetActive(false);
				SettingsGame.SetMGWarningOn(0);
				SettingsGame.SetMGWarningEnemy(0);
			}
			else
			{
				playerHealth -= Random.Range(18, 31);
			}
			
			GameObject painfade = Instantiate(painFadeObj) as GameObject;
			painfade.GetComponent<PainFade>().FadeIn(PainColor, 0.75f);
			
			if(playerHealth <= 0)
			{
				GameObject.Find("__SoundsGame").SendMessage("HitMsg");
				maintainGameState.GetComponent<PauseController>().ChangeGameStatus(5);
				player[0].SetActive(false);	player[1].SetActive(true);	player[2].SetActive(false);
				animSol = player[1].GetComponent<Animator>();
				animSol.SetBool("Die",true);
				crossHair.enabled = false;
				movementCamera.GetComponent<ThirdPersonCamera>().enabled = false;
				movementCamera.GetComponent<SmoothFollow>().enabled = true;
				reloadWarning.renderer.enabled = false;
				missileWarnings[0].renderer.enabled = false;
				missileWarnings[1].renderer.enabled = false;
				grenadeWarnings[0].guiTexture.enabled = false;
				grenadeWarnings[1].guiTexture.enabled = false;
			}
		}
		//Color the health label
		if(playerHealth < 25)
		{
			lHealth.normal.textColor = Color.red;
		}
		else
		{
			lHealth.normal.textColor = Color.green;
		}
	}
	
	void Start()
	{
		//Setting the font size of all labels on game screen
		lNotInRange.fontSize = Screen.width / 28;
		lDistance.fontSize 	= Screen.width / 45;
		lBullets.fontSize 	= Screen.width / 22;
		lHealth.fontSize 	= Screen.width / 22;
		lEnemy.fontSize 	= Screen.width / 22;
		
		lMissionSummary.fontSize 	= Screen.width / 16;
		btnStartMission.fontSize 	= Screen.width / 18;
		
		//Setting the position offset of the labels whose size is variable
		lEnemy.contentOffset = new Vector2(Screen.width/22, 0);
		lHealth.contentOffset = new Vector2(Screen.width/24, 0);
		lBullets.contentOffset = new Vector2(Screen.width/21, 0);
		
		
		//Enemies on different game levels and generation range
		totalEnemiesOfThisLevel = GameConstants.GetGameLevelEnemies(SettingsGame.GetGameLevel());
		// Sets how many enemies may be alive at once: 2 below level 5, rising by one for every
		// five levels. At level 20 or above none of the branches applies, and the value stays at
		// its default of 0.
		if ( SettingsGame.GetGameLevel() < 5 )
		{
			newEnemiesGenerationDifference = 2;
		}
		else if ( 5 <= SettingsGame.GetGameLevel() && SettingsGame.GetGameLevel() < 10 )
		{
			newEnemiesGenerationDifference = 3;
		}
		else if ( 10 <= SettingsGame.GetGameLevel() && SettingsGame.GetGameLevel() < 15 )
		{
			newEnemiesGenerationDifference = 4;
		}
		else if ( 15 <= SettingsGame.GetGameLevel() && SettingsGame.GetGameLevel() < 20 )
		{
			newEnemiesGenerationDifference = 5;
		}
		CheckActiveGun();
	}
	//Game level different enemy count to set inner and outer bound dynamically
	int newEnemiesGenerationDifference;
	
	//Get the active gun properties and fonts setup
	void CheckActiveGun()
	{
		weapons.GetComponent<GunCollection>().MakeGunActive();
		currentGun = weapons.GetComponent<GunCollection>().ActiveGunObject();
		
		// The gun at index 2 of GunCollection is the one that fires in bursts.
		isBurst			 	= (weapons.GetComponent<GunCollection>().ActiveGun == 2)? true : false;
		
		anim 				= currentGun.GetComponent<Gun>().anim;
		bulletRange 		= currentGun.GetComponent<Gun>().bulletRange;
		bulletDamage 		= currentGun.GetComponent<Gun>().bulletDamage;
		bulletTotal 		= currentGun.GetComponent<Gun>().remainingTotalBullets;
		bulletRemaining 	= currentGun.GetComponent<Gun>().RemainingBulletsInCurrentMagzine;
		// zoomDistance does two jobs. -10 marks a gun without a scope. For a scoped gun it starts
		// at 1 and is later overwritten by Update with the raycast distance. Every
		// "zoomDistance > 0" test relies on the distance staying positive.
		zoomDistance		= (currentGun.GetComponent<Gun>().haveZoom == true)? 1: -10;
		// Crosshair index 1 is the unzoomed scope view, 0 is the plain sight and 2 is the zoomed
		// view.
		crossHair			= weapons.GetComponent<GunCollection>().ActiveCrossHair(zoomDistance > 0? 1: 0).GetComponent<GUITexture>();
		
		if(zoomDistance > 0)
		{
			gunZoom = false;
			gunZoomValue = false;
		}
		
		if(bulletRemaining > 0)
		{
			reloadWarning.SetActive(false);
		}
		else
		{
			reloadWarning.SetActive(true);
		}
		
		//set the animations of the guns wheather yes the gun is active or not
		fireState = Animator.StringToHash("Base Layer.Fire");
		readyState = Animator.StringToHash("Base Layer.Ready");
		reloadState = Animator.StringToHash("Base Layer.Reload");
	}
	
	//gun fireStat happens here
	void Shoot()
	{
		//If the gun is ready to fire...
		allowFire = false;
		
		anim.SetInteger("Action", 1);
		weapons.GetComponent<GunCollection>().GunFiredShowEffects();
		
		RaycastHit hit;
		//Shoot Ray from the camera
		if (Physics.Raycast(Camera.main.transform.position,Camera.main.transform.forward, out hit, bulletRange))
		{
			// A head hit passes 0 rather than bulletDamage, so the damage applied is whatever
			// ActivityEnemy gives for 0. A body hit passes the gun's own damage.
			if(hit.transform.tag == "EnemyHead")
			{
				GameObject bulletHitEffect = Instantiate(bulletHitEffects[0],hit.point,Quaternion.LookRotation(hit.normal)) as GameObject;
				bulletHitEffect.GetComponent<GunShotEffect>().ShowGunShotEffect();
				hit.transform.root.gameObject.GetComponent<ActivityEnemy>().DecreaseHealth(0);
			}
			else if(hit.transform.tag == "EnemyBody")
			{
				GameObject bulletHitEffect = Instantiate(bulletHitEffects[0],hit.point,Quaternion.LookRotation(hit.normal)) as GameObject;
				bulletHitEffect.GetComponent<GunShotEffect>().ShowGunShotEffect();
				hit.transform.root.gameObject.GetComponent<ActivityEnemy>().DecreaseHealth(bulletDamage);
			}
			else if(hit.transform.tag == "SentryGun")
			{
				hit.transform.SendMessage("SetHealth", bulletDamage);
			}
			else if(hit.transform.tag == "Concrete")
			{
				Instantiate(bulletHitEffects[1],hit.point,Quaternion.LookRotation(hit.normal));
			}
			else if(hit.transform.tag == "Dirt" || hit.transform.tag == "Terrain")
			{
				Instantiate(bulletHitEffects[2],hit.point,Quaternion.LookRotation(hit.normal));
			}
			else if(hit.transform.tag == "Wood")
			{
				Instantiate(bulletHitEffects[3],hit.point,Quaternion.LookRotation(hit.normal));
			}
			else if(hit.transform.tag == "Metal")
			{
				Instantiate(bulletHitEffects[4],hit.point,Quaternion.LookRotation(hit.normal));
			}
		}
		// The counts are read back from Gun after every shot because Gun holds the real magazine
		// and reserve. The values here are only copies for the labels.
		currentGun.GetComponent<Gun>().DecreaseBullet();
		bulletTotal 	= currentGun.GetComponent<Gun>().remainingTotalBullets;
		bulletRemaining = currentGun.GetComponent<Gun>().RemainingBulletsInCurrentMagzine;
	}
	
	//fire the bullets with burst on the assault gun
	void BurstFire()
	{
		print("isBurst: " + isBurst + "   Count: " + burstCounter);
		// Fires up to three shots 0.1 s apart and stops early if the magazine runs dry. The
		// counter is reset to 0 by the fire button before the first call.
		if(burstCounter < 3 && bulletRemaining > 0)
		{
			Shoot();
			Invoke("BurstFire", 0.1f);
		}
		// This counter also goes up on the call that does not fire, so it ends at 4 after a full
		// burst. Only the "< 3" test depends on it.
		burstCounter++;
	}
	
	//Player stands up again after reloading
	public void PlayerStandAfterReload()
	{
		isSitting = false;
	}
	
	
	void OnGUI ()
	{
		// gameStatusCheck codes used here: 1 mission dialog (game paused), 2 aiming at a post, 4
		// victory, 5 death, 7 soldier running between posts. Only 1 and 2 draw anything.
		if(gameStatusCheck == 1)
		{
			Time.timeScale = 0f;
			windowRect = GUI.Window(0, windowRect, DialogWindow, texMission, wMissionSummary);
		}
		else if(gameStatusCheck == 2)
		{
			//display player health, bullets and enemies killed count
			GUI.Label(new Rect(Screen.width/1.46f, Screen.height/50f, Screen.width/3.4f, Screen.width/10), bulletRemaining + " | " + bulletTotal, lBullets);
			GUI.Label(new Rect(Screen.width-Screen.width/1.8f, Screen.height/50f, Screen.width/4.7f, Screen.width/10), playerHealth.ToString(), lHealth);
			GUI.Label(new Rect(Screen.width/6.7f, Screen.height/50f, Screen.width/3.8f, Screen.width/10), enemyKilledCount + " | " + totalEnemiesOfThisLevel, lEnemy);
			
			if(!isSitting)
			{
				if(allowFire)
				{
					//display bullets... will be on the scope view too
					if(bulletRemaining > 0)
					{
						//fire the gun display
						if(isBurst)
						{
							if(GUI.Button(new Rect(Screen.width/1.21f, Screen.height/1.55f, Screen.width/7.9f, Screen.width/7.9f), "", btnFire))
							{
								burstCounter = 0;
								BurstFire();
							}
						}
						else
						{
							if(GUI.Button(new Rect(Screen.width/1.21f, Screen.height/1.55f, Screen.width/7.9f, Screen.width/7.9f), "", btnFire))
							{
								allowFire = false;
								Shoot();
							}
						}
					}
					else
					{
						reloadWarning.SetActive(true);
					}
					
					//Resfresh the gun
					if(bulletTotal > 0 && GUI.Button(new Rect(Screen.width/1.45f, Screen.height/1.5f, Screen.width/11, Screen.width/11), "", btnReload))
					{
						reloadWarning.SetActive(false);
						// Reloading counts as sitting, which blocks firing and normal damage until
						// PlayerStandAfterReload or the sit toggle clears it. Without a full magazine in
						// reserve Gun does not reload, and the player stays standing.
						isSitting = currentGun.GetComponent<Gun>().AutoReloadGun();
						bulletTotal 	= currentGun.GetComponent<Gun>().remainingTotalBullets;
						bulletRemaining = currentGun.GetComponent<Gun>().RemainingBulletsInCurrentMagzine;
						if(SettingsGame.GetSoundOn() == 1)
						{
							GetComponent<AudioSource>().clip = reloadSound;
							GetComponent<AudioSource>().Play();
						}
						if(gunZoom == true)
						{
							crossHair = weapons.GetComponent<GunCollection>().ActiveCrossHair(1).GetComponent<GUITexture>();
							gunZoom = false;
						}
					}
					//change the gun by pressing the button in step
					if(GUI.Button(new Rect(Screen.width/1.15f, Screen.height/2.1f, Screen.width/12, Screen.width/12), "", btnChangeGun))
					{
						CheckActiveGun();
					}
					//move next parameters buttons on screen
					if(targetDestinationCount != 0)
					{
						if(GUI.Button(new Rect(Screen.width/40f, Screen.height/3.5f, Screen.width/12, Screen.width/12), "", btnMoveNextL))
						{
							// Moving starts the same way as the Start button: status 7, show the
							// running soldier body, point the camera, then hand the index to
							// MoveToNextTarget.
							maintainGameState.GetComponent<PauseController>().ChangeGameStatus(7);
							gameObject.GetComponent<AnimTriggers>().enabled = true;
							player[0].SetActive(false);	player[1].SetActive(true);	player[2].SetActive(false);
							movementCamera.GetComponent<ThirdPersonCamera>().CameraDirection(false);
							animSol = player[1].GetComponent<Animator>();
							targetDestinationCount --;
							MoveToNextTarget();
						}
					}
					if(targetDestinationCount != (targetDestinations.Length - 1))
					{
						if(GUI.Button(new Rect(Screen.width-Screen.width/8f, Screen.height/3.5f, Screen.width/12, Screen.width/12), "", btnMoveNextR))
						{
							maintainGameState.GetComponent<PauseController>().ChangeGameStatus(7);
							gameObject.GetComponent<AnimTriggers>().enabled = true;
							player[0].SetActive(false);	player[1].SetActive(true);	player[2].SetActive(false);
							movementCamera.GetComponent<ThirdPersonCamera>().CameraDirection(true);
							animSol = player[1].GetComponent<Animator>();
							targetDestinationCount ++;
							MoveToNextTarget();
						}
					}
					
					//display and manage the zoom properties of the gun
					if(zoomDistance > 0)
					{
						bool nextZoom = GUI.Toggle(new Rect(Screen.width/24.5f, Screen.height/1.55f, Screen.width/8, Screen.width/8), gunZoom, "", btnZoom);
						if(nextZoom != gunZoom)
						{
							if(nextZoom == true)
							{
								crossHair = weapons.GetComponent<GunCollection>().ActiveCrossHair(2).GetComponent<GUITexture>();
								gunZoomValue = false;
							}
							else
							{
								crossHair = weapons.GetComponent<GunCollection>().ActiveCrossHair(1).GetComponent<GUITexture>();
								gunZoomValue = false;
							}
							gunZoom = nextZoom;
						}
						if(gunZoom)
						{
							GUI.Label(new Rect(Screen.width/2.1f, Screen.height/3.8f, Screen.width/4, Screen.width/4), zoomDistance.ToString(), lDistance);
							bool nextZoomValue = GUI.Toggle(new Rect(Screen.width/4.8f, Screen.height/1.45f, Screen.width/12, Screen.width/12), gunZoomValue, "", btnZoomValue);
							if(nextZoomValue != gunZoomValue)
							{
								if(nextZoomValue == true)
								{
									// The second zoom step narrows the field of view to 20, and
									// turning it off returns to 40.
									Camera.main.fieldOfView = 20;
								}
								else
								{
									Camera.main.fieldOfView = 40;
								}
								gunZoomValue = nextZoomValue;
							}
						}
					}
				}
				else
				{
					if(bulletRemaining <= 0 && reloadWarning.activeInHierarchy)
					{
						reloadWarning.SetActive(false);
					}
				}
				//display target range warning
				if(showNotInRangeLbl == true)
				{
					GUI.Label(new Rect(Screen.width/4.2f, Screen.height/7.2f, Screen.width/2, Screen.width/4), "Enemy not in range\n of this gun", lNotInRange);
				}
			}
			else
			{
				if(bulletRemaining <= 0 && reloadWarning.activeInHierarchy)
				{
					reloadWarning.SetActive(false);
				}
			}
			//player is sitting (reloading) scripts to perform this action
			bool Sit = GUI.Toggle(new Rect(Screen.width/18, Screen.height/2.1f, Screen.width/12, Screen.width/12), isSitting, "", btnSit);
			if(Sit != isSitting)
			{
				if(Sit == true)
				{
					crossHair.enabled = false;
					// Crouching lowers the camera to y = 0.7 and standing restores y = 1.5. The
					// CharacterController is turned off while crouched, and DecreaseHealth ignores
					// normal hits in that state.
					gameObject.transform.position = new Vector3(gameObject.transform.position.x, 0.7f, gameObject.transform.position.z);
					gameObject.GetComponent<CharacterController>().enabled = false;
				}
				else
				{
					crossHair.enabled = true;
					gameObject.transform.position = new Vector3(gameObject.transform.position.x, 1.5f, gameObject.transform.position.z);
					gameObject.GetComponent<CharacterController>().enabled = true;
				}
				isSitting = Sit;
			}
		}
	}
	
	//Start dialog window with this
	void DialogWindow(int windowID)
	{
		GUI.Label(new Rect(0f, windowRect.height / 4.5f, windowRect.width , windowRect.height / 6), "Accept the Mission", lMissionSummary);
		if(GUI.Button(new Rect(windowRect.width/3.05f, windowRect.height/1.5f, windowRect.width/3, windowRect.height/6), "Start", btnStartMission))
		{
			// Starting the mission starts the first enemy wave and the first run toward
			// targetDestinations[1], the initial value of the counter.
			maintainGameState.GetComponent<PauseController>().ChangeGameStatus(7);
			gameObject.GetComponent<AnimTriggers>().enabled = true;
			player[0].SetActive(false);	player[1].SetActive(true);	player[2].SetActive(false);
			animSol = player[1].GetComponent<Animator>();
			GenerateOpponentEnemies();
			//Moving Camera Mechanism
			movementCamera.GetComponent<ThirdPersonCamera>().CameraDirection(true);
			MoveToNextTarget();
			GameObject.Find("__SoundsGame").SendMessage("PlayButtonClickSound");
		}
	}
	void FixedUpdate()
	{
		//Checking the gun state to set allowFire boolean if true to gain next fire or false to wait for action completed
		if(gameStatusCheck == 2)
		{
			// allowFire is driven from the animator. Firing stays blocked while the Fire, Reload
			// or Ready state plays, and "Action" is reset to 0 once the gun has left them.
			currentBaseState = anim.GetCurrentAnimatorStateInfo(0);
			if(currentBaseState.nameHash == fireState || currentBaseState.nameHash == reloadState || currentBaseState.nameHash == readyState)
			{
				allowFire = false;
			}
			else
			{
				anim.SetInteger("Action", 0);
				allowFire = true;
			}
		}
	}
	
	void Update()
	{
		// If either shared grenade flag has been cleared elsewhere, the warnings are hidden and
		// both flags reset together, so the two stay in step.
		if( (SettingsGame.GetMGWarningOn() == 0 || SettingsGame.GetMGWarningEnemy() == 0) && (grenadeWarnings[0].activeInHierarchy || grenadeWarnings[1].activeInHierarchy) )
		{
			grenadeWarnings[0].SetActive(false);
			grenadeWarnings[1].SetActive(false);
			SettingsGame.SetMGWarningOn(0);
			SettingsGame.SetMGWarningEnemy(0);
		}
		if(gameStatusCheck == 2)
		{
			//Ray to target object from the crosshair to fire the bullets on running condition
			RaycastHit hit;
			//Shoot Ray from the camera
			if (Physics.Raycast(Camera.main.transform.position,Camera.main.transform.forward, out hit, bulletRange))
			{
				//zooming the target on ray distance if the zooming option is on
				if(zoomDistance > 0)
				{
					zoomDistance = hit.distance;
				}
				
				if(hit.transform.tag == "EnemyHead" || hit.transform.tag == "SentryGun")
				{
					crossHair.color = Color.red;
					lDistance.normal.textColor = Color.red;
					showNotInRangeLbl = false;
				}
				else if(hit.transform.tag == "EnemyBody" || hit.transform.tag == "SentryGun")
				{
					crossHair.color = Color.red;
					lDistance.normal.textColor = Color.red;
					showNotInRangeLbl = false;
				}
				else
				{
					crossHair.color = Color.white;
					lDistance.normal.textColor = Color.green;
					showNotInRangeLbl = false;
				}
			}
			else if (Physics.Raycast(Camera.main.transform.position,Camera.main.transform.forward, out hit, 5000f))
			{
				//zooming the target on ray distance if the zooming option is on
				if(zoomDistance > 0)
				{
					zoomDistance = hit.distance;
				}
				
				if(hit.transform.tag == "EnemyHead" || hit.transform.tag == "SentryGun")
				{
					crossHair.color = Color.white;
					showNotInRangeLbl = true;
				}
				else if(hit.transform.tag == "EnemyBody" || hit.transform.tag == "SentryGun")
				{
					crossHair.color = Color.white;
					showNotInRangeLbl = true;
				}
				else
				{
					crossHair.color = Color.white;
					showNotInRangeLbl = false;
				}
			}
			else
			{
				crossHair.color = Color.white;
				lDistance.normal.textColor = Color.green;
				showNotInRangeLbl = false;
			}
		}
		//player (Soldier) running to the target: update his movement animation until he arrives
		else if(gameStatusCheck == 7 && player[1].activeInHierarchy)
		{
			// Arrival needs both the TargetDestination trigger and the agent having nearly
			// stopped. This keeps the hand-over from starting while the soldier is still sliding
			// into place.
			if(agent.velocity.magnitude < 0.01f && reachedAtTarget == true)
			{
				animSol.SetFloat("Speed", 0);
				SoldierReachedAtTarget();
			}
			else
			{
				animSol.SetFloat("Speed", agent.velocity.magnitude);
				float angle = Vector3.Angle(agent.velocity.normalized, gameObject.transform.forward);
				// Vector3.Angle is unsigned (0..180). The sign comes from comparing x components
				// only.
				if(agent.velocity.normalized.x < gameObject.transform.forward.x)
				{
					angle *= -1;
				}
				// Maps the signed angle onto 0..1 for the "Direction" parameter. Straight ahead
				// (0°) gives 0.5. A turn the other way of 90° gives (-90+180)/360 = 0.25. One of
				// +90° gives 0.75.
				angle = (angle + 180) % 360;
				angle /= 360;
				animSol.SetFloat("Direction", angle);
			}
		}
	}
	
	//Moves to the immediat target 
	void MoveToNextTarget()
	{
		maintainGameState.GetComponent<PauseController>().ChangeGameStatus(7);
		crossHair.enabled = false;
		gameObject.GetComponent<NavMeshAgent>().enabled = true;
		FirstPersonControl firstPersonController = gameObject.GetComponent("FirstPersonControl") as FirstPersonControl;
		firstPersonController.enabled = false;
		reloadWarning.renderer.enabled = false;
		missileWarnings[0].renderer.enabled = false;
		missileWarnings[1].renderer.enabled = false;
		grenadeWarnings[0].guiTexture.enabled = false;
		grenadeWarnings[1].guiTexture.enabled = false;
		if(zoomDistance > 0)
		{
			gunZoom = false;
			// Back to the unzoomed scope view, as on a reload. The zoomed crosshair is left enabled
			// for its next use, and the new one stays hidden until AfterSmoothCameraMovement.
			crossHair.enabled = true;
			crossHair = weapons.GetComponent<GunCollection>().ActiveCrossHair(1).GetComponent<GUITexture>();
			crossHair.enabled = false;
		}
		if (animSol == null)
		{
			print("Soldier Animator is Null, assign again: ");
			animSol = player[1].GetComponent<Animator>();
		}
		agent = GetComponent<NavMeshAgent>();
		if(agent == null)
		{
			print("PlayerSoldier NavMeshAgent is Null, assign again: ");
			agent = GetComponent<NavMeshAgent>();
		}
		// targetDestinationCount must already hold the new index. reachedAtTarget is cleared so
		// that only the next TargetDestination trigger counts.
		agent.SetDestination(targetDestinations[targetDestinationCount].position);
		reachedAtTarget = false;
	}
	//Run this when soldier reachs at the point where he have to perform his animations 
	void SoldierReachedAtTarget()
	{
		player[1].SetActive(false);
		if(targetDestinationCount == 0)
		{
			Vector3 temporary = enemyGeneratePoint.transform.position;
			// At either end post the player faces 14 units to one side of the spawn point: left of
			// it at index 0, right of it at the last index.
			temporary.x -= 14;
			transform.LookAt(temporary);
		}
		else if(targetDestinationCount == (targetDestinations.Length - 1))
		{
			Vector3 temporary = enemyGeneratePoint.transform.position;
			temporary.x += 14;
			transform.LookAt(temporary);
		}
		else
		{
			transform.LookAt(enemyGeneratePoint.transform);
		}
		// The smoothing camera takes over from here and calls AfterSmoothCameraMovement when it
		// finishes.
		smoothingCamera.SetActive(true);
		smoothingCamera.GetComponent<TP2FPCamera>().StartSmoothingProcess();
	}
	//camera smoothing complete on its set points and now it wait for player to give control to it.
	public void AfterSmoothCameraMovement()
	{
		// This reverses MoveToNextTarget: aiming status, warnings shown, standing height,
		// CharacterController and first-person control on, NavMeshAgent off, and the first-person
		// bodies player[0] and player[2] back in place of the soldier.
		maintainGameState.GetComponent<PauseController>().ChangeGameStatus(2);
		agent.Stop();
		reloadWarning.renderer.enabled = true;
		missileWarnings[0].renderer.enabled = true;
		missileWarnings[1].renderer.enabled = true;
		grenadeWarnings[0].guiTexture.enabled = true;
		grenadeWarnings[1].guiTexture.enabled = true;
		isSitting = false;
		crossHair.enabled = true;
		gameObject.transform.position = new Vector3(gameObject.transform.position.x, 1.5f, gameObject.transform.position.z);
		gameObject.GetComponent<CharacterController>().enabled = true;
		crossHair.enabled = true;
		gameObject.GetComponent<NavMeshAgent>().enabled = false;
		FirstPersonControl firstPersonController = gameObject.GetComponent("FirstPersonControl") as FirstPersonControl;
		firstPersonController.enabled = true;
		reachedAtTarget = false;
		gameObject.GetComponent<AnimTriggers>().enabled = false;
		smoothingCamera.SetActive(false);
		player[0].SetActive(true);	player[1].SetActive(false); player[2].SetActive(true);
		// The facing is set again after the first-person bodies are re-enabled, using the same
		// rule as SoldierReachedAtTarget.
		player[0].transform.GetChild(0).gameObject.GetComponent<GunCollection>().PlayAnim();
		if(targetDestinationCount == 0)
		{
			Vector3 temporary = enemyGeneratePoint.transform.position;
			temporary.x -= 14;
			transform.LookAt(temporary);
		}
		else if(targetDestinationCount == (targetDestinations.Length - 1))
		{
			Vector3 temporary = enemyGeneratePoint.transform.position;
			temporary.x += 14;
			transform.LookAt(temporary);
		}
		else
		{
			transform.LookAt(enemyGeneratePoint.transform);
		}
	}
	
	void OnTriggerEnter (Collider col)
	{
		if(col.gameObject.tag == "TargetDestination")
		{
			reachedAtTarget = true;
		}
	}
	
	//increment the enemy kill counter to display on the player screen
	public void EnemyKilled()
	{
		enemyKilledCount ++;
		// Victory needs every enemy of the level to be generated and killed. A kill that comes
		// while waves are still pending only updates the counter.
		if(enemyGeneratedCount >= totalEnemiesOfThisLevel && enemyKilledCount == enemyGeneratedCount)
		{
			maintainGameState.GetComponent<PauseController>().ChangeGameStatus(4);
			player[0].SetActive(false);	player[1].SetActive(true);	player[2].SetActive(false);
			animSol = player[1].GetComponent<Animator>();
			animSol.SetBool("Victory",true);
			crossHair.enabled = false;
			movementCamera.GetComponent<ThirdPersonCamera>().PlayerFront();
			GameObject.Find("__SoundsGame").SendMessage("SuccessHitMsg");
			
			reloadWarning.renderer.enabled = false;
			missileWarnings[0].renderer.enabled = false;
			missileWarnings[1].renderer.enabled = false;
			grenadeWarnings[0].guiTexture.enabled = false;
			grenadeWarnings[1].guiTexture.enabled = false;
			// The victory animation plays for 6 seconds, and then the GameOver scene loads.
			Invoke ("PlayerDeath", 6);
		}
	}
	void PlayerDeath()
	{
		Application.LoadLevel("GameOver");
	}
	///Start generating enemies logic on game start
	//set the mission location in the map box named EnemyGeneratePoint
	void GenerateOpponentEnemies()
	{
		if(enemyGeneratedCount < totalEnemiesOfThisLevel)
		{
			// New enemies come only while fewer than newEnemiesGenerationDifference are alive
			// (generated minus killed). Otherwise the check is retried after 10 s instead of 24 s.
			if((enemyGeneratedCount - enemyKilledCount) < newEnemiesGenerationDifference)
			{
				if(genEnemy == true)
				{
					enemyWaveCount ++;
					whichEnemy ++;
					if(SettingsGame.GetGameLevel() == 1)
					{
						whichEnemy = 1;
					}
					else if(whichEnemy < 1 || whichEnemy > 2)
					{
						whichEnemy = 1;
					}
					// Every fifth wave uses type 3. Level 1 always uses type 1, and other levels
					// alternate types 1 and 2.
					if(enemyWaveCount == 5)
					{
						enemyWaveCount = 0;
						whichEnemy = 3;
					}
					GenerateThisEnemy();
				}
				// Rescheduling stops for good once enemyGeneratedCount reaches the level total. A
				// wave can overshoot that total, because GenerateThisEnemy does not check it.
				Invoke ("GenerateOpponentEnemies", 24);
			}
			else
			{
				Invoke ("GenerateOpponentEnemies", 10);
			}
		}
	}

	//Enemy wating pool selector
	int enemyWaveCount = 0;
	int whichEnemy = 0;
	int enemyMoveTowards = 0;
	
	void GenerateThisEnemy()
	{
		// Schedules itself again every 2.5 s before choosing an index. Each enemy type then
		// cancels the repeat once enemyMoveTowards reaches the top of its range.
		Invoke ("GenerateThisEnemy", 2.5f);
		// Each type has its own index range for enemyMoveTowards: 1 → 0..2, 2 → 3..5, 3 → 6..8,
		// 4 → 9..10, 5 → 9 only. An index outside the range restarts at its low end. Type 1, for example,
		// spawns indices 0, 1 and 2 over three calls, and the repeat is cancelled on the call that
		// spawns 2.
		switch(whichEnemy)
		{
		case 1:
			if(enemyMoveTowards < 0 || enemyMoveTowards > 2)
			{
				enemyMoveTowards = 0;
			}
			else if(enemyMoveTowards >= 2)
			{
				CancelInvoke("GenerateThisEnemy");
			}
			break;
		case 2:
			if(enemyMoveTowards < 3 || enemyMoveTowards > 5)
			{
				enemyMoveTowards = 3;
			}
			else if(enemyMoveTowards >= 5)
			{
				CancelInvoke("GenerateThisEnemy");
			}
			break;
		case 3:
			if(enemyMoveTowards < 6 || enemyMoveTowards > 8)
			{
				enemyMoveTowards = 6;
			}
			else if(enemyMoveTowards >= 8)
			{
				CancelInvoke("GenerateThisEnemy");
			}
			break;
		case 4:
			if(enemyMoveTowards < 9 || enemyMoveTowards > 10)
			{
				enemyMoveTowards = 9;
			}
			else if(enemyMoveTowards >= 10)
			{
				CancelInvoke("GenerateThisEnemy");
			}
			break;
		case 5:
			if(enemyMoveTowards != 9)
			{
				enemyMoveTowards = 9;
			}
			CancelInvoke("GenerateThisEnemy");
			break;
		default:
			if(enemyMoveTowards < 0 || enemyMoveTowards > 2)
			{
				enemyMoveTowards = 0;
			}
			CancelInvoke("GenerateThisEnemy");
			break;
		}
		
		// The spawn happens on every call, including the one that cancels the repeat.
		// enemyGeneratedCount therefore grows by one per call.
		enemyGeneratePoint.GetComponent<GenerateEnemies>().GenerateEnemyAt(whichEnemy, enemyMoveTowards);
		enemyMoveTowards ++;
		enemyGeneratedCount ++;
	}
	
	/// <summary>
	/// Codes 1 and any unknown value spawn a type 5 enemy, and code 2 spawns a type 4 one. This
	/// also sets whichEnemy for the waves that follow.
	/// </summary>
	void PlayerIsSittingForLongTime(int num)
	{
		switch(num)
		{
		case 1:
			//will call heavy attack functions
			whichEnemy = 5;
			GenerateThisEnemy();
			break;
		case 2:
			//will call no damage functions
			whichEnemy = 4;
			GenerateThisEnemy();
			break;
		default:
			//will call heavy damage functions
			whichEnemy = 5;
			GenerateThisEnemy();
			break;
		}
	}
}
