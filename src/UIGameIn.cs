/*
 * Exposes the HUD's objects through instance, which each Awake overwrites with the newest copy.
 */
using UnityEngine;

/// <summary>
/// The in-game HUD.
/// </summary>
public class UIGameIn : MonoBehaviour 
{
	public GameObject GameInUI;
	public GameObject SimpleTutorial;
	public GameObject MineDesmantle;
	public UISlider BloodSlider;
	
	public static UIGameIn instance;
	
	void Awake()
	{
		instance=this;
	}
}
