/*
 * Builds the map scenes' prefab templates on demand. RegisterPrefabs maps each path to a builder
 * once, and Prefabs.Load runs that builder the first time the path is loaded. Builders call
 * Prefabs.Load for the templates they point at, such as a rifle's bullet or a bazooka's missile,
 * so those fields share one cached template per path. Because every builder runs only at load
 * time, all paths must be registered before the first load. UnsetTargets must come after
 * registration, and after the Placeholders fill has set every null field.
 */
using System.Collections.Generic;
using UnityEngine;
using static SceneParts;

// The map scenes' prefabs: those the code loads by path (the player, the enemies, the effects EffectBase loads) and
// those the scene's fields hold (guns, bullets, grenade, stone, bazooka and missile, air plane, team-mate, cannon,
// hostages, the enemies' health bar and head-shot label). Soldiers face +z; their colliders: the player a capsule
// 1.8 high; an enemy or team-mate a box round the legs (the root's), the body and the head above it (the body's and
// head's sizes come from the animator, see FootAnimator). Bullets and the missile are kept inactive until fired.
public static partial class FootMap {
	/// <summary>
	/// EnemyPath ends in "Enemy_" and is completed with the type and the full name, e.g.
	/// "…/EnemyNew/Enemy_2/Enemy_2_3".
	/// </summary>
	const string PlayerPath = "Prefabs/CharacterFinal/Player/Player_New", EnemyPath = "Prefabs/CharacterFinal/EnemyNew/Enemy_";
	const string EffectPath = "Prefabs/Effects/Explosion/Prefabs/", GunPath = "FootMap/Gun/", PlayerBulletPath = "FootMap/PlayerBullet";
	const string BulletPath = "FootMap/Bullet", GrenadePath = "FootMap/Grenade", StonePath = "FootMap/Stone";
	const string BazookaPath = "FootMap/Bazooka", MissilePath = "FootMap/Missile", AirPlanePath = "FootMap/AirPlane";
	const string TeamMatePath = "FootMap/TeamMate", EnemyRiflePath = "FootMap/EnemyRifle", TeamMateRiflePath = "FootMap/TeamMateRifle";
	const string CannonPath = "FootMap/Cannon", HostagePath = "FootMap/Hostage", HealthBarPath = "FootMap/HealthBar";
	const string HeadShotLabelPath = "FootMap/HeadShotLabel";
	/// <summary>
	/// Each name is registered under EffectPath plus the name, and the built object carries the
	/// same name as the path's last segment.
	/// </summary>
	static readonly string[] Effects = { "BulletGroundEffect", "BulletWaterEffect_1", "WoodEffect", "CementEffect", "metalImpact",
		"BombBlast", "AirStrikeGround", "AirStrikeWater", "GrenadeExplosion", "GrenadeWaterExplosion", "MissileExplosion",
		"MissileWaterExplosion", "TankHit" };
	/// <summary>
	/// Set on the first call so that later map loads keep the templates already built;
	/// Prefabs.Register drops a path's cached template.
	/// </summary>
	static bool registered;
	/// <summary>
	/// Store gun keys already registered by GunPrefab.
	/// </summary>
	static readonly HashSet<string> guns = new HashSet<string>();

