/*
 * Maps a button code to an action: 1 and 4 open store pages, 2 quits, and 3 moves the object named
 * exit to (8,0). Any other code does nothing.
 */
using UnityEngine;
using UnityEngine.UI;

public class exit_script : MonoBehaviour {
	
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
		if (Input.GetKey(KeyCode.Escape))
		{
		
		
		}
	}
	
	void exit_btns(int btn)
	{
	
	
		switch(btn)
		{
			
			case 1:
			Debug.Log("rate");
			Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.sampleapp");
			break;
			
			
			case 2:
			Debug.Log("no");
			Application.Quit();
			break;
			
			
			case 3:
			Debug.Log("nthng");
			// Find searches only active objects for the name exit.
			GameObject.Find("exit").transform.position=new Vector2(8,0); 
			break;
			
			
			case 4:
			Debug.Log("more");
			Application.OpenURL("https://play.google.com/store/apps/developer?id=exampledev");
			break;
			
			
			
			
		}
	
	
	
	}
	
	
}
