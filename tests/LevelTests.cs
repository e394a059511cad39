/*
 * Each test reloads the level in the constructor and steps one half-second frame so that Start and
 * the first Update run. It then drives the player, lamp, health box, portal or spawner and checks
 * the UI text, the scene contents and component fields.
 */
using System.Linq;
using System.Numerics;
using UnityEngine;
using Xunit;

public class LevelTests
{
	PlayerDamage player;
	UIGame ui;
	Color noise => Object.FindObjectOfType<SpriteRenderer>().color;

	public LevelTests()
	{
		Program.Load();
		Engine.Step(0.5f);
		player = Object.FindObjectOfType<PlayerDamage>();
		ui = Object.FindObjectOfType<UIGame>();
	}

	[Fact]
	public void LampBlinks()
	{
		// Expects the lamp dark (range 0) half a second on, and back at 25 one second after that.
		var lamp = Object.FindObjectOfType<Light>();
		Engine.Step(0.5f);
		Assert.Equal(0, lamp.range);
		Engine.Step(1);
		Assert.Equal(25, lamp.range);
	}

	[Fact]
	public void DamageShowsHealth()
	{
		player.Damage(50);
		Engine.Step(0.5f);
		Assert.Equal("50", ui.hpText.text);
		Assert.Equal(1.6f, player.hearthAudio.pitch);
		Assert.Single(Engine.scene, o => o.name == "Blood(Clone)");
		player.Damage(30);
		Engine.Step(0.5f);
		Assert.Equal(1.6f, player.hearthAudio.pitch);
	}

	[Fact]
	public void RedNoiseHolds()
	{
		player.RedNoise();
		player.Damage(50);
		Engine.Step(0.5f);
		Assert.Equal(new Color(1, 0, 0, 0.5f), noise);
		player.NormalNoise();
		Engine.Step(0.5f);
		Assert.Equal(new Color(1, 1, 1, 0.4f), noise);
	}

	[Fact]
	public void DeathLosesOnce()
	{
		// Damage past zero must leave one corpse with rotation y 90 and an inactive player, even
		// after a second hit.
		player.Damage(100);
		player.Damage(10);
		Assert.Single(Engine.scene, o => o.name == "Dead(Clone)" && o.transform.rotation.y == 90);
		Assert.False(player.gameObject.active);
		Engine.Step(3.5f);
		Assert.Null(ui.completeText.text);
		Engine.Step(0.5f);
		Assert.Equal("Game over, score 0", ui.completeText.text);
		Assert.False(player.hearthAudio.isPlaying);
	}

	[Fact]
	public void HealthBoxHealsBelowFull()
	{
		var box = GameObject.FindGameObjectWithTag("healthBox");
		void Touch() => player.gameObject.SendMessage("OnTriggerEnter", box.GetComponent<Collider>());
		// At full health a touch keeps the box; at 70 a touch heals to 90 and removes the box; a
		// third touch still reaches 100.
		Touch();
		Assert.Contains(box, Engine.scene);
		player.Damage(30);
		Touch();
		Assert.Equal(90, player.health);
		Assert.DoesNotContain(box, Engine.scene);
		Touch();
		Assert.Equal(100, player.health);
	}

	[Fact]
	public void PortalBarrierDrops()
	{
		var status = Object.FindObjectOfType<Status>();
		var barrier = Object.FindObjectOfType<PortalLocker>().portalLocker;
		status.hp = 101;
		Engine.Step(0.5f);
		Assert.True(barrier.active);
		status.hp = 100;
		Engine.Step(0.5f);
		Assert.False(barrier.active);
	}

	[Fact]
	public void EnemiesSpawnFar()
	{
		var spawner = Object.FindObjectOfType<SpawnEnemy>();
		// Expects 21 clones: twenty calls plus one spawn from the constructor's frame. Each clone
		// must sit on a point more than 20 units from the player at the origin, that is x 30, -40
		// or 50.
		for (int i = 0; i < 20; i++) spawner.Spawn();
		var clones = Engine.scene.Where(o => o.name.EndsWith("(Clone)"));
		Assert.Equal(21, clones.Count());
		Assert.All(clones, c => Assert.Contains(c.transform.position, spawner.spawn_points.Select(p => p.transform.position).Where(p => Vector3.Distance(p, player.gameObject.transform.position) > 20)));
		spawner.player.transform.position = new Vector3(20, 0, 0);
		// From x 20 the points lie 10, 10 and 30 away, so the first subset has none beyond 20;
		// every Spawn must still return within 9 s.
		foreach (var few in new[] { spawner.spawn_points[..2], spawner.spawn_points[3..], spawner.spawn_points[3..] })
		{
			spawner.spawn_points = few;
			Assert.True(System.Threading.Tasks.Task.Run(spawner.Spawn).Wait(9000));
		}
	}
}
