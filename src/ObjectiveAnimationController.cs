/*
 * Moves the main camera along named iTween paths. A forward path opens the play panel six seconds
 * into its ten-second move. Cancelling hides the panel and runs the same path name with "_revs"
 * appended.
 */
using UnityEngine;
using System.Collections;

public class ObjectiveAnimationController : MonoBehaviour {
		
	public GameObject play_panel;
	public GameObject MainCamera;
	string path_name;
	
	void Start () {

	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void makeAnimationTransition(string animation_name)
	{
		path_name = animation_name;
		Debug.Log (animation_name);
		iTween.MoveTo(MainCamera, iTween.Hash("path", iTweenPath.GetPath(animation_name),"time",10));
		StartCoroutine(showPlayPanel());
	}
	// Mission Run In Game
	IEnumerator showPlayPanel()
	{
		yield return new WaitForSeconds(6);
		Debug.Log ("show");
		play_panel.SetActive(true);
		
	}
	IEnumerator HidePanel()
	{
		
		yield return new WaitForSeconds(0);
		play_panel.SetActive(false);
	}
	
	public void ButtonControl(string btn_names)
	{
		if(btn_names=="cancel")
		{
			StartCoroutine(HidePanel());
			// path_name still holds the last forward name, so "x" reverses along "x_revs". That
			// call then overwrites path_name with the reverse name.
			ReverseAnimationTransition(path_name+"_revs");
		}
	}

	public void ReverseAnimationTransition(string animation_name)
	{
		path_name = animation_name;
		Debug.Log (animation_name);
		iTween.MoveTo(MainCamera, iTween.Hash("path", iTweenPath.GetPath(animation_name),"time",10));
	}
	
	
}
