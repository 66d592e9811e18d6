// The gameplay scene's part: the ground, the player's posts, the player with his guns and bodies, the
// cameras, the game state, the environment, the missile launchers and the enemy spawn point with its
// enemy kinds, joined as the scripts expect to find them. The animators' states stand for the
// controller assets.
using UnityEngine;

public static partial class Scenes
{
	static void BuildGame()
	{
		Common();
		GameObject ground = Make("Ground", null, Vector3.zero);
		ground.tag = "Terrain";
		// The box is centred half a metre down and is 1 m high, so it spans y -1 to 0 and its top
		// is level with y 0, where the posts, spawn and cover points stand.
		Box(ground, new Vector3(0, -0.5f, 0), new Vector3(200, 1, 200), false);

		Transform[] posts = new Transform[3];
		for (int i = 0; i < 3; i++)
		{
			// Posts stand at x -6, 0 and 6 (6·i − 6); each trigger box is centred 1 m up and 2 m
			// high, so it covers y 0 to 2.
			GameObject post = Make("Post" + i, null, new Vector3(6 * i - 6, 0, 0));
			post.tag = "TargetDestination";
			Box(post, new Vector3(0, 1, 0), new Vector3(1.5f, 2, 1.5f), true);
			posts[i] = post.transform;
		}
		// Sit is held in no field here; it stands midway between Post1 (x 0) and Post2 (x 6).
		Box(Make("Sit", null, new Vector3(3, 0, 0)), new Vector3(0, 1, 0), new Vector3(1, 2, 2), true);

		// Warnings on the player's screen.
		GameObject reloadWarning = Make("ReloadWarning", null, Vector3.zero);
		Add<Renderer>(reloadWarning);
		// The player gets both pairs, the launcher the missile warnings and every enemy kind the
		// grenade warnings, so all of them switch the same objects; only the reload warning starts
		// active.
		GameObject[] missileWarnings = new GameObject[2], grenadeWarnings = new GameObject[2];
		for (int i = 0; i < 2; i++)
		{
			missileWarnings[i] = Make("MissileWarning" + i, null, Vector3.zero);
			Add<Renderer>(missileWarnings[i]);
			missileWarnings[i].SetActive(false);
			grenadeWarnings[i] = Make("GrenadeWarning" + i, null, Vector3.zero);
			Add<GUITexture>(grenadeWarnings[i]);
			grenadeWarnings[i].SetActive(false);
		}

		// Prefab takes the object out of the scene, so this and the later prefabs are never
		// updated themselves and serve only as templates for copies.
		GameObject explosion = Engine.Prefab(Make("GrenadeExplosion", null, Vector3.zero));
		Add<AudioSource>(explosion);
		Add<GrenadeEffect>(explosion);
		// Centred 1 m up and 4 m high, the trigger spans y -1 to 3 and 4 m each way in x and z.
		Box(explosion, new Vector3(0, 1, 0), new Vector3(8, 4, 8), true);
		GameObject shell = Engine.Prefab(Make("BulletShell", null, Vector3.zero));
		Add<AudioSource>(shell);
		Add<BulletShell>(shell);
		Add<Rigidbody>(shell);
		Add<RemoveBody>(shell);
		GameObject[] hitEffects = new GameObject[5];
		// Index 0 (blood) gets a particle effect and no sound, each other surface an AudioSource;
		// the player and every enemy kind get this one array, so they share its order.
		string[] hitNames = { "BloodHit", "ConcreteHit", "DirtHit", "WoodHit", "MetalHit" };
		for (int i = 0; i < 5; i++)
		{
			hitEffects[i] = Engine.Prefab(Make(hitNames[i], null, Vector3.zero));
			if (i == 0) Effect(hitEffects[i], false);
			else Add<AudioSource>(hitEffects[i]);
			DestroyObject remove = Add<DestroyObject>(hitEffects[i]);
			remove.auto = true;
			remove.destroyAfter = 2;
		}

		// The player.
		GameObject player = Make("Player", null, new Vector3(0, 1.5f, -8));
		player.tag = "Player";
		ActivityPlayer activity = Add<ActivityPlayer>(player);
		// The agent starts off, and only enabled agents are moved each frame.
		Add<NavMeshAgent>(player).enabled = false;
		// With the player at y 1.5, the controller, centred 0.6 m down and 1.8 m tall, spans local
		// -1.5 to 0.3, so its bottom rests on the ground at y 0.
		Box(player, new Vector3(0, -0.6f, 0), new Vector3(0.8f, 1.8f, 0.8f), false, true);
		AnimTriggers triggers = Add<AnimTriggers>(player);
		triggers.enabled = false;
		Add<FirstPersonControl>(player);
		Add<AudioSource>(player);
		Make("SentryTarget", player, Vector3.zero);
		// The camera sits 0.1 m above the player's origin; the MainCamera tag makes it Camera.main
		// while its Camera is enabled.
		GameObject mainCamera = Make("Main Camera", player, new Vector3(0, 0.1f, 0));
		mainCamera.tag = "MainCamera";
		Add<Camera>(mainCamera);
		Make("MyPlayerCh", player, new Vector3(0, 1.5f, -4));
		Make("MyPlayerChSitR", player, new Vector3(1.5f, 0.5f, -3));
		Make("MyPlayerChSitL", player, new Vector3(-1.5f, 0.5f, -3));
		// This point stands 3 m ahead of the player and is turned to look back along -z toward
		// him; the other three keep the player's heading.
		Make("MyPlayerChFront", player, new Vector3(0, 0, 3)).transform.rotation = Quaternion.LookRotation(new Vector3(0, 0, -1));

		GameObject body = Make("FirstPersonBody", player, Vector3.zero);
		GameObject weapons = Make("Weapons", body, new Vector3(0.2f, -0.1f, 0.3f));
		Add<AudioSource>(weapons);
		GunCollection collection = Add<GunCollection>(weapons);
		collection.bulletShell = shell;
		// Guns fills collection.guns and returns the effects by kind in its own kinds order, so
		// effects[0] to effects[4] must stay matched to light, flash, smoke, trace and debris.
		GameObject[][] effects = Guns(weapons, player, out collection.guns);
		collection.muzzleLight = effects[0];
		collection.muzzleFlash = effects[1];
		collection.gunSmoke = effects[2];
		collection.bulletTrace = effects[3];
		collection.bulletDebris = effects[4];
		collection.gunCrossHair = new GameObject[3];
		for (int i = 0; i < 3; i++)
		{
			collection.gunCrossHair[i] = Make("CrossHair" + i, weapons, Vector3.zero);
			Add<GUITexture>(collection.gunCrossHair[i]);
		}
		// Set 1.5 m below the player's origin, the soldier's feet are at ground level, y 0.
		GameObject soldier = Make("Soldier", player, new Vector3(0, -1.5f, 0));
		// Die is entered while the Die parameter is true, lasts 3 s and at 1 s sends PlayerDeath,
		// with no argument, to the soldier's scripts.
		Add<Animator>(soldier).AddState("Base Layer.Die", "Die", true, 3, 1f, "PlayerDeath", null);
		Add<AnimationReuse>(soldier);
		soldier.SetActive(false);
		GameObject hands = Make("FirstPersonHands", player, Vector3.zero);
		GameObject painFade = Engine.Prefab(Make("PainFade", null, Vector3.zero));
		// The script points at its own prefab; copying remaps references inside the original, so
		// each copy's painFadeObj is that copy.
		Add<PainFade>(painFade).painFadeObj = painFade;

		// The cameras.
		GameObject movementCamera = Make("ThirdPersonCamera", null, new Vector3(0, 3, -12));
		Add<ThirdPersonCamera>(movementCamera);
		SmoothFollow follow = Add<SmoothFollow>(movementCamera);
		follow.target = player.transform;
		follow.enabled = false;
		GameObject smoothingCamera = Make("SmoothingCamera", null, Vector3.zero);
		TP2FPCamera smoothing = Add<TP2FPCamera>(smoothingCamera);
		smoothing.cameraFromTo = new GameObject[] { movementCamera, mainCamera };
		smoothing.responderAfterSmoothing = player;
		smoothingCamera.SetActive(false);
		// This must come after the soldier's Add<Animator>, since GetComponent returns the
		// animator that holds the Die state.
		triggers.anim = soldier.GetComponent<Animator>();
		triggers.siitingCam = movementCamera;

		// The game state with the pieces that later levels switch on, and the environment.
		GameObject state = Make("GameState", null, Vector3.zero);
		PauseController pause = Add<PauseController>(state);
		// Each starts inactive under GameState, so its components get no Awake or updates until a
		// script activates it.
		pause.environmentChange = new GameObject[3];
		for (int i = 0; i < 3; i++)
		{
			pause.environmentChange[i] = Make("EnvironmentChange" + i, state, Vector3.zero);
			pause.environmentChange[i].SetActive(false);
		}
		ChangeEnvironment environment = Add<ChangeEnvironment>(Make("Environment", null, Vector3.zero));
		// Blank assets named by prefix and index, e.g. Wall0 to Wall2: three wall materials with
		// three textures per side, ten building materials and four textures for each of three
		// buildings.
		environment.walls = Materials("Wall", 3);
		environment.leftWall = Textures("LeftWall", 3);
		environment.frontWall = Textures("FrontWall", 3);
		environment.rightWall = Textures("RightWall", 3);
		environment.building = Materials("Building", 10);
		environment.building1 = Textures("BuildingA", 4);
		environment.building2 = Textures("BuildingB", 4);
		environment.building3 = Textures("BuildingC", 4);

		// The missile launchers.
		GameObject launcher = Make("MissileLauncher", null, new Vector3(15, 0, 25));
		MissileGeneration missiles = Add<MissileGeneration>(launcher);
		missiles.missiles = new GameObject[] { Make("MissileSlot0", launcher, new Vector3(0, 1, 0)), Make("MissileSlot1", launcher, new Vector3(2, 1, 0)) };
		// As a child of the launcher at (15, 0, 25), the offset (-7, 12, -10) puts this target at
		// (8, 12, 15) in the world.
		missiles.missileInitialTarget = Make("MissileInitialTarget", launcher, new Vector3(-7, 12, -10));
		missiles.playerTarget = player;
		missiles.missileWarnings = missileWarnings;
		GameObject missile = Engine.Prefab(Make("Missile", null, Vector3.zero));
		Add<AudioSource>(missile);
		// Gravity is off, so the missile does not fall on its own.
		Add<Rigidbody>(missile).useGravity = false;
		MissileEffect flight = Add<MissileEffect>(missile);
		flight.grenadeExplosion = explosion;
		flight.launchEffects = new GameObject[3];
		for (int i = 0; i < 3; i++) flight.launchEffects[i] = Effect(Make("LaunchEffect" + i, missile, Vector3.zero), false);
		missiles.missileToLaunch = missile;

		// The enemies: three kinds, their spawn points and cover points.
		GameObject spawn = Make("EnemyGeneratePoint", null, new Vector3(0, 0, 20));
		GenerateEnemies generate = Add<GenerateEnemies>(spawn);
		generate.generateDestinations = new Transform[3];
		// Spawn points at x -4, 0, 4 (4·i − 4) and z 16, 17, 16, the middle one a metre farther by
		// i % 2.
		for (int i = 0; i < 3; i++) generate.generateDestinations[i] = Make("SpawnPoint" + i, null, new Vector3(4 * i - 4, 0, 16 + (i % 2))).transform;
		Transform[] covers = new Transform[6];
		// Two rows of three: i 0–2 give x -5, 0, 5 at z 11; i 3–5 add 2 m to both, giving x -3, 2,
		// 7 at z 13.
		for (int i = 0; i < 6; i++) covers[i] = Make("Cover" + i, null, new Vector3(5 * (i % 3) - 5 + (i / 3) * 2, 0, 11 + (i / 3) * 2)).transform;
		GameObject headShot = Engine.Prefab(Make("HeadShot", null, Vector3.zero));
		DestroyObject headShotRemove = Add<DestroyObject>(headShot);
		headShotRemove.auto = true;
		headShotRemove.destroyAfter = 1;
		GameObject grenade = Engine.Prefab(Make("Grenade", null, Vector3.zero));
		GrenadeEffect grenadeModel = Add<GrenadeEffect>(grenade);
		grenadeModel.isModel = true;
		grenadeModel.grenadeExplosion = explosion;
		Add<Rigidbody>(grenade);
		generate.dummyEnemy = new GameObject[3];
		for (int i = 0; i < 3; i++)
		{
			// Enemy kind i gets strength i + 1, so dummyEnemy[0] to [2] are Enemy1 to Enemy3, all
			// sharing the covers, hit effects, head-shot text, grenade, warnings and shell.
			generate.dummyEnemy[i] = Enemy(i + 1, covers, hitEffects, headShot, grenade, grenadeWarnings, shell);
		}

		// Filled in last; no script wakes while the builder runs, because the scene is activated
		// only after it returns.
		activity.maintainGameState = state;
		activity.player = new GameObject[] { body, soldier, hands };
		activity.weapons = weapons;
		activity.bulletHitEffects = hitEffects;
		activity.painFadeObj = painFade;
		activity.reloadWarning = reloadWarning;
		activity.missileWarnings = missileWarnings;
		activity.grenadeWarnings = grenadeWarnings;
		activity.targetDestinations = posts;
		activity.enemyGeneratePoint = spawn.transform;
		activity.movementCamera = movementCamera;
		activity.smoothingCamera = smoothingCamera;
	}