	static void RegisterPrefabs() {
		if (registered) return;
		registered = true;
		Prefabs.Register(PlayerPath, Player);
		for (int type = 1; type <= 3; type++)
			for (int sub = 1; sub <= 3; sub++) {
				// Worked out inside the inner loop so each lambda keeps its own name; the for
				// variables type and sub are shared by all iterations. With type 2 and sub 3 the
				// path is EnemyPath + "2/Enemy_2_3" and the object is "Enemy_2_3".
				string name = "Enemy_" + type + "_" + sub;
				Prefabs.Register(EnemyPath + type + "/" + name, () => Soldier(name, FootAnimator.Kind.Enemy));
			}
		Prefabs.Register(TeamMatePath, () => Soldier("TeamMate", FootAnimator.Kind.TeamMate));
		foreach (string e in Effects) {
			// A per-entry copy, so each effect builder names its object after its own entry.
			string name = e;
			Prefabs.Register(EffectPath + name, () => {
				GameObject go = new GameObject(name);
				go.AddComponent<DeactivateObject>().disableTime = 1f;
				return go;
			});
		}
		Prefabs.Register(PlayerBulletPath, () => PlayerShot(0));
		Prefabs.Register(BulletPath, () => {
			GameObject go = Inactive("Bullet");
			go.AddComponent<BoxCollider>().size = new Vector3(0.1f, 0.1f, 0.1f);
			Bullet b = go.AddComponent<Bullet>();
			b.bulletTrans = go.transform;
			b.bulletRigidbody = Body(go);
			return go;
		});
		Prefabs.Register(EnemyRiflePath, () => SoldierRifle<EnemyWeapon>("EnemyRifle"));
		Prefabs.Register(TeamMateRiflePath, () => SoldierRifle<PlayerTeamMateWeapon>("TeamMateRifle"));
		Prefabs.Register(GrenadePath, () => Throwable<Grenade>("Grenade"));
		// The stone, in the hand from its EnableStone, is on the layer that passes through the player.
		Prefabs.Register(StonePath, () => {
			GameObject go = Throwable<Stone>("Stone");
			go.layer = LayerMask.NameToLayer("PlayerGrenade");
			return go;
		});
		Prefabs.Register(MissilePath, Missile);
		Prefabs.Register(BazookaPath, () => {
			GameObject go = new GameObject("Bazooka");
			go.AddComponent<MeshRenderer>();
			BazookaManager b = go.AddComponent<BazookaManager>();
			// The missile template is registered above and built by this call if no bazooka or
			// cannon has loaded it yet.
			b.missilePrefab = Prefabs.Load(MissilePath).GetComponent<Missile>();
			b.missileSpawnPoint = At("MissileSpawnPoint", go, new Vector3(0f, 0f, 0.8f));
			b.muzzelFlash = Flash(go);
			return go;
		});
		Prefabs.Register(AirPlanePath, () => {
			GameObject go = new GameObject("AirPlane");
			go.AddComponent<AudioSource>();
			return go;
		});
		Prefabs.Register(CannonPath, Cannon);
		Prefabs.Register(HostagePath + "1", () => Hostage("Hostage1"));
		Prefabs.Register(HostagePath + "2", () => Hostage("Hostage2"));
		Prefabs.Register(HealthBarPath, () => {
			GameObject go = new GameObject("HealthBar");
			go.layer = UILayer;
			Obj("HealthLeft", go).AddComponent<UISprite>().width = 100;
			return go;
		});
		Prefabs.Register(HeadShotLabelPath, () => {
			GameObject go = new GameObject("HeadShotLabel");
			go.layer = UILayer;
			go.AddComponent<UILabel>().text = "HEAD SHOT";
			return go;
		});
	}

	// A soldier's target is unset in its prefab (the placeholders fill every unset engine field): the code picks it.
	static void UnsetTargets() {
		// Load returns the cached template, so the null written here stays on every later
		// instance. An unregistered path would give null here, so RegisterPrefabs must have run.
		Prefabs.Load(TeamMatePath).GetComponent<CharacterManager>().shootTarget = null;
		for (int type = 1; type <= 3; type++)
			for (int sub = 1; sub <= 3; sub++)
				Prefabs.Load(EnemyPath + type + "/Enemy_" + type + "_" + sub).GetComponent<CharacterManager>().shootTarget = null;
	}

