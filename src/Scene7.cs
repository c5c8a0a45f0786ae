/*
 * Runs a feeding step. Using the feeder plays the mouth animation and milk sound for 3 s. The
 * feeder then moves off, spot is shown, and the tissue is enabled a second later. Start dresses
 * the suit from GameManager.Instance.selection. After next_scene shows an interstitial and the
 * loading canvas, Update moves to Scene5 once PlayerPrefs "load" is 1.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
public class Scene7 : MonoBehaviour {


	public GameObject feeder;
	public GameObject mouth;
	public GameObject tissue_paper;
	public GameObject tissue;
	public GameObject spot;
	public GameObject next;
	public GameObject suit;
	public Sprite new_feeder;
	public Sprite old_fedeer;
	public Sprite normal_mouth;
	public Sprite dress1;
	public Sprite dress2;
	public Sprite dress3;
	public Sprite dress4;
	public Sprite dress5;
	public Sprite dress6;
	public GameObject milk_sound;
	public GameObject next_sound;
	public GameObject loading_canvas;
	// Use this for initialization
	void Start () {
		DorbeVan.ShowAddBanner (DorbeVan.TeldetixAdPostion.TOP_LEFT);

		Camera.main.aspect = 1.5f;
		// Cleared so that a persisted 1 does not trigger the jump to Scene5 right away.
		PlayerPrefs.SetInt ("load", 0);
		loading_canvas.SetActive (false);
		feeder.GetComponent<BoxCollider> ().enabled = true;
		// selection values 1 to 6 pick dress1 to dress6; any other value leaves the suit sprite
		// set in the scene.
		switch (GameManager.Instance.selection) {
		case 1:
			suit.GetComponent<SpriteRenderer> ().sprite = dress1;
			break;
		case 2:
			suit.GetComponent<SpriteRenderer> ().sprite = dress2;
			break;
		case 3:
			suit.GetComponent<SpriteRenderer> ().sprite = dress3;
			break;
		case 4:
			suit.GetComponent<SpriteRenderer> ().sprite = dress4;
			break;
		case 5:
			suit.GetComponent<SpriteRenderer> ().sprite = dress5;
			break;
		case 6:
			suit.GetComponent<SpriteRenderer> ().sprite = dress6;
			break;
		}
	}
	
	// Update is called once per frame
	void Update () {
		if (PlayerPrefs.GetInt ("load") == 1) {
			SceneManager.LoadScene ("Scene5");
			PlayerPrefs.SetInt ("load", 0);
		}
		if (Input.GetKey (KeyCode.Escape)) {
			Destroy (GameObject.Find ("bg_sound"));
			SceneManager.LoadScene ("Scene1");
		}
	}

	public void milking(){
		feeder.GetComponent<SpriteRenderer> ().sprite = new_feeder;
		feeder.GetComponent<Animator> ().enabled = false;
		mouth.GetComponent<Animator> ().enabled = true;
		StartCoroutine ("milk");
		milk_sound.GetComponent<AudioSource> ().Play ();
	}

	/// <summary>
	/// The sprites are restored as soon as the 0.5 s move begins, not after it ends. The tissue
	/// becomes usable 1 s later, once spot is showing.
	/// </summary>
	IEnumerator milk(){
		yield return new WaitForSeconds (3f);
		milk_sound.GetComponent<AudioSource> ().Stop ();
		iTween.MoveTo (feeder, iTween.Hash ("position", new Vector3 (0.04f, -1.75f, 0f), "time", 0.5f));

		mouth.GetComponent<Animator> ().enabled = false;
		mouth.GetComponent<SpriteRenderer> ().sprite = normal_mouth;
		feeder.GetComponent<SpriteRenderer> ().sprite = old_fedeer;
		spot.SetActive (true);
		yield return new WaitForSeconds (1f);
		tissue.GetComponent<Animator> ().enabled = true;
		tissue_paper.GetComponent<BoxCollider> ().enabled = true;
	}

	/// <summary>
	/// Plays the next sound and shows the interstitial; the actual scene change waits for the
	/// "load" flag in Update.
	/// </summary>
	public void next_scene(){
		next_sound.GetComponent<AudioSource> ().Play ();
		DorbeVan.ShowInterstitial ();
		loading_canvas.SetActive (true);
	}
}
