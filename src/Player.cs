using UnityEngine;

/// <summary>
/// The player. CurLifeValue is the life left, 100 at the start of a level.
/// </summary>
public class Player : MonoBehaviour 
{
	public static int CurLifeValue;
	
	void Awake()
	{
		CurLifeValue=100;
	}
}
