/*
 * Keeps the player's cash in PlayerPrefs under "cash". final_score adds to it, UnlockLevel spends
 * it, and Update copies it to score_text every frame.
 */
using UnityEngine;
using UnityEngine.UI;

public class InventrySystem : MonoBehaviour
{

	public Text score_text;
	private static InventrySystem _instance=null;
	public static InventrySystem Instance{
		get{
			if(_instance==null)
			{
				_instance=new InventrySystem();
			}
			return _instance;
		}
	}
	
	
	protected void Awake()
	{
		_instance =this;
	}
	
	public void final_score(int score)
	{
		PlayerPrefs.SetInt("cash",PlayerPrefs.GetInt("cash")+score);
	}
	
	// Update is called once per frame
	void Update ()
	{
		score_text.text=PlayerPrefs.GetInt("cash").ToString();

	}
	void Start()
	{
		if(PlayerPrefs.GetInt("cash")==0)
		{
			PlayerPrefs.SetInt ("cash",0);
		}
	}
	
	/// <summary>
	/// When total_earn_cash covers unlock_cash, this stores the difference as the new cash and
	/// returns true. For example, 500 and 300 store 200. Otherwise nothing is written and it
	/// returns false.
	/// </summary>
	public bool UnlockLevel(int total_earn_cash,int unlock_cash)
	{
		
		bool unlocked=false;
		if(total_earn_cash>=unlock_cash)
		{
			total_earn_cash=total_earn_cash-unlock_cash;
			PlayerPrefs.SetInt("cash",total_earn_cash);
			unlocked=true;
		}
		else
		{
			unlocked=false;
		}
		return unlocked;
	}

}