	// The player: its hands hold the gun (right), the bazooka and the grenades; the spine turns for the shoot pose.
	static GameObject Player() {
		GameObject go = new GameObject("Player_New");
		go.tag = "Player";
		go.layer = LayerMask.NameToLayer("Player");
		go.AddComponent<Animator>();
		go.AddComponent<NavMeshAgent>();
		go.AddComponent<AudioSource>();
		PlayerControlerScript pc = go.AddComponent<PlayerControlerScript>();
		pc.playerSound = go.AddComponent<PlayerSound>();
		go.AddComponent<BloodEffect>();
		go.AddComponent<FootAnimator>().kind = FootAnimator.Kind.Player;
		pc.playerRigidBody = Body(go);
		pc.bodyCollider = go.AddComponent<CapsuleCollider>();
		pc.bodyCollider.center = new Vector3(0f, 0.9f, 0f);
		pc.bodyCollider.height = 1.8f;
		pc.bodyCollider.radius = 0.3f;
		pc.playerTransform = go.transform;
		pc.bodyMesh = Obj("Body", go).AddComponent<SkinnedMeshRenderer>();
		pc.bagMesh = Obj("Bag", go).AddComponent<MeshRenderer>();
		pc.bottleMesh = Obj("Bottle", go).AddComponent<MeshRenderer>();
		// Three head variants, all created hidden.
		pc.headGameObj = new GameObject[3];
		for (int i = 0; i < 3; i++) {
			pc.headGameObj[i] = Obj("Head_" + i, go, false);
			pc.headGameObj[i].AddComponent<MeshRenderer>();
		}
		pc.uniformTexture = new Texture[7];
		// Seven uniform textures named Uniform_0 to Uniform_6.
		for (int i = 0; i < 7; i++) pc.uniformTexture[i] = new Texture { name = "Uniform_" + i };
		pc.sliedEffectGameObj = Obj("SlideEffect", go, false);
		pc.leftLegWaterGameObj = Obj("LeftLegWater", go, false);
		pc.rightLegWaterGameObj = Obj("RightLegWater", go, false);
		// The hands are placed relative to the spine, so the right hand ends up 1.4 above the
		// root, 0.25 to the side and 0.3 ahead.
		GameObject spine = At("Spine", go, new Vector3(0f, 1.2f, 0f)).gameObject;
		pc.rotationObj = spine.transform;
		pc.weaponParent = At("RightHand", spine, new Vector3(0.25f, 0.2f, 0.3f));
		pc.weaponInst = At("WeaponInst", pc.weaponParent.gameObject, Vector3.zero);
		pc.bazookaInst = At("BazookaInst", pc.weaponParent.gameObject, new Vector3(0f, 0.1f, 0f));
		pc.grenadeRightParent = At("GrenadeRightParent", pc.weaponParent.gameObject, Vector3.zero);
		pc.grenadeRightInst = At("GrenadeRightInst", pc.grenadeRightParent.gameObject, Vector3.zero);
		pc.weaponParentRight = At("LeftHand", spine, new Vector3(-0.25f, 0.2f, 0.3f));
		pc.weaponInstRight = At("WeaponInstRight", pc.weaponParentRight.gameObject, Vector3.zero);
		pc.grenadeLeftParent = At("GrenadeLeftParent", pc.weaponParentRight.gameObject, Vector3.zero);
		pc.grenadeLeftInst = At("GrenadeLeftInst", pc.grenadeLeftParent.gameObject, Vector3.zero);
		return go;
	}

	// An enemy (tag AI_Enemy) or a team-mate (tag PlayerTeamMate), with its gun hand, grenade hand, helmet, blood.
	static GameObject Soldier(string name, FootAnimator.Kind kind) {
		bool enemy = kind == FootAnimator.Kind.Enemy;
		GameObject go = new GameObject(name);
		go.tag = enemy ? "AI_Enemy" : "PlayerTeamMate";
		go.AddComponent<Animator>();
		// The scripts turn the soldier (its yaw at each position, toward its target); the agent only moves it.
		go.AddComponent<NavMeshAgent>().updateRotation = false;
		go.AddComponent<AudioSource>();
		Body(go);
		// One CharacterManager reference covers both subclasses; the fields they share are set
		// through c, and the subclass fields are set in the branch below.
		CharacterManager c = enemy ? (CharacterManager)go.AddComponent<EnemyManager>() : go.AddComponent<PlayerTeamMateManager>();
		CharacterSound sound = go.AddComponent<CharacterSound>();
		go.AddComponent<FootAnimator>().kind = kind;
		c.mainCollider = go.AddComponent<BoxCollider>();
		// Centre 0.45 and height 0.9, so the box spans the legs from the feet at y 0 up to 0.9.
		c.mainCollider.center = new Vector3(0f, 0.45f, 0f);
		c.mainCollider.size = new Vector3(0.6f, 0.9f, 0.6f);
		GameObject body = Obj("Body", go), head = Obj("Head", go);
		body.tag = enemy ? "EnemyBody" : "PlayerTeamMateBody";
		head.tag = enemy ? "EnemyHead" : "PlayerTeamMateHead";
		// Only the radius is set here; the height and centre follow the animator's
		// BodyColliderHeight and BodyColliderY.
		c.bodyCollider = body.AddComponent<CapsuleCollider>();
		c.bodyCollider.radius = 0.3f;
		c.headCollider = head.AddComponent<CapsuleCollider>();
		c.headCollider.radius = 0.15f;
		c.headCollider.height = 0.3f;
		c.weaponParent = At("RightHand", go, new Vector3(0.2f, 1.3f, 0.3f));
		c.weaponInst = At("WeaponInst", c.weaponParent.gameObject, Vector3.zero);
		// The template's transform, so every soldier of a side points at the same rifle template
		// and its bullet template.
		c.riflePrefab = Prefabs.Load(enemy ? EnemyRiflePath : TeamMateRiflePath).transform;
		c.mainHelmet = Obj("Helmet", head);
		c.helmetFall = Obj("HelmetFall", go, false).transform;
		c.bloodGameObj = Obj("Blood", go, false);
		if (enemy) {
			EnemyManager e = (EnemyManager)c;
			e.enemySound = sound;
			// All enemies share the one grenade template.
			e.grenadePrefab = Prefabs.Load(GrenadePath).GetComponent<Grenade>();
			e.grenadeParent = At("LeftHand", go, new Vector3(-0.2f, 1.3f, 0.3f));
			e.grenadeInst = At("GrenadeInst", e.grenadeParent.gameObject, Vector3.zero);
			e.enemyShatterTrans = Obj("Shatter", go, false).transform;
			e.enemyShatterTrans.gameObject.AddComponent<EnemyShatter>();
			e.headGameObj = head;
			e.turbanGameObj = Obj("Turban", head, false);
		} else {
			PlayerTeamMateManager t = (PlayerTeamMateManager)c;
			t.playerTeamMateSound = sound;
			t.helmetBodyGameObj = Obj("HelmetBody", go);
			t.sardarBodyGameObj = Obj("SardarBody", go, false);
			t.turban = Obj("Turban", head, false);
		}
		return go;
	}

