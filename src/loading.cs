/*
 * Fills the Image on the object named bar from empty to full, keeping the load pref at 0 until the
 * bar is full and setting it to 1 after.
 */
using UnityEngine;
using UnityEngine.UI;

public class loading : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
	
		GameObject.Find("bar").GetComponent<Image>().fillAmount = 0;
		
		 PlayerPrefs.SetInt("load", 0);

		
		
	}
	
	// Update is called once per frame
	void Update () {
	
		
		if (GameObject.Find("bar").GetComponent<Image>().fillAmount<1)
		{
		
			// At 0.005 per frame, filling takes about 200 frames.
			GameObject.Find("bar").GetComponent<Image>().fillAmount += 0.005f;
		}
		
		
		if (GameObject.Find("bar").GetComponent<Image>().fillAmount >= 1)
		{
		
			PlayerPrefs.SetInt("load", 1);
		
		
		}
		
	}
}
