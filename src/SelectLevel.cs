/*
 * Drives a level-select screen: at start it reads the unlocked count from PlayerPrefs and makes
 * that many leading level buttons clickable, then each frame it handles music, back navigation and
 * clicks. A press on a button named Level1 to Level10 shows the loading object, and a coroutine
 * stores the level number as CurrentLevel before loading the matching scene.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class SelectLevel : MonoBehaviour {
	
	public Dictionary<int, bool> levelsDictionary = new Dictionary<int, bool>();
	
	public GameObject levels;
	public Camera hudcamera;
	public GameObject levelclose;
	
	private Ray ray; 
	private RaycastHit hit;
	
	public GameObject loading;
	/// <summary>
	/// Defaults to 1, and is saved as 1, when PlayerPrefs has no stored value.
	/// </summary>
	private int levelsUnlocked;
	
	void Start() {
		AdNetwork.showChartboost();
		
		Time.timeScale = 1f;
		
		levelclose.SetActive(false);
		
		if(PlayerPrefs.HasKey("levelsUnlocked")) {
			levelsUnlocked = PlayerPrefs.GetInt("levelsUnlocked");
		
		} else { 
			PlayerPrefs.SetInt("levelsUnlocked", 1);
			levelsUnlocked = 1;
		}
		
		// Children match levels by index: with levelsUnlocked at 3, the children at 0, 1 and 2
		// each have their first child hidden and gain a BoxCollider that the raycasts below can
		// hit.
		for(int i = 0; i < levels.transform.GetChildCount(); i++) {
			if(i < levelsUnlocked) {
				levels.transform.GetChild(i).transform.GetChild(0).gameObject.SetActive(false);
				levels.transform.GetChild(i).transform.gameObject.AddComponent<BoxCollider>();
			}
		}
	}
	
	void Update () {
		if(PlayerPrefs.GetInt("MusicValue") == 1) {
			if(audio.isPlaying == false) {
				audio.Play();
			}
			
		} else {
			audio.Stop();
			
		}
		
		if(Input.GetKeyDown(KeyCode.Escape)) {
			Application.LoadLevel("MainMenu");
		}
		
		if(Input.GetMouseButtonUp(0))
        {
			// These locals hide the ray and hit fields inside this block only.
			RaycastHit hit;
            Ray ray = hudcamera.ScreenPointToRay(Input.mousePosition);
			
            if( Physics.Raycast( ray, out hit ) )
            {
				Debug.Log("button hit " + hit.collider.tag);
				
				if(hit.collider.tag == "backbutton") {
					Application.LoadLevel("JeepSelection");
				}
            }
        }
		
		// Because of the else, the level switch below is skipped on any frame with a button
		// release.
		if(Input.GetMouseButtonUp(0))
		{	
			ray = Camera.main.ScreenPointToRay(Input.mousePosition);
			if(Physics.Raycast(ray, out hit)){
				if(hit.collider.transform.name == "BackButton") {
					Application.LoadLevel("MainMenu");
				}
			}
		}
		
		else if(Input.GetMouseButtonDown(0))
		{	
			
			ray = Camera.main.ScreenPointToRay(Input.mousePosition);
			
			if(Physics.Raycast(ray, out hit)){
				
				switch(hit.collider.transform.name) {
					case "Level1":
						// Level1 loads the scene PoliceCar; every other level loads the scene
						// named like its button.
						levelchanger(1, "PoliceCar");
					break;
					
					case "Level2":
						levelchanger(2, "Level2");
					break;
					
					case "Level3":
						levelchanger(3, "Level3");
					break;
					
					case "Level4":
						levelchanger(4, "Level4");
					break;
					
					case "Level5":
						levelchanger(5, "Level5");
					break;
					
					case "Level6":
						levelchanger(6, "Level6");
					break;
					
					case "Level7":
						levelchanger(7, "Level7");
					break;
					
					case "Level8":
						levelchanger(8, "Level8");
					break;
					
					case "Level9":
						levelchanger(9, "Level9");
					break;
					
					case "Level10":
						levelchanger(10, "Level10");
					break;
				}
			} else {
				// A press that hits no collider shows levelclose.
				levelclose.SetActive(true);	
			}
		}
	}
	
	
	IEnumerator PlayAnimation(string sceneName, int level) {
		// WaitForSeconds counts scaled time, so this wait finishes only because levelchanger has
		// set timeScale to 1.
		yield return new WaitForSeconds (0.0001f);
		
		PlayerPrefs.SetInt("CurrentLevel", level);
		Application.LoadLevel(sceneName);
		
	}
	
	void levelchanger(int level, string sceneName) {
		Time.timeScale = 1f;
		loading.SetActive(true);
		StartCoroutine(PlayAnimation(sceneName, level));
	}
}
