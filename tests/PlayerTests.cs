/*
 * Drives the player through scripted frames and key presses and checks what it does. The checks
 * cover falling and landing, jumping and double jumping, flight with the wings, each way of dying
 * into a ragdoll, and reset. The player, its animator and the shared Globals state are checked
 * after each step. Every test starts from a freshly launched scene that has already run one frame.
 */
using UnityEngine;
using Xunit;

public class PlayerTests : SceneTest {
	[Fact]
	public void BodyFallsLandsOnTheGroundAndIsPulledBack () {
		player.transform.position = new Vector3(-5.5f, 0, 0);
		Run(1);
		Assert.True(animator.GetBool("fall"));
		Assert.False(player.audio.isPlaying);
		// The loop stops after 60 frames, so a player that never lands fails the asserts below
		// instead of hanging the test.
		for (var i = 0; i < 60 && !animator.GetBool("landing"); i++) Run(1);
		Assert.Equal(-1.4, player.transform.position.y, 0.001);
		Assert.True(player.audio.isPlaying);
		Assert.Same(Globals.data.footstepGrassRun, player.audio.clip);
		// The player started at x = -5.5, so this range means it has moved right by between 0.1
		// and 1 after landing.
		Assert.InRange(player.transform.position.x, -5.4, -4.5);
	}

	[Fact]
	public void JumpAndDoubleJumpReachTheSameSpeed () {
		Run(1, KeyCode.Space);
		Run(1);
		var impulse = player.rigidbody2D.velocity.y;
		Assert.True(impulse > 5);
		Assert.Same(Globals.data.jump, player.jumpAsrc.clip);
		Assert.True(player.jumpAsrc.isPlaying);
		Assert.Equal(0, Globals.water.audio.volume);
		// Twenty idle frames put the double jump in mid-air, where it must give the same upward
		// speed as the first jump.
		Run(20);
		Run(1, KeyCode.UpArrow);
		Run(1);
		Assert.Equal(impulse, player.rigidbody2D.velocity.y, 0.001);
		Assert.Equal(2, animator.GetInteger("jumpState"));
		Run(80);
		Assert.Equal(0, animator.GetInteger("jumpState"));
		Assert.Equal(Globals.water.volume, Globals.water.audio.volume);
	}

	[Fact]
	public void ThirdPressFliesWhileHeld () {
		OpenWings();
		Assert.True(Globals.playerWings.isSpread);
		Assert.True(animator.GetBool("fly"));
		Run(30, KeyCode.Mouse0);
		// Gravity scale is 1 while flying and 3 once the wings close, as the later checks show.
		Assert.Equal(1, player.rigidbody2D.gravityScale);
		Assert.Equal(6, player.rigidbody2D.velocity.y, 0.01);
		// The bar drains 0.3 per second over 31 frames: the Mouse0 press that opened the wings
		// plus 30 held frames. That gives 1 - 0.155 = 0.845.
		Assert.Equal(1 - 0.3 * 31 / 60, Globals.wingsBar.fill, 0.01);
		Run(1);
		Assert.False(Globals.playerWings.isSpread);
		Assert.Equal(3, player.rigidbody2D.gravityScale);
	}

	[Fact]
	public void WingsStayShutAtTheThreshold () {
		// With fill exactly at the threshold the wings stay shut, so the fill must be above it to
		// open them.
		Globals.wingsBar.fill = Globals.wingsBar.fillThreshold;
		OpenWings();
		Assert.False(Globals.playerWings.isSpread);
		Assert.False(animator.GetBool("fly"));
	}

	[Fact]
	public void EmptiedBarOrPauseClosesTheWings () {
		Globals.wingsBar.fill = 0.21f;
		OpenWings();
		// Holding for 51 frames in all would drain 0.3 * 51 / 60 = 0.255, which is more than the
		// 0.21 left, so the bar empties mid-flight.
		Run(50, KeyCode.Mouse0);
		Assert.False(Globals.playerWings.isSpread);
		Assert.Equal(3, player.rigidbody2D.gravityScale);
		Globals.wingsBar.fill = 1;
		Run(1);
		Run(1, KeyCode.Space);
		Assert.True(Globals.playerWings.isSpread);
		// With the game paused, a key press closes open wings and restores normal gravity.
		Globals.gameState = State.paused;
		Run(1, KeyCode.Space);
		Assert.False(Globals.playerWings.isSpread);
		Assert.Equal(3, player.rigidbody2D.gravityScale);
	}