	// Five guns under the weapons object, the burst gun at index 2 and the scoped one last, each with
	// its light, flash, smoke, trace and debris effects; returns the effects by kind, then gun.
	static GameObject[][] Guns(GameObject weapons, GameObject player, out GameObject[] guns)
	{
		string[] names = { "Pistol", "SubmachineGun", "AssaultRifle", "Shotgun", "SniperRifle" };
		// Stats line up with names by index; each gun starts with four magazines in reserve, e.g.
		// 48 rounds for the pistol and 20 for the sniper rifle.
		int[] magazines = { 12, 30, 30, 8, 5 }, ranges = { 60, 80, 100, 40, 200 }, damages = { 20, 25, 30, 60, 100 };
		string[] kinds = { "MuzzleLight", "MuzzleFlash", "GunSmoke", "BulletTrace", "BulletDebris" };
		GameObject[][] effects = new GameObject[5][];
		guns = new GameObject[5];
		for (int k = 0; k < 5; k++) effects[k] = new GameObject[5];
		for (int i = 0; i < 5; i++)
		{
			GameObject go = Make(names[i], weapons, Vector3.zero);
			// Enemies pass no player, so their guns get no Gun, animator or reload script, only
			// the five effect objects.
			if (player != null)
			{
				Gun gun = Add<Gun>(go);
				gun.magazineBulletLimit = magazines[i];
				gun.remainingTotalBullets = magazines[i] * 4;
				gun.bulletRange = ranges[i];
				gun.bulletDamage = damages[i];
				gun.haveZoom = i == 4;
				gun.anim = Add<Animator>(go);
				gun.anim.AddState("Base Layer.Fire", "Action", 1, 0.25f);
				// Reload is entered while Action is 3 and lasts 1.5 s; its PlayerStandAfterReload
				// event, due at the same 1.5 s, still fires, since due events are sent before a
				// state ends.
				gun.anim.AddState("Base Layer.Reload", "Action", 3, 1.5f, 1.5f, "PlayerStandAfterReload", null);
				Add<Animation>(go);
				Add<StandUpReload>(go).player = player;
			}
			// Each effect sits 0.5 m ahead of its gun; only the muzzle light (k 0) gets a Light,
			// the others a particle emitter.
			for (int k = 0; k < 5; k++) effects[k][i] = Effect(Make(kinds[k], go, new Vector3(0, 0, 0.5f)), k == 0);
			// Every gun starts inactive, so none shows until a script switches one on.
			go.SetActive(false);
			guns[i] = go;
		}
		return effects;
	}

