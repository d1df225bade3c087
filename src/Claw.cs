/*
 * Runs a claw's shoot-and-return cycle with iTween, moving the claw on its local y axis while
 * three gears from the PlayerScript on "Player" spin in loops. StartMove sends the claw out to
 * ClawShootDis. If nothing is caught, moveBack brings it home. If the trigger touches an "enemy"
 * while the player is moving, that object is parented, frozen and hauled back at a speed set by
 * its weight. Both returns finish in moveDone, which credits any held doll and resumes the player.
 * Update watches isover and drops whatever is held.
 */
using UnityEngine;

public class Claw : MonoBehaviour {
    /// <summary>
    /// Found by name in Start; every method reads settings and gears from it, so a scene without a
    /// "Player" object holding PlayerScript throws there.
    /// </summary>
    private PlayerScript P0;

		public GameObject CurrentTarget;
	public bool isCatch;
	/// <summary>
	/// Gear1 turns by R and Gear2 and Gear3 by twice R, with the sign flipped between the outgoing
	/// and returning legs so the gears reverse direction.
	/// </summary>
	public float R;
	public AudioSource audiosource;
	public AudioSource audiosource2;
	public AudioSource audiosource0;
	public AudioClip sound;
	public AudioClip sound2;
	public float vol;

	   Animator myani;
    public float getspeed;
	/// <summary>
	/// Reset to 1 in Start, so an inspector value is overwritten; it scales only the loaded return
	/// speed.
	/// </summary>
	public float Power;
	void Start() {
		P0 = GameObject.Find("Player").GetComponent<PlayerScript>();

		myani = GetComponent<Animator>();
        myani.Play("ClawAni");
        P0.GuideLine.SetActive(false);

		Power =1;
	}
	void OnTriggerEnter2D(Collider2D other) {
		// isCatch stays true for the whole return leg, so a claw already hauling something, or
		// returning empty, cannot grab a second object.
		if (!isCatch && P0.isMoving && other.CompareTag("enemy")) {
			CurrentTarget = other.gameObject;
            myani.CrossFade("ClawGet", 1);

            // Parenting makes the caught object ride along with the claw's tween, and zeroing
            // localPosition snaps it to the claw's origin.
            other.transform.SetParent(this.transform);

			other.transform.localPosition = Vector3.zero;

			// Stopping the outgoing tweens first keeps the old MoveTo from later firing its
			// moveBack completion alongside the new return.
			iTween.Stop(this.gameObject);
			iTween.Stop(P0.Gear1);
			iTween.Stop(P0.Gear2);
			iTween.Stop(P0.Gear3);
		
			audiosource2.enabled = false;
			audiosource.enabled = true;
			audiosource0.PlayOneShot(sound, vol);

			 // For example, Power 1, ClawSpeed 4 and wieght 2 give getspeed 2, so heavier dolls
			 // come back slower; the gears then spin at 10, 20 and 15 times that.
			 getspeed = Power*P0.ClawSpeed * 1 / CurrentTarget.GetComponent<Doll>().wieght;
			iTween.MoveTo(this.gameObject, iTween.Hash("y", -2f, "islocal", true, "speed", getspeed, "easetype", "linear", "oncomplete", "moveDone"));

			iTween.RotateAdd(P0.Gear1, iTween.Hash("z", -R, "easetype", P0.ClawEase, "speed", getspeed * 10 , "islocal", true, "looptype", iTween.LoopType.loop));
			iTween.RotateAdd(P0.Gear2, iTween.Hash("z", R * 2, "easetype", P0.ClawEase, "speed", getspeed * 20, "islocal", true, "looptype", iTween.LoopType.loop));
			iTween.RotateAdd(P0.Gear3, iTween.Hash("z", R * 2, "easetype", P0.ClawEase, "speed", getspeed * 15, "islocal", true, "looptype", iTween.LoopType.loop));

			// Kinematic with zero velocity keeps physics from pulling the object away from the
			// claw while it is carried.
			CurrentTarget.GetComponent<Rigidbody2D>().bodyType = RigidbodyType2D.Kinematic;
			CurrentTarget.GetComponent<Rigidbody2D>().velocity = Vector2.zero;
			isCatch = true;

            iTween.PunchScale(CurrentTarget, iTween.Hash("amount", CurrentTarget.transform.localScale*1.5f, "time", 2));

			      
		}
	}

