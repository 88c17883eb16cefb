using UnityEngine;

// Stands for the Animator Controller asset of the map scenes' soldiers (the player, enemies, team-mates), which this
// tree has no files for: each frame after the scripts' Update, as the engine's animation step does, it puts the
// Animator in the state that the parameters the scripts set select, and it holds the values the clips' curves would
// give the parameters the scripts read (the enemies' and team-mates' collider sizes). A state the code plays itself
// that is not one of these (victory, dying, defusing) stays. Clips' events are not sent: the host's `event NAME
// METHOD` command sends them. For the player ("Player_New(Clone)"): fireBullet (a shot), EnableRun (a run's first
// step), PlayerReachedToDestination (a sidestep's end), ActivateGrenadeViaAnimation, ThrowGrenadeViaAnimation,
// OnGrenadeThrowCompletion, ChangeWeapon (the bazooka in hand), LaunchBazooka, OnBazookaLaunchCompleted,
// ChangeBazookaInGunMethod, PlayerReachedToDestinationForShootPose, OnVictoryAnimationCompleted, DiffuseBombCompleted;
// on the way between covers (FootMap.Pieces): JumpWithRun (the end of a jump, or of the jump with a hand, after
// UpdateColliderInJumpWithHandPoseEnd), EnableRun (the end of the crawl under a fence: standing up), OnSlideCompletion
// (the end of a slide); EnableStone and ThrowStoneViaAnimation (a stone taken and thrown). The moves the code leaves
// to the clips' root motion are made here: a jump (over a hand or not) carries the player 3 ahead at once, a crawl
// goes on at the agent's speed until the fence is crossed; a slide goes on with the run's agent.
// For an enemy ("Enemy_1_1(Clone)"...) or a team-mate ("TeamMate(Clone)"): GetShootTime (the sit-idle clip's end),
// Shoot (a shot), ThrowGrenade (an enemy's throw).
public class FootAnimator : MonoBehaviour {
	public enum Kind { Player, Enemy, TeamMate }
	public Kind kind;

	Animator animator;
	bool gunBack;

	void Awake() {
		animator = GetComponent<Animator>();
		if (kind != Kind.Player) {
			animator.SetFloat("BodyColliderHeight", 0.7f);
			animator.SetFloat("BodyColliderY", 1.25f);
			animator.SetFloat("HeadColliderY", 1.75f);
		}
		animator.Play(Choose());
	}

	void LateUpdate() {
		if (!animator.enabled || !Known(animator.GetCurrentAnimatorStateInfo(0).nameHash))
			return;
		animator.Play(Choose());
	}

	string Layer {
		get { return kind == Kind.Player ? "Base Layer." : kind == Kind.Enemy ? "EnemyBaseLayer." : "TeamMateLayer."; }
	}

	// The states this controller moves between.
	bool Known(int hash) {
		string[] states = kind == Kind.Player
			? new[] { "IdelState", "ShootIdel", "FireBullets", "Run", "SwitchPosition", "BazookaIdel", "ChangeBazookaInGun", "JumpWithHand",
				"FallDown", "Slide" }
			: new[] { "Run", "BendRun", "SitIdle", "SitBack", "ShootPosSit", "ShootPosStand" };
		foreach (string s in states)
			if (Animator.StringToHash(Layer + s) == hash) return true;
		return false;
	}

	string Choose() {
		return Layer + (kind == Kind.Player ? PlayerState() : SoldierState());
	}

	// Running and switching position first; then the bazooka in hand (a ChangeBazookaToGun trigger puts it away
	// until the ChangeBazookaInGunMethod event clears ChangeGunToBazooka); then the gun, in shoot pose or not.
	// A jump, the jump with a hand, the crawl under a fence and the slide come before.
	string PlayerState() {
		if (Took("Jump")) transform.position += transform.forward * 3f;
		if (Took("JumpWithHand")) {
			transform.position += transform.forward * 3f;
			return "JumpWithHand";
		}
		if (animator.GetBool("FallDown") && !Took("FenceDistanceCompleted")) {
			transform.position += transform.forward * GetComponent<NavMeshAgent>().speed * Time.deltaTime;
			return "FallDown";
		}
		animator.SetBool("FallDown", false);
		if (animator.GetBool("Slide")) return "Slide";
		if (animator.GetBool("Run")) return "Run";
		if (animator.GetBool("SwitchPosition")) return "SwitchPosition";
		bool bazooka = animator.GetBool("ChangeGunToBazooka");
		if (animator.GetBool("ChangeBazookaToGun")) {
			animator.SetBool("ChangeBazookaToGun", false);
			gunBack = bazooka;
		}
		if (!bazooka) gunBack = false;
		if (bazooka) return gunBack ? "ChangeBazookaInGun" : "BazookaIdel";
		if (!animator.GetBool("TakeShootPos")) return "IdelState";
		return animator.GetBool("IsFiring") ? "FireBullets" : "ShootIdel";
	}

	// A trigger the scripts set, cleared as its transition would.
	bool Took(string trigger) {
		bool set = animator.GetBool(trigger);
		animator.SetBool(trigger, false);
		return set;
	}

	// An enemy or team-mate runs while it has a run distance, switches cover, goes back to cover after a burst,
	// takes its shooting position sitting or standing, or idles in cover.
	string SoldierState() {
		if (animator.GetFloat("RunDistance") > 0f) return "Run";
		if (animator.GetBool("isSwitch")) return "BendRun";
		if (animator.GetBool("isSitBack")) return "SitBack";
		if (animator.GetBool("isSit")) return "ShootPosSit";
		if (animator.GetBool("isStand")) return "ShootPosStand";
		return "SitIdle";
	}
}
