/*
 * Checks the scrolling ground, the smoke particles and the camera by running frames and comparing
 * transforms and colours with expected values. Each test starts from a freshly launched scene that
 * has already run one frame.
 */
using UnityEngine;
using Xunit;

public class WorldTests : SceneTest {
	[Fact]
	public void GroundScrollsAtTheWorldSpeed () {
		var plate = GameObject.Find("Plate").transform;
		var x = plate.position.x;
		Run(30);
		// Thirty frames at 1/60 s is half a second, so the plate has moved half of runSpeed.
		// Fifteen frames at 1/30 s add another half second, which shows scrolling follows elapsed
		// time, not frame count.
		Assert.Equal(x - Scene.runSpeed * 30 / 60, plate.position.x, 0.01);
		for (var i = 0; i < 15; i++) Engine.Frame(1 / 30f);
		Assert.Equal(x - Scene.runSpeed, plate.position.x, 0.01);
	}

	[Fact]
	public void PlatePastTheEdgeIsRemovedAndTheRestStopAtGameOver () {
		var plates = Engine.objects.FindAll(o => o.name == "Plate");
		// At x = -29.95, one frame of scrolling takes the plate past the removal edge. The other
		// plate must stay.
		plates[0].transform.position = new Vector3(-29.95f, -2, 0);
		Run(1);
		Assert.DoesNotContain(plates[0], Engine.objects);
		Assert.Contains(plates[1], Engine.objects);
		// R ends the game, and from then on the remaining plate must not move at all.
		Run(1, KeyCode.R);
		var x = plates[1].transform.position.x;
		Run(10);
		Assert.Equal(x, plates[1].transform.position.x);
	}

	[Fact]
	public void SmokePuffDriftsGrowsFadesInAndSpins () {
		var puff = GameObject.Find("Smoke").GetComponent<SmokeParticle>();
		var still = GameObject.Find("SmokeStill").GetComponent<SmokeParticle>();
		var start = puff.transform.position;
		var stillStart = still.transform.position;
		Run(60);
		Assert.NotEqual(start, puff.transform.position);
		Assert.Equal(Mathf.Lerp(puff.scale.x, puff.scale.y, 0.5f), puff.transform.localScale.x, 0.01);
		Assert.Equal(puff.alpha.y, puff.GetComponent<SpriteRenderer>().color.a, 0.01);
		// Rotation builds up over 61 frames: the launch frame plus the 60 run here.
		Assert.Equal(puff.rotSpeed * 61, puff.transform.eulerAngles.z, 0.01);
		Assert.Equal(stillStart, still.transform.position);
		Assert.Equal(1, still.GetComponent<SpriteRenderer>().color.a, 0.01);
	}

	[Fact]
	public void CoalSmokeWaitsForItsDelay () {
		var coals = GameObject.Find("SmokeCoals").GetComponent<SmokeCoalsParticle>();
		// After 56 frames in all the coal smoke is unchanged, but by frame 66 it shows scale 0.4
		// and alpha 0.8, so its delay ends between the two.
		Run(55);
		Assert.Equal(1, coals.transform.localScale.x);
		Assert.Equal(1, coals.GetComponent<SpriteRenderer>().color.a);
		Run(10);
		Assert.Equal(0.4, coals.transform.localScale.x, 0.001);
		Assert.Equal(0.8, coals.GetComponent<SpriteRenderer>().color.a, 0.001);
		Assert.NotEqual(0, coals.transform.eulerAngles.z);
	}

	[Fact]
	public void HotStoneSteamShowsAtOnceAndGrows () {
		var steam = GameObject.Find("SmokeHotStone").GetComponent<SmokeHotStoneParticle>();
		Run(6);
		Assert.Equal(1, steam.GetComponent<SpriteRenderer>().color.a, 0.01);
		Run(24);
		Assert.Equal(steam.scale.y, steam.transform.localScale.x, 0.01);
		// Thirty-one frames of spin: the launch frame, 6 and 24.
		Assert.Equal(steam.rotSpeed * 31, steam.transform.eulerAngles.z, 0.01);
	}

	[Fact]
	public void CameraFollowsThePlayerThenTheRagdoll () {
		var camera = Camera.main.transform;
		// The vertical gap between camera and target must stay fixed while the player jumps and
		// after the ragdoll takes over.
		var offset = camera.position.y - player.transform.position.y;
		Run(1, KeyCode.Space);
		Run(10);
		Assert.Equal(offset, camera.position.y - player.transform.position.y, 0.001);
		Run(1, KeyCode.R);
		Run(10);
		Assert.Equal(offset, camera.position.y - Globals.ragdoll.ass.transform.position.y, 0.001);
	}
}
