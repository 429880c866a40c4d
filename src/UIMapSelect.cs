using UnityEngine;

/// <summary>
/// The map selection screen.
/// </summary>
public class UIMapSelect : MonoBehaviour 
{
	public GameObject MapUI;
	
	public static UIMapSelect _instance;
	
	void Awake()
	{
		_instance=this;
	}
}
