/*
 * Builds one fixed set of objects for the scripts and then drives them. The constructor empties
 * the engine's object list, resets Time.time and wires everything, and only then sends Awake, so
 * each Awake finds the whole scene. Frame moves time on, sends the mine at most one trigger
 * message and then sends Update. Objects keeps creation order, which is also the order of Awake,
 * Update and Find's search. Time.time is the only static value Scene sets, so callers set the
 * saved step, level and gun before building one.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Does Unity's part: builds the scene that the scripts' inspector fields and lookups name, calls
/// Awake on each object, then runs frames of FrameTime seconds.
/// </summary>
public class Scene
{
	public const float FrameTime = 0.1f;
	public List<GameObject> Objects = new List<GameObject>();
	public UIGameIn GameIn;
	public UIGameOver GameOver;
	public UIMenuBase Menu;
	public AudioManager Audio;
	public GameObject PlayerObject, Gangster, FarGangster, GameBegin, FlyDemo, OpenDownBack, Guide;
	public GameObject[] Hints = new GameObject[16];
	public MineManager Mine;
	public bool PlayerOnMine;
	bool wasOnMine;
	int frames;

	/// <param name="guide">"TutorialManager", "TutorialManager1" or null for none.</param>
	public Scene(int countDown, float timeForDismantle, string guide)
	{
		// Clears the list that tag lookups search, so objects of a Scene built earlier are not
		// found; tests build many Scenes in a row.
		Application.LoadLevel("Game");
		Time.time = 0;
		GameIn = Add<UIGameIn>("UIGameIn");
		GameIn.GameInUI = Make("GameInUI");
		GameIn.SimpleTutorial = Make("SimpleTutorial");
		GameIn.MineDesmantle = Add<UISlider>("MineDesmantle", null, false).gameObject;
		GameIn.BloodSlider = Add<UISlider>("BloodSlider", GameIn.GameInUI);
		GameOver = Add<UIGameOver>("UIGameOver");
		GameOver.GameOverUI = Make("GameOverUI", null, false);
		GameBegin = Make("GameBegin", null, false);
		Add<UILabel>("label", Add<UISprite>("okBtn", GameBegin).gameObject);
		Menu = Add<UIMenuBase>("UIMenuBase");
		Menu.GameBegin = GameBegin;
		Menu.GameBeginDelay = 2;
		Add<UIMapSelect>("UIMapSelect").MapUI = Make("MapUI");
		Audio = Add<AudioManager>("AudioManager");
		Audio.MenuAudio = Audio.gameObject.AddComponent<AudioSource>();
		// Started here so that a script stopping it shows up as isPlaying false.
		Audio.MenuAudio.Play();

		PlayerObject = Make("Player");
		PlayerObject.tag = "Player";
		PlayerObject.AddComponent<Player>();
		PlayerObject.AddComponent<Collider>();
		// The mine stays at the origin, so the player is 2 away, Gangster 3 and FarGangster 8;
		// MineTests expects the first two to be thrown and FarGangster to be left without a
		// rigidbody.
		PlayerObject.transform.position = new Vector3(0, 0, 2);
		Gangster = Make("Gangster");
		Gangster.tag = "Gangsters";
		Gangster.transform.position = new Vector3(3, 0, 0);
		FarGangster = Make("FarGangster");
		FarGangster.tag = "Gangsters";
		FarGangster.transform.position = new Vector3(8, 0, 0);
		Mine = Add<MineManager>("Mine");
		Mine.CountDown = countDown;
		Mine.TimeForDismantle = timeForDismantle;
		Mine.Fire = Make("Fire", null, false);

		if (guide != null)
		{
			Guide = Make(guide);
			// The cast gives both branches a common type; the fields below are set on whichever
			// manager was added.
			Component manager = guide == "TutorialManager1" ? (Component)Guide.AddComponent<TutorialManager1>() : Guide.AddComponent<TutorialManager>();
			for (int i = 0; i < Hints.Length; i++)
				Hints[i] = Make("Tutorial" + i, null, false);
			Field(manager, "Tutorials", Hints);
			Field(manager, "GameBegin", GameBegin);
			FlyDemo = Make("flyDemo", null, false);
			Field(manager, "flyDemo", FlyDemo);
			OpenDownBack = Make("openDownBack", null, false);
			Field(manager, "openDownBack", OpenDownBack);
			// Each entry is a sprite's name and, where there is one, the name of its label child;
			// SelectLevelBox has no label.
			foreach (string[] widget in new[] { new[] { "SelectMode", "tileLabel" }, new[] { "SelectLevel", "Num" }, new[] { "GameStart", "label" }, new[] { "SelectLevelBox" } })
			{
				UISprite sprite = Add<UISprite>(widget[0]);
				if (widget.Length > 1)
					Add<UILabel>(widget[1], sprite.gameObject);
				Field(manager, widget[0], sprite.gameObject);
			}
			// Placed under GameInUI, so hiding GameInUI also takes the buttons out of
			// GetComponentsInChildren and SendMessage.
			GameObject buttons = Make("Buttons", GameIn.GameInUI);
			foreach (string name in new[] { "ChangeGun", "SlightBtn", "FireBtn", "BloodBtn", "GrenadeBtn", "ReloadBtn" })
			{
				UISprite button = Add<UISprite>(name, buttons);
				button.gameObject.AddComponent<UIButton>();
				Add<UISprite>("Sprite", button.gameObject);
				Field(manager, name, button.gameObject);
			}
			Add<UILabel>("MedicalCount", Find("BloodBtn"));
			Add<UILabel>("GenageCount", Find("GrenadeBtn"));
			Find("GrenadeBtn").AddComponent<BoxCollider>();
			Field(manager, "BackGround", Add<UISprite>("BackGround", GameIn.GameInUI));
			Field(manager, "ForeGround", Add<UISprite>("ForeGround", GameIn.GameInUI));
			Field(manager, "BloodValue", Add<UILabel>("BloodValue", GameIn.GameInUI));
		}

		// SendMessage skips objects that are inactive in the hierarchy, so objects built hidden
		// get no Awake here.
		foreach (GameObject found in Objects.ToArray())
			found.SendMessage("Awake");
	}

	public GameObject Find(string name)
	{
		return Objects.Find(found => found.name == name);
	}

	/// <summary>
	/// One frame: the trigger messages while the player stands on the mine or has just left it,
	/// then Update on every active object.
	/// </summary>
	public void Frame()
	{
		// Time moves before any message, so frame n sees n times 0.1; for example, the 30th frame
		// sees 3.0, give or take float rounding.
		Time.time = ++frames * FrameTime;
		// Standing on the mine now and before sends OnTriggerStay, now only sends OnTriggerEnter,
		// and before only sends OnTriggerExit; neither sends nothing.
		if (PlayerOnMine || wasOnMine)
			Mine.gameObject.SendMessage(!PlayerOnMine ? "OnTriggerExit" : wasOnMine ? "OnTriggerStay" : "OnTriggerEnter", PlayerObject.GetComponent<Collider>());
		wasOnMine = PlayerOnMine;
		foreach (GameObject found in Objects.ToArray())
			found.SendMessage("Update");
	}

	public void RunTo(float time)
	{
		// The half-frame margin absorbs float rounding: RunTo(3) runs until the frame at about
		// 3.0, since 2.9 is still below 2.95.
		while (Time.time < time - FrameTime / 2)
			Frame();
	}

	GameObject Make(string name, GameObject parent = null, bool active = true)
	{
		GameObject made = new GameObject(name);
		if (parent != null)
			made.transform.parent = parent.transform;
		made.SetActive(active);
		Objects.Add(made);
		return made;
	}

	T Add<T>(string name, GameObject parent = null, bool active = true) where T : Component, new()
	{
		return Make(name, parent, active).AddComponent<T>();
	}

	// Fills a script's field as the inspector does, where the script has it.
	static void Field(Component script, string name, object value)
	{
		// GetField finds public fields only, so a name that the script lacks or keeps private is
		// skipped without error.
		System.Reflection.FieldInfo field = script.GetType().GetField(name);
		if (field != null)
			field.SetValue(script, value);
	}
}
