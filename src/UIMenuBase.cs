using UnityEngine;

/// <summary>
/// The menu. CurrentSelectLevel is the level the player chose.
/// </summary>
public class UIMenuBase : MonoBehaviour 
{
	public enum ClickLevel
	{
		OneLevel,
		TwoLevel
	}
	public static ClickLevel CurrentSelectLevel;
	
	public bool isHaveFlyTutorial;
	public GameObject GameBegin;
	public float GameBeginDelay;
	bool isStartGame=false;
	float StartTime;
	
	public static UIMenuBase _instance;
	
	void Awake()
	{
		_instance=this;
	}
	
	/// <summary>
	/// Called every frame while the game starts: shows GameBegin GameBeginDelay seconds after the
	/// first call.
	/// </summary>
	public void StartGameDelay()
	{
		if(!isStartGame)
		{
			isStartGame=true;
			StartTime=Time.time;
		}
		if(Time.time-StartTime>=GameBeginDelay)
		{
			GameBegin.SetActive(true);
		}
	}
}