	// A soldier's rifle: its bullets start ahead of the muzzle, clear of the soldier's own colliders.
	static GameObject SoldierRifle<T>(string name) where T : WeaponManager {
		GameObject go = new GameObject(name);
		T w = go.AddComponent<T>();
		w.bulletPrefab = Prefabs.Load(BulletPath);
		// The spawn point is 0.8 ahead, while the soldier's box reaches only 0.3 from its centre.
		w.bulletSpawnPoint = At("BulletSpawnPoint", go, new Vector3(0f, 0f, 0.8f));
		w.muzzleFlash = Flash(go);
		return go;
	}

	// A gun of the store, made the first time it is asked for.
	static GameObject GunPrefab(string key) {
		// HashSet.Add is false for a key already seen, so each gun is registered once. Registering
		// it again would drop its built template.
		if (guns.Add(key)) Prefabs.Register(GunPath + key, () => Gun(key));
		return Prefabs.Load(GunPath + key);
	}

	static GameObject Gun(string key) {
		GameObject go = new GameObject("Gun_" + key);
		go.AddComponent<MeshRenderer>();
		PlayerWeapon w = go.AddComponent<PlayerWeapon>();
		// The bullets and the muzzle point both start 0.6 ahead of the gun's origin.
		w.bulletSpawnPoint = At("BulletSpawnPoint", go, new Vector3(0f, 0f, 0.6f));
		w.muzzelsPoint = At("MuzzlePoint", go, new Vector3(0f, 0f, 0.6f)).gameObject;
		w.muzzelFlash = Flash(go);
		return go;
	}

	// A player's bullet; PlayerWeapon gives the gun's bullets its power.
	static GameObject PlayerShot(int power) {
		GameObject go = Inactive("PlayerBullet");
		PlayerBullet b = go.AddComponent<PlayerBullet>();
		b.bulletTrans = go.transform;
		b.bulletRigidbody = Body(go);
		b.power = power;
		return go;
	}

	static GameObject Throwable<T>(string name) where T : ThrowableWeapons {
		GameObject go = new GameObject(name);
		go.AddComponent<MeshRenderer>();
		go.AddComponent<AudioSource>();
		go.AddComponent<BoxCollider>().size = new Vector3(0.2f, 0.2f, 0.2f);
		T t = go.AddComponent<T>();
		t.trans = go.transform;
		t.gameObj = go;
		// A plain Rigidbody rather than Body, so gravity stays on and a thrown grenade or stone
		// falls.
		t.rBody = go.AddComponent<Rigidbody>();
		// Only a Grenade gets explosion effects; for a Stone the cast gives null and the block is
		// skipped.
		Grenade g = t as Grenade;
		if (g != null) {
			g.grenadeGroundExplosionPrefab = Prefabs.Load(EffectPath + "GrenadeExplosion").transform;
			g.grenadeWaterExplosionPrefab = Prefabs.Load(EffectPath + "GrenadeWaterExplosion").transform;
		}
		return go;
	}