	/// <summary>
	/// While isover holds, WhenOver runs every frame; after the first release CurrentTarget is
	/// null, so only the crossfade repeats.
	/// </summary>
	void Update() {
        if(P0.isover)
        {
            WhenOver();
        }
    }

  void WhenOver()
    {
        myani.CrossFade("ClawAni", 1);
        if (CurrentTarget != null)
        {
            CurrentTarget.transform.parent = null;
            // Moving it to layer 0 and making it dynamic lets the released object fall under
            // physics again.
            CurrentTarget.layer = 0;
            CurrentTarget.GetComponent<Rigidbody2D>().bodyType = RigidbodyType2D.Dynamic;
            CurrentTarget = null;
            iTween.Stop(this.gameObject);
            moveBack();
        }
    }
	/// <summary>
	/// Credit happens through GetDoll, then Doll.Get and goalPass, before CurrentTarget is cleared;
	/// moveAgain runs whether or not anything was held.
	/// </summary>
	void moveDone() {
		isCatch = false;
		audiosource.enabled = false;
		myani.Play("ClawAni");
		audiosource0.PlayOneShot(sound2, vol);
		if(CurrentTarget != null) { 
		P0.GetDoll(CurrentTarget.GetComponent<Doll>().point0, CurrentTarget.GetComponent<Doll>().DollName);
		CurrentTarget.GetComponent<Doll>().Get();
        P0.goalPass();

			CurrentTarget = null;
		}
		P0.moveAgain();

        if (P0.isSpecial)
        {
            P0.specialOver();
        }
	}
	/// <summary>
	/// isCatch is left as it is here; it only becomes false again at the end of a return, in
	/// moveDone.
	/// </summary>
	public void StartMove() {
        myani.CrossFade("ClawStart", 1);

		audiosource2.enabled = true;

		iTween.MoveTo(this.gameObject, iTween.Hash("y", P0.ClawShootDis, "islocal", true, "speed", P0.ClawSpeed, "easetype", P0.ClawEase, "oncomplete", "moveBack"));

		iTween.RotateAdd(P0.Gear1, iTween.Hash("z", R, "easetype", P0.ClawEase, "speed", P0.ClawSpeed * 10, "islocal", true, "looptype", iTween.LoopType.loop));
		iTween.RotateAdd(P0.Gear2, iTween.Hash("z", -R * 2, "easetype", P0.ClawEase, "speed", P0.ClawSpeed*20, "islocal", true, "looptype", iTween.LoopType.loop));
		iTween.RotateAdd(P0.Gear3, iTween.Hash("z", -R * 2, "easetype", P0.ClawEase, "speed", P0.ClawSpeed*15, "islocal", true, "looptype", iTween.LoopType.loop));
	}

	/// <summary>
	/// Also reached from WhenOver after the target is cleared, so that return credits nothing; it
	/// runs at twice ClawSpeed with gears at 20, 40 and 30 times it.
	/// </summary>
	void moveBack() {
		isCatch = true;
			audiosource2.enabled = false;
	
		myani.CrossFade("ClawGet", 1);
		iTween.MoveTo(this.gameObject, iTween.Hash("y", -2f, "islocal", true, "speed", P0.ClawSpeed*2, "easetype", "linear", "oncomplete", "moveDone"));

		 audiosource.enabled = true;
		iTween.RotateAdd(P0.Gear1, iTween.Hash("z", -R, "easetype", P0.ClawEase, "speed", P0.ClawSpeed * 20, "islocal", true, "looptype", iTween.LoopType.loop));
		iTween.RotateAdd(P0.Gear2, iTween.Hash("z", R * 2, "easetype", P0.ClawEase, "speed", P0.ClawSpeed * 40, "islocal", true, "looptype", iTween.LoopType.loop));
		iTween.RotateAdd(P0.Gear3, iTween.Hash("z", R * 2, "easetype", P0.ClawEase, "speed", P0.ClawSpeed * 30, "islocal", true, "looptype", iTween.LoopType.loop));
	}
}
