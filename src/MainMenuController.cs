/*
 * Runs the main menu. Awake restores the music and sound toggles from PlayerPrefs, MenuController
 * switches between the menu, level-select and settings panels by button name, and the toggle
 * handlers save their state back. For both "music" and "sound", only a stored 1 means on. Every
 * button plays the click source only when "sound" is 1.
 */
using UnityEngine;
using UnityEngine.UI;

public class MainMenuController : MonoBehaviour {

		
	public Toggle Tmusic;
	public AudioSource Musix;
	public Toggle Sounds;
	public AudioSource sound;
		
	public GameObject Setting_Panel;
	public GameObject MainMenu_Panel;
	public GameObject Level_Select_Panel;
	
	void Awake()
	{
		CheckSoundToggle();
		
		Debug.Log (PlayerPrefs.GetInt("music"));
		if(PlayerPrefs.GetInt("music")==1)
		{			
			
			// The toggle is set only while scene 0 is loaded; in other scenes only the music
			// source is started or stopped.
			if(Application.loadedLevel==0)
			{
				Tmusic.isOn=true;
			}
			
			Musix.Play();
			
		}
		else
		{
			if(Application.loadedLevel==0)
			{
				Tmusic.isOn=false;
			}
			
			Musix.Stop();
		}
		
			
		
	}
	
	void Start () {
		
		// A stored 0, which is also what a missing key reads as, is raised to 2. LevelController
		// enables only buttons numbered below this value.
		if(PlayerPrefs.GetInt("Level")==0)
		{
			PlayerPrefs.SetInt("Level",2);
		}
		
	}	
	// Update is called once per frame
	void Update () {
		
		if (Input.GetKeyDown (KeyCode.Escape)) {
			// Escape quits only from the scene named MainMenu; elsewhere this handler ignores the
			// key.
			if (Application.loadedLevelName == "MainMenu")												
				Application.Quit ();
		}
	}
	
	public void MenuController(string btn_name)
	{	
		if(btn_name=="Play")
		{
			PlayerPrefs.SetInt("startappsad",1);
			if(PlayerPrefs.GetInt("sound")==1)
			{
				sound.Play();
			}
			Level_Select_Panel.SetActive(true);
			MainMenu_Panel.SetActive(false);
			
		}
		else if(btn_name=="Rate")
		{
			if(PlayerPrefs.GetInt("sound")==1)
			{
				sound.Play();
			}
			Application.OpenURL ("https://play.google.com/store/apps/details?id=com.example.shootergame");
		}
		else if(btn_name=="More")
		{
			if(PlayerPrefs.GetInt("sound")==1)
			{
				sound.Play();
			}
			Application.OpenURL ("https://play.google.com/store/apps/developer?id=ExampleStudio");
			
		}
		else if(btn_name=="setting")
		{
			if(PlayerPrefs.GetInt("sound")==1)
			{
				sound.Play();
			}
			Setting_Panel.SetActive(true);
		}
		else if(btn_name=="hidepanel")
		{
			if(PlayerPrefs.GetInt("sound")==1)
			{
				sound.Play();
			}
			Setting_Panel.SetActive(false);
		}
	}	
	void CheckSoundToggle()
	{
		if(PlayerPrefs.GetInt("sound")==1)
		{			
			
			if(Application.loadedLevel==0)
			{
				Sounds.isOn=true;
			}
			
		}
		else
		{
			if(Application.loadedLevel==0)
			{
				Sounds.isOn=false;
			}
			
		}
	}
	
	//SETTING_PANEL
	public void ToggleMusic()
	{
		
		if(Tmusic.isOn)
		{
			
			PlayerPrefs.SetInt("music",1);
			Musix.Play();
			
		}
		else
		{	
			PlayerPrefs.SetInt("music",0);
			Musix.Pause();
		}
		
	}
	
	

	
	public void ToggleSound()
	{
		
		if(Sounds.isOn)
		{
			
			PlayerPrefs.SetInt("sound",1);
		}
		else
		{	
			PlayerPrefs.SetInt("sound",0);
		}
		
	}
	
}