	static GameObject Missile() {
		GameObject go = Inactive("Missile");
		go.AddComponent<BoxCollider>().size = new Vector3(0.3f, 0.3f, 0.3f);
		Missile m = go.AddComponent<Missile>();
		m.missileTrans = go.transform;
		m.obj = go;
		m.missileRigidBody = Body(go);
		// The effect paths are registered in the loop above, and each Load returns that path's
		// single template.
		m.groundHitEffectPrefab = Prefabs.Load(EffectPath + "MissileExplosion");
		m.waterHitEffectPrefab = Prefabs.Load(EffectPath + "MissileWaterExplosion");
		m.tankMissileHitEffectPrefab = Prefabs.Load(EffectPath + "TankHit");
		return go;
	}

	// The cannon target: a tank on four wheels whose turret fires missiles at the player.
	static GameObject Cannon() {
		GameObject go = new GameObject("Cannon");
		Rigidbody rb = go.AddComponent<Rigidbody>();
		rb.mass = 10f;
		BoxCollider hull = go.AddComponent<BoxCollider>();
		hull.center = new Vector3(0f, 1.5f, 0f);
		// The hull is 3 wide, 3 high and 5 long, with its centre at 1.5, so it spans y 0 to 3.
		hull.size = new Vector3(3f, 3f, 5f);
		EnemyTankShootingPlayer t = go.AddComponent<EnemyTankShootingPlayer>();
		t.tank = go.AddComponent<Tank>();
		t.bodyCollider = new[] { hull };
		t.maxTorque = 20f;
		t.tankMaxSpeed = 10f;
		t.tankMaxReverseSpeed = 5f;
		t.tankTurret = At("Turret", go, new Vector3(0f, 2.5f, 0f));
		t.tankHead = At("Head", t.tankTurret.gameObject, Vector3.zero);
		t.missileSpawnPoint = At("MissileSpawnPoint", t.tankTurret.gameObject, new Vector3(0f, 0f, 3f));
		t.muzzleFlash = Flash(t.tankTurret.gameObject);
		t.missilePrefab = Prefabs.Load(MissilePath);
		GameObject chain = Obj("Chain", go);
		chain.AddComponent<MeshRenderer>();
		t.tankChain = chain.AddComponent<TextureOffset>();
		t.wheelDustEffectGameObj = Obj("WheelDust", go, false);
		t.damageTankTrans = Obj("DamagedCannon", go, false).transform;
		WheelCollider[] wheels = new WheelCollider[4];
		t.wheelTrans = new Transform[4];
		for (int i = 0; i < 4; i++) {
			// An even i goes to −x (left) and i below 2 goes to +z (front): 0 is front-left, 1
			// front-right, 2 rear-left and 3 rear-right. This is the order the four wheel fields
			// take below.
			Transform w = t.wheelTrans[i] = At("Wheel" + i, go, new Vector3(i % 2 == 0 ? -1.2f : 1.2f, 0.5f, i < 2 ? 1.5f : -1.5f));
			wheels[i] = w.gameObject.AddComponent<WheelCollider>();
		}
		t.wheelFL = wheels[0]; t.wheelFR = wheels[1]; t.wheelRL = wheels[2]; t.wheelRR = wheels[3];
		return go;
	}

	static GameObject Hostage(string name) {
		GameObject go = new GameObject(name);
		go.AddComponent<Animator>();
		return go;
	}

	/// <summary>
	/// Instantiate copies the template's active state, so each copy starts inactive.
	/// </summary>
	static GameObject Inactive(string name) {
		GameObject go = new GameObject(name);
		go.SetActive(false);
		return go;
	}

	// A body that moves only by what the code sets (no fall).
	static Rigidbody Body(GameObject go) {
		// Shared by the player, the soldiers, the bullets and the missile.
		Rigidbody rb = go.AddComponent<Rigidbody>();
		rb.useGravity = false;
		return rb;
	}

	/// <summary>
	/// An active child at a position relative to its parent; its transform is returned for the
	/// transform fields.
	/// </summary>
	static Transform At(string name, GameObject parent, Vector3 local) {
		return Obj(name, parent, true, local).transform;
	}

	/// <summary>
	/// Each call adds a new hidden MuzzleFlash child, so every weapon or turret has its own flash.
	/// </summary>
	static GameObject Flash(GameObject parent) {
		GameObject go = Obj("MuzzleFlash", parent, false);
		go.AddComponent<MuzzleFlash>();
		return go;
	}
}
