using UnityEngine;

public class Gun : MonoBehaviour {

	public Animator anim;
	public AudioClip shootSound;
	public int magazineBulletLimit = 0;
	public bool haveZoom = false;
	public int bulletRange = 0;
	public int bulletDamage = 0;
	public float delayInTwoShoots = 0f;
	public int remainingTotalBullets = 0;
	private int remainingBulletsInCurrentMagzine = 0;
	private bool autoReload = false;

	/// <summary>
	/// Setting this to zero reloads only when autoReload is true.
	/// </summary>
	public int RemainingBulletsInCurrentMagzine {
		get { return remainingBulletsInCurrentMagzine; }
		set { 
			remainingBulletsInCurrentMagzine = value;
			if (remainingBulletsInCurrentMagzine == 0 && autoReload)
					AutoReloadGun();
		}
	}

	/// <summary>
	/// Reloads only if a full magazine remains in reserve, e.g. limit 30, reserve 45 leaves reserve
	/// 15 and magazine 30. Tells whether it reloaded.
	/// </summary>
	public bool AutoReloadGun(){
		if(remainingTotalBullets >= magazineBulletLimit){
			anim.SetInteger("Action", 3);
			remainingTotalBullets -= magazineBulletLimit;
			RemainingBulletsInCurrentMagzine = magazineBulletLimit;
			return true;
		}
		return false;
	}

	public void DecreaseBullet(){
		RemainingBulletsInCurrentMagzine -= 1;
	}

	public void AmmoPicked(){
		// Each pickup adds two magazines, e.g. limit 30 adds 60.
		remainingTotalBullets += magazineBulletLimit*2;
	}

	void Awake () {
		// Awake runs before Start, so every gun begins with a full magazine.
		RemainingBulletsInCurrentMagzine = magazineBulletLimit;
	}

	// Use this for initialization
	void Start () {
		if(anim == null){
			print ("Gun Animator is Null");
		}
	}
	
	// Update is called once per frame
	void Update () {
	}
}
