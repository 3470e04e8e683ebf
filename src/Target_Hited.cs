using UnityEngine;

/// <summary>
/// Sits on each target's root (and on anything else a bullet can hit). material picks the hit
/// effect and sound ("Wood", "Metal", anything else); an invincible target takes no damage. A
/// target whose health is gone is down and the mission hears of it.
/// </summary>
[System.Serializable]
public class Target_Hited : MonoBehaviour
{
	public string material = "Wood";
	public bool invincible;
	public int health = 100;
	public bool down;
	public Mission mission;
	// Index 0 is the wood sound, 1 the metal sound.
	public AudioClip[] hitSound = new AudioClip[0];
	public float volume = 0.5f;
	public float pitch = 1;

	public virtual void Start()
	{
		// Only the main game's mission counts targets; the lucky round's wheel has none.
		mission = GameObject.Find("GameMission").GetComponent<Mission>();
		if (mission && !invincible)
			mission.targets.Add(this);
	}

	public virtual void ApplyDamage(int damage)
	{
		if (down)
			return;
		health -= damage;
		if (health <= 0)
		{
			down = true;
			if (mission)
				mission.TargetDown();
		}
	}

	public virtual void HitSound(int i)
	{
		if (i < hitSound.Length)
			NGUITools.PlaySound(hitSound[i], volume, pitch);
	}
}
