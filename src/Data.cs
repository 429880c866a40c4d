/// <summary>
/// Game state shared across scenes.
/// </summary>
public class Data 
{
	public enum GameModule
	{
		Classic
	}
	public static GameModule MoShi;
	
	public static int descCount;
	/// <summary>
	/// The gun in use.
	/// </summary>
	public static int ShiYongQiang;
}