	static GameObject Effect(GameObject go, bool light)
	{
		if (light) Add<Light>(go).enabled = false;
		else Add<ParticleEmitter>(go);
		Add<GunShotEffect>(go).isLight = light;
		return go;
	}

	static GameObject Enemy(int strength, Transform[] covers, GameObject[] hitEffects, GameObject headShot, GameObject grenade, GameObject[] grenadeWarnings, GameObject shell)
	{
		GameObject go = Engine.Prefab(Make("Enemy" + strength, null, Vector3.zero));
		ActivityEnemy enemy = Add<ActivityEnemy>(go);
		enemy.enemyStrength = strength;
		enemy.targetDestinations = covers;
		enemy.bulletHitEffects = hitEffects;
		enemy.headShotText = headShot;
		enemy.grenade = grenade;
		enemy.grenadeWarnings = grenadeWarnings;
		Add<NavMeshAgent>(go);
		Animator anim = Add<Animator>(go);
		// Shoot lasts 1 s and at 0.3 s sends EnemyShoot with the argument 2; states are tried in
		// the order added, so Shoot wins if GrenadeThrow's parameter is true as well.
		anim.AddState("Base Layer.Shoot", "Shoot", true, 1, 0.3f, "EnemyShoot", 2);
		// GrenadeThrow lasts 1.5 s, sending EnemyThrowingGrenade at 0.8 s and
		// EnemyThrowingGrenadeEnd at 1.4 s, neither with an argument.
		anim.AddState("Base Layer.GrenadeThrow", "GrenadeThrow", true, 1.5f, 0.8f, "EnemyThrowingGrenade", null, 1.4f, "EnemyThrowingGrenadeEnd", null);
		anim.AddState("Base Layer.Die", "Die", true, 2);
		Box(go, new Vector3(0, 1, 0), new Vector3(0.8f, 2, 0.8f), false, true);
		Add<AnimTriggers>(go).anim = anim;
		Add<AnimationReuse>(go);
		enemy.headCol = Make("Head", go, new Vector3(0, 1.7f, 0));
		enemy.headCol.tag = "EnemyHead";
		// The head box spans y 1.55 to 1.85 and the body box 0.3 to 1.5, so the two tagged boxes
		// never overlap.
		Box(enemy.headCol, Vector3.zero, new Vector3(0.3f, 0.3f, 0.3f), false);
		enemy.bodyCol = Make("Body", go, new Vector3(0, 0.9f, 0));
		enemy.bodyCol.tag = "EnemyBody";
		Box(enemy.bodyCol, Vector3.zero, new Vector3(0.6f, 1.2f, 0.6f), false);
		enemy.enemyShootingPoint = Make("ShootingPoint", go, new Vector3(0, 1.4f, 0.4f));
		enemy.enemyHealthBar = Make("HealthBar", go, new Vector3(0, 2.1f, 0));
		Add<UISlider>(enemy.enemyHealthBar);
		Add<SliderBarHealthBar>(enemy.enemyHealthBar);
		Make("Bar", enemy.enemyHealthBar, Vector3.zero);
		Make("Background", enemy.enemyHealthBar, Vector3.zero);
		enemy.weapons = Make("EnemyWeapons", go, new Vector3(0.2f, 1.3f, 0.3f));
		Add<AudioSource>(enemy.weapons);
		GunCollectionEnemy guns = Add<GunCollectionEnemy>(enemy.weapons);
		GameObject[][] effects = Guns(enemy.weapons, null, out guns.guns);
		guns.muzzleLight = effects[0];
		guns.muzzleFlash = effects[1];
		guns.gunSmoke = effects[2];
		guns.bulletTrace = effects[3];
		guns.bulletDebris = effects[4];
		guns.bulletShell = shell;
		guns.shootSound = new AudioClip[] { Clip("shoot0"), Clip("shoot1"), Clip("shoot2"), Clip("shoot3"), Clip("shoot4") };
		enemy.grenadeThrowPosition = Make("GrenadeThrowPoint", go, new Vector3(0, 1.8f, 0.4f));
		// Copies take the source's active flag, so every spawned enemy starts inactive until a
		// script activates it.
		go.SetActive(false);
		return go;
	}

	static Material[] Materials(string name, int count)
	{
		Material[] all = new Material[count];
		for (int i = 0; i < count; i++) all[i] = new Material { name = name + i };
		return all;
	}

	static Texture[] Textures(string name, int count)
	{
		Texture[] all = new Texture[count];
		for (int i = 0; i < count; i++) all[i] = new Texture2D { name = name + i };
		return all;
	}
}
