/*
 * Builds the one scene in code: a controller with shared clips and two prefabs, the player with
 * its bones and wings, a following camera, eight floor plates with one wall, the localized
 * distance label, the reload button and four smoke emitters. Application.LoadLevel runs it through
 * Engine.loader after clearing the scene. AddComponent wakes each component at once, so every
 * field set after it is set after that component's Awake.
 */
using UnityEngine;

/// <summary>
/// Builds scene 0 as the Unity editor would hold it, with what its Inspector would hold.
/// </summary>
public static class Scene {
	/// <summary>
	/// Plates and the wall go on this layer; the player's layerMask, 1 &lt;&lt; 8 = 256, picks only
	/// it.
	/// </summary>
	public const int groundLayer = 8;
	/// <summary>
	/// The world's speed that the run animation's event sets.
	/// </summary>
	public const float runSpeed = 6;

	/// <summary>
	/// Name and place of each bone, from the body's pivot, which rests 0.6 above the ground.
	/// </summary>
	static readonly (string name, float x, float y)[] bones = {
		("ass", 0, 0), ("spine", 0, 0.4f), ("neck", 0, 0.8f), ("head", 0, 1.0f),
		("shoulderL", -0.1f, 0.7f), ("shoulderR", 0.1f, 0.7f), ("forearmL", -0.1f, 0.4f), ("forearmR", 0.1f, 0.4f),
		("thighL", -0.1f, -0.1f), ("thighR", 0.1f, -0.1f), ("legL", -0.1f, -0.35f), ("legR", 0.1f, -0.35f),
		("footL", -0.05f, -0.55f), ("footR", 0.15f, -0.55f) };

	public static void Build (int level) {
		var controller = new GameObject("MainController");
		controller.AddComponent<Initialization>();
		var data = controller.AddComponent<Data>();
		data.stoneImpact = new AudioClip { name = "stoneImpact", length = 0.5f };
		data.footstepGrassRun = new AudioClip { name = "footstepGrassRun", length = 0.3f };
		data.jump = new AudioClip { name = "jump", length = 0.3f };
		// Engine.Prefab takes the ragdoll and the blood splash out of the scene, so Find and the
		// frames skip them until Object.Instantiate copies them in as "(Clone)" objects.
		data.ragdoll = Engine.Prefab(Ragdoll());
		data.bloodSplash = new GameObject("BloodSplash");
		data.bloodSplash.AddComponent<SpriteRenderer>();
		Engine.Prefab(data.bloodSplash);
		controller.AddComponent<MainController>();

		// The pivot at y -1.4 sits 0.6 above the plates' top at -2, the height the bones are laid
		// out from.
		var player = Child(null, "Player", -4.5f, -1.4f);
		player.AddComponent<Rigidbody2D>().mass = 8;
		player.rigidbody2D.gravityScale = 3;
		player.AddComponent<Animator>();
		player.AddComponent<AudioSource>();
		var runner = player.AddComponent<Player>();
		runner.layerMask = 1 << groundLayer;
		runner.bodyInfo = new BodyInfo();
		// Each bone name must be a public field of Player, or GetField gives null and SetValue
		// throws.
		foreach (var (name, x, y) in bones) typeof(Player).GetField(name).SetValue(runner, Child(player, name, x, y));
		runner.wings = Child(player, "Wings", 0, 0.8f);
		runner.wings.AddComponent<Animator>();
		runner.wings.AddComponent<PlayerWings>();
		runner.jumpAsrc = Child(player, "JumpSound", 0, 0).AddComponent<AudioSource>();

		var camera = Child(null, "Main Camera", 0, 0);
		// UpdateCamera's Start stores (0, 0, -10) minus (-4.5, -1.4, 0) = (4.5, 1.4, -10) as its
		// offset and keeps it from then on.
		camera.transform.localPosition = new Vector3(0, 0, -10);
		camera.AddComponent<Camera>();
		camera.AddComponent<UpdateCamera>().player = player;

		new GameObject("WingsBar").AddComponent<WingsBar>().fillThreshold = 0.2f;
		var water = new GameObject("Water");
		var waterSound = water.AddComponent<AudioSource>();
		waterSound.clip = new AudioClip { name = "water", length = 10 };
		waterSound.loop = true;
		waterSound.Play();
		water.AddComponent<Water>();

		// Eight plates at x -10 to 60, all named Plate; each box spans x to x + 10 and y -3 to -2,
		// one floor from -10 to 70, and Find("Plate") gives the plate at -10, built first.
		for (var x = -10; x < 70; x += 10) {
			var plate = Child(null, "Plate", x, -2);
			plate.AddComponent<Rigidbody2D>().isKinematic = true;
			Box(plate, 10, 1, 5, -0.5f);
			plate.AddComponent<PlateSegment>().length = 10;
			// Only the plate at x 10 gets the wall: world x 15, box 0.5 by 4 from y -2 to 2.
			if (x == 10) Box(Child(plate, "Wall", 5, 0), 0.5f, 4, 0, 2);
		}

		var label = new GameObject("DistanceLabel");
		label.AddComponent<UnityEngine.UI.Text>();
		var lang = label.AddComponent<Lang>();
		lang.eng = "Distance";
		lang.rus = "Расстояние";

		new GameObject("ReloadButton").AddComponent<ReloadLevel>();

		Smoke<SmokeParticle>("Smoke", -2);
		Smoke<SmokeParticle>("SmokeStill", 0).id = 5;
		Smoke<SmokeCoalsParticle>("SmokeCoals", 2).delay = 1;
		Smoke<SmokeHotStoneParticle>("SmokeHotStone", 4);

		runner.SetGlobalSpeed(runSpeed);
	}

	/// <summary>
	/// localPosition is set after parent, so x and y are relative to the parent, or world
	/// coordinates when it is null.
	/// </summary>
	static GameObject Child (GameObject parent, string name, float x, float y) {
		var child = new GameObject(name);
		child.transform.parent = parent?.transform;
		child.transform.localPosition = new Vector3(x, y, 0);
		return child;
	}

	static void Box (GameObject gameObject, float width, float height, float x, float y) {
		gameObject.layer = groundLayer;
		var box = gameObject.AddComponent<BoxCollider2D>();
		box.size = new Vector2(width, height);
		box.offset = new Vector2(x, y);
	}

	/// <summary>
	/// The ragdoll prefab: a body and a hinge for each bone of Ragdoll.
	/// </summary>
	static GameObject Ragdoll () {
		var root = new GameObject("Ragdoll");
		var ragdoll = root.AddComponent<Ragdoll>();
		foreach (var (name, x, y) in bones) {
			var field = typeof(Ragdoll).GetField(name);
			// Ragdoll has no neck field, so neck is skipped and the prefab gets thirteen bones.
			if (field == null) continue;
			var bone = Child(root, name, x, y);
			bone.AddComponent<Rigidbody2D>();
			bone.AddComponent<HingeJoint2D>();
			field.SetValue(ragdoll, bone);
		}
		return root;
	}

	static T Smoke<T> (string name, float x) where T : Component {
		var smoke = Child(null, name, x, 2);
		smoke.AddComponent<SpriteRenderer>();
		return smoke.AddComponent<T>();
	}
}
