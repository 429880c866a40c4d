/*
 * A countdown mine that the player can defuse by standing in its trigger. Awake records the start
 * time and publishes itself as the static _instance. Each frame, Update turns the elapsed time
 * into whole seconds, and once CountDown is reached the mine shows Fire, runs MineBomb, broadcasts
 * "showGameOver" with false and deactivates itself. The trigger callbacks share PeopleStartTime:
 * entry sets it, and each stay frame turns the time since then into the MineDesmantle slider
 * value. A full slider broadcasts "showGameOver" with true instead.
 */
using UnityEngine;

public class MineManager : MonoBehaviour 
{
	private float PlayerTime;
	
	public int CountDown;
	private int CountDownTime;
	
	public float TimeForDismantle;
	private float TheSliderValue; 
	private float PeopleStartTime;
	private float PeopleStayTime;
	public GameObject Fire;
	
	public static MineManager _instance;
	
	void Awake() 
	{
		_instance=this;
		PlayerTime = Time.time;
	}
	
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () 
	{
		// The cast truncates, so with CountDown 10 a time of 9.9 s still gives 9, and the mine
		// goes off only once 10 full seconds have passed.
		CountDownTime = (int)(Time.time-PlayerTime);
		if(CountDownTime>=CountDown)
		{
			Fire.SetActive(true);
			MineBomb();
			Messenger<bool>.Broadcast("showGameOver",false);
			// Deactivating stops later Update calls, so the explosion and the false broadcast
			// happen only once.
			gameObject.SetActive(false);
		}
	}
	
	void OnTriggerEnter(Collider other)
	{
		if(other.tag=="Player")
		{
			UIGameIn.instance.MineDesmantle.GetComponent<UISlider>().value = 0.0f;
			UIGameIn.instance.MineDesmantle.SetActive(true);
			
			// Each entry restarts this timer, so leaving and re-entering loses any earlier
			// progress.
			PeopleStartTime =  Time.time;
		}
	}
	
	void OnTriggerStay(Collider other)
	{
		if(other.tag=="Player")
		{
			PeopleStayTime = Time.time-PeopleStartTime;
			
			// With TimeForDismantle 4, a 2 s stay gives 0.5. The ratio is not clamped, and any
			// value of 1.0 or more defuses the mine.
			TheSliderValue = PeopleStayTime/TimeForDismantle;
			UIGameIn.instance.MineDesmantle.GetComponent<UISlider>().value = TheSliderValue;
			
			if(TheSliderValue>=1.0f)
			{
				Messenger<bool>.Broadcast("showGameOver",true);
				gameObject.SetActive(false);
				
				UIGameIn.instance.MineDesmantle.SetActive(false);
			}
		}
	}
	
	void OnTriggerExit(Collider other)
	{
		if(other.tag=="Player")
		{
			UIGameIn.instance.MineDesmantle.GetComponent<UISlider>().value = 0.0f;
			UIGameIn.instance.MineDesmantle.SetActive(false);
		}
	}
	
	void MineBomb()
	{
		// Only gangsters within 5 units of the mine are hit.
		GameObject[] gangsters=GameObject.FindGameObjectsWithTag("Gangsters");
		GameObject player=GameObject.FindGameObjectWithTag("Player");
		foreach(GameObject gangster in gangsters)
		{
			float distance=Vector3.Distance(gangster.transform.position,transform.position);
			if(distance<=5f)
			 {
				// The y part is replaced by the larger of |x| and |z| so the push also lifts the
				// body; for example, (0.6, 0, 0.8) becomes (0.6, 0.8, 0.8).
				Vector3 dir= Vector3.Normalize(gangster.transform.position-transform.position);
				if(Mathf.Abs(dir.z)>Mathf.Abs(dir.x))
				 	dir.y=Mathf.Abs(dir.z);
				else
					dir.y=Mathf.Abs(dir.x);
				gangster.SendMessage("ApplyDamage",false);
				Rigidbody body=gangster.AddComponent("Rigidbody") as Rigidbody;
				body.mass=10;
				// The force is dir × 500 × (10 − distance), so the scale is 2500 at the 5-unit
				// edge and 5000 at the centre.
				gangster.rigidbody.AddForce(dir*5000*(10-distance)*0.1f);
			 }
		}
		
		// FindGameObjectWithTag returns null when nothing is tagged Player, so this read needs a
		// tagged player in the scene.
		float playerDistance=Vector3.Distance(player.transform.position,transform.position);
		if(playerDistance<=5f)
		{
			Vector3 dir= Vector3.Normalize(player.transform.position-transform.position);
			if(Mathf.Abs(dir.z)>Mathf.Abs(dir.x))
				dir.y=Mathf.Abs(dir.z);
			else
				dir.y=Mathf.Abs(dir.x);
			Player.CurLifeValue=0;
			Rigidbody body=player.AddComponent("Rigidbody") as Rigidbody;
			body.mass=10;
			player.rigidbody.AddForce(dir*5000*(10-playerDistance)*0.1f);
		}
	}
}
