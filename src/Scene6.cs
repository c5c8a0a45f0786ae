/*
 * Walks the player through a checkup in a fixed order: thermometer, stethoscope, ice pack, then
 * injection. Each tool's collider is enabled only when the step before it finishes. The handoff
 * runs through iTween oncomplete callbacks, which call stethoscope_calling, ice_calling and
 * injection_calling by name on this GameObject. Each callback also advances the indicator
 * animator. next_scene shows an interstitial and the loading canvas, and Update switches to Scene4
 * once the PlayerPrefs key "load" reads 1.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class Scene6 : MonoBehaviour {
	public GameObject thermo;
	public GameObject indicator;
	public GameObject stetho;
	public GameObject ice_pack;
	public GameObject injection;
	public GameObject next_btn;
	public GameObject mouth;
	public GameObject tear1;
	public GameObject tear2;
	public GameObject drop1;
	public GameObject drop2;

	public Sprite new_mouth;
	public Sprite new_thermo;
	public Sprite old_thermo;
	public Sprite new_mouth2;
	public Sprite old_mouth;

	public GameObject ice_sound;
	public GameObject inj_sound;
	public GameObject scene_comp_sound;
	public GameObject particle;
	public GameObject ecg_sound;
	public GameObject thermo_sound;
	public GameObject particle_sound;
	public GameObject injection_spot;

	public GameObject loading_canvas;
	// Use this for initialization
	void Start () {
		Camera.main.aspect = 1.5f;
		DorbeVan.ShowAddBanner (DorbeVan.TeldetixAdPostion.TOP_LEFT);
		// PlayerPrefs persists, so the "load" flag is cleared here to stop a leftover 1 from
		// leaving the scene on its first frame.
		PlayerPrefs.SetInt ("load", 0);
		loading_canvas.SetActive (false);
		thermo.GetComponent<BoxCollider> ().enabled = true;
		indicator.GetComponent<Animator> ().SetInteger ("state", 1);
	}
	
	// Update is called once per frame
	void Update () {
		// Polled every frame. LoadScene takes effect after the current frame, so the reset on the
		// next line still runs.
		if (PlayerPrefs.GetInt ("load") == 1) {
			SceneManager.LoadScene ("Scene4");
			PlayerPrefs.SetInt ("load", 0);
		}

		if (Input.GetKey (KeyCode.Escape)) {
			Destroy (GameObject.Find ("bg_sound"));
			SceneManager.LoadScene ("Scene1");
		}
	}

	/// <summary>
	/// Shows the in-mouth sprites, plays the thermometer sound and schedules the thermometer's
	/// exit. stethoscope_calling runs when that move ends, about 4 s after this call.
	/// </summary>
	public void thermometer(){
		thermo.GetComponent<SpriteRenderer> ().sprite = new_thermo;
		mouth.GetComponent<SpriteRenderer> ().sprite = new_mouth2;

		// The 3 s delay keeps the thermometer in the mouth. change_thermo restores the sprites at
		// 2.8 s, just before the move begins.
		iTween.MoveTo (thermo, iTween.Hash ("position", new Vector3 (-3.44f, -2.59f, 0), "delay", 3f, "time", 1f, "oncomplete", "stethoscope_calling", "oncompletetarget", this.gameObject));
		thermo_sound.GetComponent<AudioSource> ().Play ();
		StartCoroutine ("change_thermo");

	}

	IEnumerator change_thermo(){
		yield return new WaitForSeconds (2.8f);
		thermo_sound.GetComponent<AudioSource> ().Stop ();
		particle_sound.GetComponent<AudioSource> ().Play ();
		particle.GetComponent<ParticleSystem> ().Play ();
		thermo.GetComponent<SpriteRenderer> ().sprite = old_thermo;
		mouth.GetComponent<SpriteRenderer> ().sprite = old_mouth;
	}

	void stethoscope_calling(){
		indicator.GetComponent<Animator> ().enabled = true;
		// Indicator states go 1, 3, 5, 7 across the steps. Re-enabling the animator is needed because
		// other code may have switched it off.
		indicator.GetComponent<Animator> ().SetInteger ("state", 3);
		stetho.GetComponent<BoxCollider> ().enabled = true;
	}



	/// <summary>
	/// The stethoscope stays put for 3 s with the ECG sound playing, then moves for 1 s.
	/// ice_calling fires at about 4 s and stops that sound.
	/// </summary>
	public void stethoscope(){
		ecg_sound.GetComponent<AudioSource> ().Play ();
		iTween.MoveTo (stetho, iTween.Hash ("position", new Vector3 (-0.173f, -2.63f, 0), "delay", 3f, "time", 1f, "oncomplete", "ice_calling", "oncompletetarget", this.gameObject));
	}

	void ice_calling(){
		ecg_sound.GetComponent<AudioSource> ().Stop ();
	
		particle_sound.GetComponent<AudioSource> ().Play ();
		particle.GetComponent<ParticleSystem> ().Play ();
		indicator.GetComponent<Animator> ().enabled = true;
		indicator.GetComponent<Animator> ().SetInteger ("state", 5);
		ice_pack.GetComponent<BoxCollider> ().enabled = true;
	}

	/// <summary>
	/// The ice pack's animator runs while ice_rubber plays out a timed sequence.
	/// </summary>
	public void ice(){
		ice_pack.GetComponent<Animator> ().enabled = true;
		ice_sound.GetComponent<AudioSource> ().Play ();
		StartCoroutine ("ice_rubber");
	}

	/// <summary>
	/// Timeline from the call: drop1 appears at 1 s and drop2 at 2 s. Each moves and shrinks to
	/// zero scale over 1 s, starting half a second after it appears, so each is gone about 1.5 s
	/// after showing. At 4 s the ice pack stops and begins leaving, reaching its spot at 5.5 s,
	/// when injection_calling runs. At 6 s the next button starts its move.
	/// </summary>
	IEnumerator ice_rubber(){
		yield return new WaitForSeconds (1f);
		drop1.SetActive (true);
		// No islocal option is given, so the drops move in world coordinates, unlike next_btn
		// below.
		iTween.MoveTo (drop1, iTween.Hash ("position", new Vector3 (-0.97f, 0f, 0f), "time", 1f, "delay", 0.5f));
		iTween.ScaleTo (drop1, iTween.Hash ("scale", new Vector3 (0f, 0f, 0f), "time", 1f, "delay", 0.5f));


		yield return new WaitForSeconds (1f);
		drop2.SetActive (true);
		iTween.MoveTo (drop2, iTween.Hash ("position", new Vector3 (0.55f, -15f, 0f), "time", 1f, "delay", 0.5f));
		iTween.ScaleTo (drop2, iTween.Hash ("scale", new Vector3 (0f, 0f, 0f), "time", 1f, "delay", 0.5f));


		yield return new WaitForSeconds (2f);
		ice_sound.GetComponent<AudioSource> ().Stop ();
		particle_sound.GetComponent<AudioSource> ().Play ();
		particle.GetComponent<ParticleSystem> ().Play ();
		ice_pack.GetComponent<Animator> ().enabled = false;

		// "injection_calling" is looked up by name on completion; it wakes the injection.
		iTween.MoveTo (ice_pack, iTween.Hash ("position", new Vector3 (2.03f, -2.54f, 0), "delay", 0.5f, "time", 1f, "oncomplete", "injection_calling", "oncompletetarget", this.gameObject));



		// The next button shows 2 s after the ice pack leaves.
		yield return new WaitForSeconds (2f);
		scene_comp_sound.GetComponent<AudioSource> ().Play ();
		// The next button moves in local coordinates and starts on this timer alone, whether or
		// not the injection has been used yet.
		iTween.MoveTo (next_btn, iTween.Hash ("position", new Vector3 (380f, -88.7f, 0), "delay", 0.5f, "time", 1f, "islocal", true));
	}

	void injection_calling(){
		indicator.GetComponent<Animator> ().enabled = true;
		indicator.GetComponent<Animator> ().SetInteger ("state", 7);
		injection.GetComponent<BoxCollider> ().enabled = true;
	}

	/// <summary>
	/// Does not load a scene itself; the switch to Scene4 happens in Update once "load" becomes 1.
	/// </summary>
	public void next_scene(){
		DorbeVan.ShowInterstitial ();
		loading_canvas.SetActive (true);
	}

}
