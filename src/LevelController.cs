using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Each level button is named with its level number, parsed here.
/// </summary>
public class LevelController : MonoBehaviour {

	public int num;
	Button myButton;
	
	void Awake () {
		
		if(this.gameObject.GetComponent<Button>())
		{
			myButton= GetComponent<Button>();
			// Throws if the button's name is not a whole number.
			num=int.Parse(myButton.name);
		}
	}
	// Use this for initialization
	void Start () {
		if(myButton)
		{
			// Only numbers below the saved "Level" value are playable; with "Level" at 2, buttons
			// 0 and 1 are enabled.
			if(num<PlayerPrefs.GetInt("Level"))
			{
				myButton.interactable=true;
			}
			else
			{
				myButton.interactable=false;
			}
		}
	}
	
	// Update is called once per frame
	void Update () {
	}

	public void BtnControl(int level)
	{
		// Picking the level that the objectives scene already shows does nothing.
		if (Application.loadedLevel == 2 && PlayerPrefs.GetInt ("Levelup") == level) 
		{						
				return;			
		}
		// "Levelup" is written after the scene load is requested; the objectives scene reads it in
		// its Start.
		Application.LoadLevel(2);
		PlayerPrefs.SetInt("Levelup",level);
	}

	public void BtnBack(string btnback)
	{
		if(btnback=="back")
		{
			Application.LoadLevel(0);
		}
	}


}
