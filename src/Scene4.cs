using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

/// <summary>
/// Milk-pouring step: the jug dropped on the feeder pours milk into it, then the nipple is moved on
/// and the next button slides in.
/// </summary>
public class Scene4 : MonoBehaviour {

	public GameObject jug;
	public GameObject milk_anim;
	public GameObject jug_milk;
	public GameObject nip;
	public GameObject next_btn;
	public GameObject milk_sound;
	public GameObject particle;
	public GameObject scene_complete_sound;

	public Sprite new_jug;
	public Sprite old_jug;
	public Sprite milk1;
	public Sprite milk2;
	public Sprite milk3;
	public Sprite empty_sprite;

	// Use this for initialization
	IEnumerator Start () {
		Camera.main.aspect = 1.5f;
		DorbeVan.ShowAddBanner (DorbeVan.TeldetixAdPostion.BOTTOM_CENTER);
		yield return new WaitForSeconds (1f);
		// The jug collider stays off for the first second, so the jug can't be picked up before the
		// scene has settled.
		jug.GetComponent<BoxCollider> ().enabled = true;

	}
	
	// Update is called once per frame
	void Update () {

		if (Input.GetKey (KeyCode.Escape)) {
			Destroy (GameObject.Find ("bg_sound"));
			SceneManager.LoadScene ("Scene1");
		}
	}

	public void milk_pouring(){
		jug.GetComponent<SpriteRenderer> ().sprite = new_jug;
		milk_anim.GetComponent<Animator> ().enabled = true;
		StartCoroutine ("jugMilk");
	}

	/// <summary>
	/// Milk fills in three sprite stages, 0.5 s apart, and the jug returns to normal about 1.7 s
	/// after the pour begins.
	/// </summary>
	IEnumerator jugMilk(){

		milk_sound.GetComponent<AudioSource> ().Play ();
		yield return new WaitForSeconds (0.5f);
		jug_milk.GetComponent<SpriteRenderer> ().sprite = milk1;
		yield return new WaitForSeconds (0.5f);
		jug_milk.GetComponent<SpriteRenderer> ().sprite = milk2;
		yield return new WaitForSeconds (0.5f);
		jug_milk.GetComponent<SpriteRenderer> ().sprite = milk3;
		yield return new WaitForSeconds (0.2f);
		milk_anim.GetComponent<Animator> ().enabled = false;
		milk_anim.GetComponent<SpriteRenderer> ().sprite = empty_sprite;
		milk_sound.GetComponent<AudioSource> ().Stop ();
		jug.GetComponent<SpriteRenderer> ().sprite = old_jug;

		yield return new WaitForSeconds (0.3f);

		// Positions are local, so these targets depend on each object's parent and not on world
		// space.
		iTween.MoveTo (jug, iTween.Hash ("position", new Vector3 (1.36f, -0.99f, 0f), "time", 0.5f, "islocal", true));

        yield return new WaitForSeconds (1f);

		iTween.MoveTo (nip, iTween.Hash ("position", new Vector3 (-0.731f, -0.766f, 0f), "time", 0.5f, "islocal", true));

		scene_complete_sound.GetComponent<AudioSource> ().Play ();
		particle.GetComponent<ParticleSystem> ().Play ();
		yield return new WaitForSeconds (0.5f);

		// Only x is tweened, so the next button keeps its own y and z. The 1 s wait below lets the
		// celebration play until this slide ends.
		iTween.MoveTo (next_btn, iTween.Hash ("x", 364f, "time", 1f, "islocal", true, "easetype", "easeInOutBack"));
		yield return new WaitForSeconds (1f);
		scene_complete_sound.GetComponent<AudioSource> ().Stop ();
		particle.GetComponent<ParticleSystem> ().Stop ();
	}

	public void next_scene(){
		SceneManager.LoadScene ("Scene7");
	}
}
