// The start: builds the scene, runs it frame by frame as the command line says and prints what
// changes. What the player does comes from the command line:
//   --countdown N --dismantle S   the mine's CountDown and TimeForDismantle
//   --on T --off T                when the player steps onto the mine and off it
//   --guide NAME --step N         the guide (TutorialManager or TutorialManager1) and its saved step
//   --level TwoLevel --gun N --fly   the chosen level, the gun in use, a first run with the fly intro
//   --seconds T                   how long to run
using System;
using System.Collections.Generic;
using UnityEngine;

Dictionary<string, string> options = new Dictionary<string, string>();
for (int i = 0; i < args.Length; i++)
	options[args[i].TrimStart('-')] = i + 1 < args.Length && !args[i + 1].StartsWith("--") ? args[++i] : "";
string Option(string name, string value) => options.TryGetValue(name, out string given) ? given : value;

string guide = Option("guide", null);
bool variant = guide == "TutorialManager1";
UIMenuBase.CurrentSelectLevel = Enum.Parse<UIMenuBase.ClickLevel>(Option("level", "OneLevel"));
Data.MoShi = Data.GameModule.Classic;
Data.ShiYongQiang = int.Parse(Option("gun", "0"));
PlayerPrefs.SetInt("TUTORIAL", int.Parse(Option("step", "0")));
Scene scene = new Scene(int.Parse(Option("countdown", "10")), float.Parse(Option("dismantle", "3")), guide);
scene.Menu.isHaveFlyTutorial = options.ContainsKey("fly");
// The in-game hint panel: TutorialManager teaches while it shows, TutorialManager1 once it is hidden.
scene.GameIn.SimpleTutorial.SetActive(!variant);
float on = float.Parse(Option("on", "1000")), off = float.Parse(Option("off", "1000"));

Dictionary<string, string> last = State();
last.Remove("step");
while (Time.time < float.Parse(Option("seconds", "12")) - Scene.FrameTime / 2)
{
	float next = Time.time + Scene.FrameTime;
	scene.PlayerOnMine = next > on - Scene.FrameTime / 2 && next < off - Scene.FrameTime / 2;
	if (guide != null && Math.Round(next * 10) % 10 == 0)
		Tap();
	scene.Frame();
	Dictionary<string, string> now = State();
	foreach (KeyValuePair<string, string> entry in now)
		if (!last.TryGetValue(entry.Key, out string before) || before != entry.Value)
			Console.WriteLine($"t={Time.time:0.0} {entry.Key}: {entry.Value}");
	last = now;
}

// The player's tap, once a second: on the fly demo, else on the hint shown, which moves the guide
// on; the taught GameStart, okBtn and ChangeGun do what they do in the game.
void Tap()
{
	int step = variant ? TutorialManager1.TutorialIndex : TutorialManager.TutorialIndex;
	if (scene.FlyDemo.activeSelf && !TutorialManager.isFlyTutorial)
		TutorialManager.isFlyTutorial = true;
	else if (step < scene.Hints.Length && (scene.Hints[step].activeSelf || step == 4))
	{
		if (step == 2 && !scene.Menu.isHaveFlyTutorial)
			scene.GameBegin.SetActive(true);
		if (step == 3)
			scene.GameBegin.SetActive(false);
		if (step == 9)
			Data.ShiYongQiang = 9;
		if (variant)
			TutorialManager1.TutorialIndex++;
		else
			TutorialManager.TutorialIndex++;
	}
}

Dictionary<string, string> State()
{
	Dictionary<string, string> state = new Dictionary<string, string>();
	state["life"] = Player.CurLifeValue.ToString();
	state["game over"] = scene.GameOver.GameOverUI.activeSelf ? (scene.GameOver.isWin ? "won" : "lost") : "no";
	state["menu music"] = scene.Audio.MenuAudio.isPlaying ? "playing" : "stopped";
	if (guide != null)
		state["step"] = (variant ? TutorialManager1.TutorialIndex : TutorialManager.TutorialIndex).ToString();
	foreach (GameObject found in scene.Objects)
	{
		string path = Path(found);
		state[path] = found.activeSelf ? "shown" : "hidden";
		if (found.GetComponent<UIWidget>() != null)
			state[path + " depth"] = found.GetComponent<UIWidget>().depth.ToString();
		if (found.GetComponent<UISlider>() != null)
			state[path + " value"] = found.GetComponent<UISlider>().value.ToString("0.0");
		if (found.GetComponent<UIButton>() != null)
			state[path + " enabled"] = found.GetComponent<UIButton>().isEnabled.ToString();
		if (found.rigidbody != null)
			state[path + " thrown"] = $"({found.rigidbody.velocity.x:0}, {found.rigidbody.velocity.y:0}, {found.rigidbody.velocity.z:0})";
	}
	return state;
}

string Path(GameObject found)
{
	return found.transform.parent == null ? found.name : Path(found.transform.parent.gameObject) + "/" + found.name;
}
