using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class CombatTests : Scene {
	static GameObject Part (string name, Vector3 position, string tag = "Untagged") {
		GameObject g = new GameObject(name) { tag = tag };
		g.transform.position = position;
		g.AddComponent<Collider>();
		return g;
	}

	[Fact]
	public void ScoresLoadAndSaveForTheOwnPlayerAndReachOtherCopies () {
		PhotonNetwork.playerName = "ann";
		PlayerPrefs.SetInt("annK", 3);
		Scores mine = Host.Add<PhotonView>("Car", v => v.isMine = true).gameObject.AddComponent<Scores>();
		Scores copy = Host.Add<PhotonView>("Copy").gameObject.AddComponent<Scores>();
		// Both views have viewID 0, so the owned view's stream reaches the copy each frame.
		Host.Frame();
		mine.AddK(false);
		mine.AddK(true);
		mine.AddD();
		copy.AddK(true);
		copy.AddK(true);
		Host.Frame();
		mine.ShowCarScores();
		// From 3 saved kills the owned view ends at 4 kills and 1 death.
		Assert.Equal("ann - 4 - 1\nann - 4 - 1\n 4 1", Of(mine.s, PlayerPrefs.GetInt("annK"), PlayerPrefs.GetInt("annD")));
	}

	[Fact]
	public void RocketHurtsCarsByDistancePushesAndExplodes () {
		Rocket rocket = Host.Add<Rocket>("Rocket", r => r.booEffectPrefab = Host.Prefab("Boom"));
		rocket.gameObject.AddComponent<Rigidbody>();
		rocket.gameObject.AddComponent<PhotonView>();
		Transform body = new GameObject("Body").transform;
		body.parent = Host.Add<PhotonView>("Car").transform;
		Health car = body.parent.gameObject.AddComponent<Health>();
		Part("Fire", new Vector3(0, 0, 2.5f), "Fire").transform.parent = body;
		Part("Fire", new Vector3(0, 0, 12.5f), "Fire").transform.parent = body;
		Part("Fire", Vector3.zero, "Fire").transform.parent = body;
		Rigidbody crate = Part("Crate", new Vector3(3, 0, 0)).AddComponent<Rigidbody>();
		Host.Frame();
		rocket.gameObject.SendMessage("OnCollisionEnter", new Collision());
		// Fire parts 0, 2.5 and 12.5 from the rocket, all under one car, cost it 52.5.
		Assert.Equal("3500 47.5 100", Of(rocket.GetComponent<Rigidbody>().velocity.z, car.health, crate.velocity.z));
		Host.Frame();
		// The rocket goes a frame after impact; its Boom clone is gone by 3.1 s.
		Assert.False(rocket);
		Assert.NotNull(GameObject.Find("Boom(Clone)"));
		while (Time.time < 3.1f) Host.Frame();
		Assert.Null(GameObject.Find("Boom(Clone)"));
	}

	static string Shoot (string tag, float z) {
		Host.Reset();
		GameObject minigun = Host.Prefab("Minigun"), ground = Host.Prefab("Ground");
		Rigidbody target = Part("Target", new Vector3(0, 0, z), tag).AddComponent<Rigidbody>();
		SphereBullet bullet = Host.Add<SphereBullet>("Bullet", b => { b.sparksMinigunPrefab = minigun; b.sparksGroundPrefab = ground; });
		Host.Frame();
		Assert.False(bullet);
		return Of(target.velocity.z, GameObject.Find("Minigun(Clone)") != null, GameObject.Find("Ground(Clone)") != null);
	}

	[Fact]
	public void BulletSparksByWhatItHitsAndPushesOnlyProps () {
		// Behind (z -10): missed. Fire-tagged: minigun sparks, no push. Untagged ahead: pushed to
		// 100, ground sparks.
		Assert.Equal("0 False False", Shoot("Untagged", -10));
		Assert.Equal("0 True False", Shoot("Fire", 10));
		Assert.Equal("100 False True", Shoot("Untagged", 10));
	}

	[Fact]
	public void SparksGoAfterASecondAndRespawnPointsAreHidden () {
		SparksScript sparks = Host.Add<SparksScript>("Sparks");
		MeshRenderer mesh = Host.Add<MeshRenderer>("Respawn");
		mesh.gameObject.AddComponent<RespawnScript>();
		while (Time.time < 1) Host.Frame();
		// At 1 s the mesh is hidden and the sparks remain; they go within two more frames.
		Assert.False(mesh.enabled);
		Assert.True(sparks);
		Host.Frame();
		Host.Frame();
		Assert.False(sparks);
	}

	[Fact]
	public void RicochetPlaysOnlyWhenNothingIsPlaying () {
		AudioSource audio = Host.Add<AudioSource>("Gun");
		RicocherSoundScript gun = audio.gameObject.AddComponent<RicocherSoundScript>();
		gun.hitSounds = new List<AudioClip> { new AudioClip { length = 1 } };
		Host.Frame();
		gun.RicochetSound();
		while (Time.time < 0.5f) Host.Frame();
		Assert.True(audio.isPlaying);
		// With a 1 s clip, this call at 0.5 s adds nothing, so the sound ends by 1.1 s.
		gun.RicochetSound();
		while (Time.time < 1.1f) Host.Frame();
		Assert.False(audio.isPlaying);
	}
}
