using UnityEngine;

/// <summary>
/// Shows GameOverUI when "showGameOver" is broadcast, keeping whether the game was won.
/// </summary>
public class UIGameOver : MonoBehaviour 
{
	public GameObject GameOverUI;
	public bool isWin;
	
	public static UIGameOver _instance;
	
	void Awake()
	{
		_instance=this;
		Messenger<bool>.AddListener("showGameOver",showGameOver);
	}
	
	void showGameOver(bool win)
	{
		isWin=win;
		GameOverUI.SetActive(true);
	}
}
