/*
 * Builds a level from GameObjects, which register themselves in Engine.scene, and wires up the UI,
 * noise sprite, blinking lamp, player, health box, enemy spawner and portal. Main loads it and
 * runs six half-second frames, logging the time, the HP text and the lamp range.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
	public static void Load()
	{
		// Clearing first matters because LevelTests calls Load for every test, and objects from
		// the previous load would otherwise stay in the scene.
		Engine.scene.Clear();
		var ui = new GameObject("UI").AddComponent<UIGame>();
		ui.hpText = new GameObject("HP").AddComponent<Text>();
		ui.completeText = new GameObject("Complete").AddComponent<Text>();
		new GameObject("Noise") { tag = "Noise" }.AddComponent<SpriteRenderer>();
		var lamp = new GameObject("Lamp");
		lamp.AddComponent<Light>().range = 25;
		lamp.AddComponent<BlinkLight>();
		var player = new GameObject("Player").AddComponent<PlayerDamage>();
		player.hearthAudio = player.gameObject.AddComponent<AudioSource>();
		player.blood = new GameObject("Blood");
		player.deadReplacement = new GameObject("Dead");
		new GameObject("HealthBox") { tag = "healthBox" }.AddComponent<Collider>();
		var spawner = new GameObject("Spawner").AddComponent<SpawnEnemy>();
		spawner.player = player.gameObject;
		spawner.enemies = new[] { new GameObject("Enemy1"), new GameObject("Enemy2") };
		// The spawn points sit at x 10, 30, -40 and 50, which is 10 to 50 units from the player at
		// the origin.
		spawner.spawn_points = new[] { 10, 30, -40, 50 }.Select(x => new GameObject("SpawnPoint") { transform = { position = new Vector3(x, 0, 0) } }).ToArray();
		var portal = new GameObject("Portal");
		portal.AddComponent<Status>().hp = 150;
		portal.AddComponent<PortalLocker>().portalLocker = new GameObject("Barrier");
	}

	static void Main()
	{
		Load();
		var hp = Object.FindObjectOfType<UIGame>().hpText;
		var lamp = Object.FindObjectOfType<Light>();
		for (int frame = 0; frame < 6; frame++)
		{
			Engine.Step(0.5f);
			Debug.Log($"{Time.time}s HP {hp.text} lamp {lamp.range}");
		}
	}
}
