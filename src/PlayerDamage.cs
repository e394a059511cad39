/*
 * Tracks player health, drives the heartbeat pitch and a screen-tint sprite from it, and ends the
 * game on death. Damage lowers health and spawns blood, health pickups restore it, and RedNoise
 * and NormalNoise switch the tint colour. Update pushes health to the UI every frame. Death spawns
 * a replacement, hides the player and calls Lose four seconds later.
 */
using UnityEngine;

public class PlayerDamage : MonoBehaviour
{
	private UIGame uigame;
	public GameObject blood;
	private GameObject noise;
	public AudioSource hearthAudio;
	private float pitch;
    public int health = 100;
	private float green = 1f, blue = 1f, alpha;
	private bool lifeFlag = true, hideFlag;

	public GameObject deadReplacement;
	[HideInInspector]
	public bool dead;

	void Start ()
	{
		uigame = FindObjectOfType<UIGame>();

		noise = GameObject.FindGameObjectWithTag("Noise");
	}

	void Update () 
	{
		uigame.SetHP(health);

		if (health > 30)
		{
			// At health 80 this gives 100/80*0.8 = 1.0; at 30 or below the pitch keeps its last
			// value.
			pitch = 100f / health * 0.8f;

			if (!dead)
			{
				hearthAudio.pitch = pitch;
			}
		}

		if (!hideFlag)
		{
			// At health 50 alpha is 0.4; while hideFlag is set, the 0.5 from RedNoise holds.
			alpha = 100f / health * 0.2f;
		}

		if (!dead)
		{
			noise.GetComponent<SpriteRenderer>().color = new Color (1, green, blue, alpha);
		}
	}

	public void Damage (int damage)
	{
		health -= damage;

		// lifeFlag makes Dead run once even if further damage arrives.
		if (health <= 0 && !dead && lifeFlag)
		{
			Dead();
			lifeFlag = false;
		}

		Instantiate (blood, gameObject.transform.position, gameObject.transform.rotation);
	}

	void OnTriggerEnter (Collider col) 
	{
		if (col.gameObject.tag.Equals("healthBox") && health < 100)
		{
			// At health 90 this gives 110, which is clamped to 100.
			health += 20;

			if (health > 100)
			{
				health = 100;
			}

			Destroy(col.gameObject);
		}
	}

	public void RedNoise ()
	{
		green = 0f;
		blue = 0f;
		alpha = 0.5f;

		hideFlag = true;
	}

	public void NormalNoise ()
	{
		green = 1f;
		blue = 1f;

		hideFlag = false;
	}

	public void Dead ()
	{
		Quaternion newRotation = new Quaternion (gameObject.transform.rotation.x, 90f, gameObject.transform.rotation.z, gameObject.transform.rotation.w);
		Instantiate(deadReplacement, gameObject.transform.position, newRotation);

		// Lose is called by name, so this string must match that method.
		Invoke ("Lose", 4);
		gameObject.active = false;
	}

	void Lose ()
	{
		hearthAudio.Stop();

		uigame.Complete (false, 0);
	}
}
