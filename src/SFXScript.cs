/*
 * Layers the game music over four sources and plays warning and death sounds. Update marks A8 once
 * the base track passes 105 s, repeats the low-fuel warning while the life-bar particle lifetime
 * is at most 0.18, and calls music() unless a death pause is running. music() picks random clips
 * and sets the volumes for menu or play.
 */
using UnityEngine;
using System.Collections;

#pragma warning disable 0618
public class SFXScript : MonoBehaviour {



	public AudioSource SFX;
	public AudioSource SoundBase;
	public AudioSource SoundIngame;
	public AudioSource SoundBassnDrum;
	public AudioSource SoundWahWah;

	public AudioClip lowFuelWarning;
	public AudioClip hexaDeath;
	public AudioClip fuelDeath;

	public AudioClip[] InGame;
	public AudioClip[] BassDrum;
	public AudioClip Wabwah;

	public ParticleSystem lifebar;

	public GameObject game;
	private bool lowFu;
	private int musicCount;
	public bool perfect;
	private bool dead;
	private bool soundIngamePlaying;

	void Update () {

		if (SoundBase.time > 105) {
		
			PlayerPrefs.SetInt ("A8", 1);
		
		}


		if (game.activeSelf == true) {
						// lowFuel clears lowFu after 0.8 s, so while fuel stays low the warning
						// restarts about every 0.8 s.
						if (lifebar.startLifetime <= 0.18 && game.activeSelf == true) {
								if (lowFu == false) {
										lowFu = true;
										StopCoroutine ("lowFuel");
										StartCoroutine ("lowFuel");
								}
						} else {
								StopCoroutine ("lowFuel");
								lowFu = false;
						}
				}

		if (dead == false) {
			music ();
		}


	}

	IEnumerator lowFuel() {

				SFX.Stop ();
		SFX.PlayOneShot(lowFuelWarning);
		yield return new WaitForSeconds (0.8f);
		lowFu = false;
		}


	public void HexaDeath() {

		StartCoroutine (afterDeath ());
		SFX.Stop ();
		SFX.PlayOneShot(hexaDeath);

	}

	public void FuelDeath() {

		StartCoroutine (afterDeath ());
		SFX.Stop ();
		SFX.PlayOneShot(fuelDeath);
		
	}

	/// <summary>
	/// dead blocks music() for the 1.4 s pause, so no new clips start before the layers restart.
	/// </summary>
	IEnumerator afterDeath() {
		dead = true;

		SoundBase.Stop ();
		SoundIngame.Stop ();
		SoundBassnDrum.Stop ();
		SoundWahWah.Stop ();
		musicCount = 0;


		yield return new WaitForSeconds (1.4f);
		SoundBase.Play ();
		SoundIngame.Play ();
		SoundBassnDrum.Play ();
		SoundWahWah.Play ();
		dead = false;
	}

	public void music() {

		if (SoundIngame.isPlaying == false) {
			// Random.Range(1, 4) yields 1–3, so InGame and BassDrum need at least three clips
			// each.
			musicCount = Random.Range (1, 4);
			SoundIngame.PlayOneShot (InGame [musicCount-1]);
			musicCount = Random.Range (1, 4);
			SoundBassnDrum.PlayOneShot (BassDrum [musicCount-1]);
			SoundWahWah.PlayOneShot (Wabwah);
		}

		if(game.activeSelf == false) {

			SoundBase.volume = 0.75f;
			SoundIngame.volume = 0.2f;
			SoundBassnDrum.volume = 0.1f;
			SoundWahWah.volume = 0.1f;
			lowFu = false;
			perfect = false;


		}else{
			SoundBase.volume = 1;
			SoundIngame.volume = 0.9f;
			if (lowFu == true) {
				// Volume stays between 0 and 1, so from silence the bass reaches full in 7 frames,
				// and the wah layer fades from full in about 14 frames unless perfect is set.
				SoundBassnDrum.volume = SoundBassnDrum.volume - 0.05f;
			} else {
				SoundBassnDrum.volume = SoundBassnDrum.volume + 0.15f;
			}
			if (perfect == true) {
				SoundWahWah.volume = 1;
			} else {
				SoundWahWah.volume = SoundWahWah.volume - 0.075f;
			}
		}




	}
}
