/*
 * Runs a four-part dress-up in which each choice unlocks the next category: picking a crown
 * enables the wing button, wings enable the dress button, and a dress enables the stick button.
 * The four category buttons each show their own panel and hide the other three. The *_change
 * methods take an item number from 1 to 4 and swap the matching sprites. Progress is shared
 * through GameManager.Instance.fairy_count, which Start resets to 0 and the change methods
 * overwrite with 1, 2 and 4. stick_change plays the completion effects and slides the home button
 * in only when it finds 4.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class Scene5 : MonoBehaviour {

	public GameObject crown_panel;
	public GameObject wing_panel;
	public GameObject dress_panel;
	public GameObject stick_panel;
	public GameObject crown_obj;
	public GameObject wing_obj;
	public GameObject dress_obj;
	public GameObject stick_obj;
	public GameObject right_obj;
	public GameObject left_obj;
	public Sprite crown1;
	public Sprite crown2;
	public Sprite crown3;
	public Sprite crown4;
	public Sprite wing1;
	public Sprite wing2;
	public Sprite wing3;
	public Sprite wing4;
	public Sprite dress1;
	public Sprite dress2;
	public Sprite dress3;
	public Sprite dress4;
	public Sprite stick1;
	public Sprite stick2;
	public Sprite stick3;
	public Sprite stick4;
	/// <summary>
	/// The left and right sprites are only ever set together with a dress, matched by the same
	/// number.
	/// </summary>
	public Sprite left1;
	public Sprite left2;
	public Sprite left3;
	public Sprite left4;
	public Sprite right1;
	public Sprite right2;
	public Sprite right3;
	public Sprite right4;
	/// <summary>
	/// Start enables only crown_btn; each of the other three is turned on by the change method of
	/// the step before it.
	/// </summary>
	public GameObject crown_btn;
	public GameObject wing_btn;
	public GameObject dress_btn;
	public GameObject stick_btn;
	public GameObject click_sound;
	public GameObject selection_sound;
	public GameObject scene_completeion_sound;
	public GameObject particle;
	public GameObject star_particle;
	public GameObject home_btn;

	// Use this for initialization
	void Start () {
		DorbeVan.ShowAddBanner (DorbeVan.TeldetixAdPostion.TOP_LEFT);
		// Reset on entry so a value left from an earlier visit cannot reach the completion check
		// in stick_change.
		GameManager.Instance.fairy_count = 0;
		crown_btn.GetComponent<Animator> ().enabled = true;
		crown_btn.GetComponent<Button> ().enabled = true;

	}
	
	// Update is called once per frame
	void Update () {
		// Escape removes the object named bg_sound and returns to Scene1.
		if (Input.GetKey (KeyCode.Escape)) {
			Destroy (GameObject.Find ("bg_sound"));
			SceneManager.LoadScene ("Scene1");
		}
	}

	/// <summary>
	/// Each category button opens its own panel, hides the other three and turns off its own
	/// Animator, so a button stops animating once it has been used.
	/// </summary>
	public void crown(){
		click_sound.GetComponent<AudioSource> ().Play ();
		crown_btn.GetComponent<Animator> ().enabled = false;
		crown_panel.SetActive (true);
		wing_panel.SetActive (false);
		dress_panel.SetActive (false);
		stick_panel.SetActive (false);
	}

	public void wings(){
		click_sound.GetComponent<AudioSource> ().Play ();
		wing_btn.GetComponent<Animator> ().enabled = false;
		crown_panel.SetActive (false);
		wing_panel.SetActive (true);
		dress_panel.SetActive (false);
		stick_panel.SetActive (false);
	}

	public void dress(){
		click_sound.GetComponent<AudioSource> ().Play ();
		dress_btn.GetComponent<Animator> ().enabled = false;
		crown_panel.SetActive (false);
		wing_panel.SetActive (false);
		dress_panel.SetActive (true);
		stick_panel.SetActive (false);
	}

	public void stick(){
		click_sound.GetComponent<AudioSource> ().Play ();
		stick_btn.GetComponent<Animator> ().enabled = false;
		crown_panel.SetActive (false);
		wing_panel.SetActive (false);
		dress_panel.SetActive (false);
		stick_panel.SetActive (true);
	}

	/// <summary>
	/// A number outside 1 to 4 leaves the crown sprite unchanged, but the sound and particles still
	/// play and the wing button is still unlocked.
	/// </summary>
	public void crown_change(int crown_number){
		GameManager.Instance.fairy_count = 1;
		star_particle.GetComponent<ParticleSystem> ().Play ();
		selection_sound.GetComponent<AudioSource> ().Play ();
		switch (crown_number) {
		case 1:
			crown_obj.GetComponent<SpriteRenderer> ().sprite = crown1;
			break;
		case 2:
			crown_obj.GetComponent<SpriteRenderer> ().sprite = crown2;
			break;
		case 3:
			crown_obj.GetComponent<SpriteRenderer> ().sprite = crown3;
			break;
		case 4:
			crown_obj.GetComponent<SpriteRenderer> ().sprite = crown4;
			break;
		}
		// fairy_count was just set to 1, so this check never holds and the celebration here does
		// not play.
		if (GameManager.Instance.fairy_count == 4) {
			scene_completeion_sound.GetComponent<AudioSource> ().Play ();
			particle.GetComponent<ParticleSystem> ().Play ();
		}
		// Unlocks the next category by turning on both the wing button and its Animator.
		wing_btn.GetComponent<Button> ().enabled = true;
		wing_btn.GetComponent<Animator> ().enabled = true;
	}

	public void wings_change(int wing_number){
		selection_sound.GetComponent<AudioSource> ().Play ();
		GameManager.Instance.fairy_count = 2;
		star_particle.GetComponent<ParticleSystem> ().Play ();
		switch (wing_number) {
		case 1:
			wing_obj.GetComponent<SpriteRenderer> ().sprite = wing1;
			break;
		case 2:
			wing_obj.GetComponent<SpriteRenderer> ().sprite = wing2;
			break;
		case 3:
			wing_obj.GetComponent<SpriteRenderer> ().sprite = wing3;
			break;
		case 4:
			wing_obj.GetComponent<SpriteRenderer> ().sprite = wing4;
			break;
		}
		if (GameManager.Instance.fairy_count == 4) {
			scene_completeion_sound.GetComponent<AudioSource> ().Play ();
			particle.GetComponent<ParticleSystem> ().Play ();
		}
		dress_btn.GetComponent<Button> ().enabled = true;
		dress_btn.GetComponent<Animator> ().enabled = true;
	}

	public void dress_change(int dress_number){
		selection_sound.GetComponent<AudioSource> ().Play ();
		// Jumps straight to 4, the value stick_change waits for. Choosing a crown or wings
		// afterwards overwrites it with 1 or 2, so completion then needs another dress choice
		// first.
		GameManager.Instance.fairy_count = 4;
		star_particle.GetComponent<ParticleSystem> ().Play ();
		switch (dress_number) {
		case 1:
			dress_obj.GetComponent<SpriteRenderer> ().sprite = dress1;
			// Each dress also swaps right_obj and left_obj to the sprites with the same number.
			right_obj.GetComponent<SpriteRenderer> ().sprite = right1;
			left_obj.GetComponent<SpriteRenderer> ().sprite = left1;
			break;
		case 2:
			dress_obj.GetComponent<SpriteRenderer> ().sprite = dress2;
			right_obj.GetComponent<SpriteRenderer> ().sprite = right2;
			left_obj.GetComponent<SpriteRenderer> ().sprite = left2;
			break;
		case 3:
			dress_obj.GetComponent<SpriteRenderer> ().sprite = dress3;
			right_obj.GetComponent<SpriteRenderer> ().sprite = right3;
			left_obj.GetComponent<SpriteRenderer> ().sprite = left3;
			break;
		case 4:
			dress_obj.GetComponent<SpriteRenderer> ().sprite = dress4;
			right_obj.GetComponent<SpriteRenderer> ().sprite = right4;
			left_obj.GetComponent<SpriteRenderer> ().sprite = left4;
			break;
		}
		stick_btn.GetComponent<Button> ().enabled = true;
		stick_btn.GetComponent<Animator> ().enabled = true;
	}

	public void stick_change(int stick_number){
		selection_sound.GetComponent<AudioSource> ().Play ();
		star_particle.GetComponent<ParticleSystem> ().Play ();
		switch (stick_number) {
		case 1:
			stick_obj.GetComponent<SpriteRenderer> ().sprite = stick1;
			break;
		case 2:
			stick_obj.GetComponent<SpriteRenderer> ().sprite = stick2;
			break;
		case 3:
			stick_obj.GetComponent<SpriteRenderer> ().sprite = stick3;
			break;
		case 4:
			stick_obj.GetComponent<SpriteRenderer> ().sprite = stick4;
			break;
		}
		// The count moves to 5 so that later stick choices do not replay the celebration. Choosing
		// a dress again sets it back to 4 and re-arms it.
		if (GameManager.Instance.fairy_count == 4) {
			GameManager.Instance.fairy_count = 5;
			scene_completeion_sound.GetComponent<AudioSource> ().Play ();
			particle.GetComponent<ParticleSystem> ().Play ();
			// The home button slides to local position (396, 260) over 2 s, starting after a 1 s
			// delay.
			iTween.MoveTo (home_btn, iTween.Hash ("position", new Vector3 (396f, 260f, 0f), "time", 2f, "delay", 1f, "easetype", "easeInOutBack", "islocal", true));
		}
	}

	/// <summary>
	/// Requests a Unity ad, removes the bg_sound object, then returns to Scene1.
	/// </summary>
	public void next_scene(){
		DorbeVan.ShowUnityAd ();
		Destroy (GameObject.Find ("bg_sound"));
		SceneManager.LoadScene ("Scene1");
	}
}