	[Theory]
	[InlineData(0f)]
	[InlineData(1.5f)]
	public void WallAheadOfTheFeetOrHeadCrashes (float wallLift) {
		// A lift of 0 puts the wall in front of the feet, and 1.5 puts it in front of the head.
		// Both must end the game.
		GameObject.Find("Wall").transform.localPosition += new Vector3(0, wallLift, 0);
		for (var i = 0; i < 300 && !Globals.gameOver; i++) Run(1);
		Assert.True(Globals.gameOver);
		Assert.NotNull(Globals.ragdoll);
		Assert.Same(Globals.data.stoneImpact, GameObject.Find("PlayerSound").GetComponent<AudioSource>().clip);
		Run(40);
		Assert.Null(GameObject.Find("PlayerSound"));
	}

	[Theory]
	[InlineData(nameof(Player.Kill))]
	[InlineData(nameof(Player.KillFromStone))]
	[InlineData(nameof(Player.KillFromThorns))]
	[InlineData(nameof(Player.KillFromSaw))]
	public void EachDeathReturnsTheRagdollOnce (string death) {
		// Each kill method is called by name through reflection. A second call must return null,
		// since the ragdoll is made only once.
		var kill = typeof(Player).GetMethod(death);
		var ragdoll = (Ragdoll)kill.Invoke(player, null);
		Assert.Same(Globals.ragdoll, ragdoll);
		Assert.True(Globals.gameOver);
		Assert.Null(kill.Invoke(player, null));
		if (death.Contains("Thorns") || death.Contains("Saw"))
			Assert.Same(ragdoll.spine.transform, GameObject.Find("BloodSplash(Clone)").transform.parent);
	}

	[Fact]
	public void SawCutsShouldersThighsAndHeadLoose () {
		// The saw frees five limbs by turning off their hinges but keeps the spine hinge. One
		// frame later the left thigh moves back and up relative to the spine.
		var ragdoll = player.KillFromSaw();
		foreach (var part in new[] { ragdoll.shoulderL, ragdoll.shoulderR, ragdoll.thighL, ragdoll.thighR, ragdoll.head })
			Assert.False(part.GetComponent<HingeJoint2D>().enabled);
		Assert.True(ragdoll.spine.GetComponent<HingeJoint2D>().enabled);
		Run(1);
		Assert.True(ragdoll.thighL.rigidbody2D.velocity.x < ragdoll.spine.rigidbody2D.velocity.x);
		Assert.True(ragdoll.thighL.rigidbody2D.velocity.y > ragdoll.spine.rigidbody2D.velocity.y);
	}

	[Fact]
	public void RKeyHandsTheBodyToTheRagdoll () {
		Run(1, KeyCode.R);
		var ragdoll = Globals.ragdoll;
		Assert.Equal(player.bodyInfo.head.position, ragdoll.head.transform.position);
		Assert.Same(ragdoll.ass, Camera.main.GetComponent<UpdateCamera>().player);
		// After R the player is parked at y = 1000 as a kinematic body, and the camera follows the
		// ragdoll instead.
		Assert.Equal(1000, player.transform.position.y);
		Assert.True(player.rigidbody2D.isKinematic);
		Assert.True(Globals.gameOver);
		Run(1);
		Assert.True(ragdoll.ass.rigidbody2D.velocity.x > 0);
	}

	[Fact]
	public void ResetStandsThePlayerUp () {
		OpenWings();
		player.Reset();
		Assert.Equal(3, player.rigidbody2D.gravityScale);
		Assert.Equal(0, animator.GetInteger("jumpState"));
		Assert.False(animator.GetBool("fly"));
		Assert.True(player.wings.GetComponent<Animator>().GetBool("hidewings"));
		Assert.False(Globals.playerWings.isSpread);
		Run(1, KeyCode.Space);
		Assert.Equal(1, animator.GetInteger("jumpState"));
	}
}
