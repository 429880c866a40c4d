/*
 * Builds scenes with a tutorial guide and checks which hint shows, which widget depths are raised
 * and how the saved step, level, gun and life steer the guide. Most tests save a step through the
 * helper, set TutorialManager.TutorialIndex directly to jump to a step, and assert on the Scene's
 * objects after one Frame.
 */
using UnityEngine;
using Xunit;

public class GuideTests : SceneTest
{
	static Scene Guide(int saved, string guide = "TutorialManager")
	{
		// Saved before the Scene is built, because its Awake messages run inside the constructor;
		// a countdown of 1000 keeps the mine from going off.
		PlayerPrefs.SetInt("TUTORIAL", saved);
		return new Scene(1000, 3, guide);
	}

	static int Depth<T>(Scene scene, string name, string child = null) where T : UIWidget
	{
		Transform found = scene.Find(name).transform;
		return (child == null ? found : found.FindChild(child)).GetComponent<T>().depth;
	}

	[Theory]
	[InlineData(10, 9)]
	[InlineData(4, 3)]
	[InlineData(6, 5)]
	[InlineData(14, 13)]
	public void ResumesAtTheFirstStepOfTheSavedGroup(int saved, int resumed)
	{
		Data.descCount = 2;
		Guide(saved);
		Assert.Equal(resumed, TutorialManager.TutorialIndex);
		// In these cases the guide resumes one step before the saved value, and descCount is
		// expected to drop to 0 only when 4 is saved.
		Assert.Equal(saved == 4 ? 0 : 2, Data.descCount);
	}

	[Fact]
	public void AFirstRunStartsAtStepZero()
	{
		new Scene(1000, 3, "TutorialManager");
		Assert.Equal(0, TutorialManager.TutorialIndex);
	}

	[Theory]
	[InlineData(UIMenuBase.ClickLevel.TwoLevel, false, 3)]
	[InlineData(UIMenuBase.ClickLevel.OneLevel, true, 0)]
	public void ASaved13HidesHint12OnLevelTwo(UIMenuBase.ClickLevel level, bool shown, int fireDepth)
	{
		UIMenuBase.CurrentSelectLevel = level;
		Scene scene = Guide(13);
		// Shown by hand before Awake is sent again, so the check sees whether the guide's own
		// Awake hides hint 12 on level two, where FireBtn's depth is expected to be 3 rather than
		// 0.
		scene.Hints[12].SetActive(true);
		scene.Guide.SendMessage("Awake");
		Assert.Equal(shown, scene.Hints[12].activeSelf);
		Assert.Equal(fireDepth, Depth<UISprite>(scene, "FireBtn"));
	}

	[Fact]
	public void StepZeroRaisesSelectModeWhileTheMapShows()
	{
		Scene scene = Guide(0);
		// Hint 0 is expected only while MapUI is shown, with SelectMode at depth 52 and its label
		// at 53.
		UIMapSelect._instance.MapUI.SetActive(false);
		scene.Frame();
		Assert.False(scene.Hints[0].activeSelf);

		UIMapSelect._instance.MapUI.SetActive(true);
		scene.Frame();
		Assert.True(scene.Hints[0].activeSelf);
		Assert.Equal(52, Depth<UISprite>(scene, "SelectMode"));
		Assert.Equal(53, Depth<UILabel>(scene, "SelectMode", "tileLabel"));
	}

	[Fact]
	public void StepFourMovesOnOnceGameBeginIsHidden()
	{
		Scene scene = Guide(0);
		TutorialManager.TutorialIndex = 4;
		scene.GameBegin.SetActive(true);
		scene.Frame();
		Assert.Equal(4, TutorialManager.TutorialIndex);
		Assert.False(scene.Hints[4].activeSelf);

		scene.GameBegin.SetActive(false);
		scene.Frame();
		Assert.True(scene.Hints[4].activeSelf);
		Assert.Equal(5, TutorialManager.TutorialIndex);
	}

	[Fact]
	public void LevelOnesEarlyStepsPinLifeAt60()
	{
		Scene scene = Guide(0);
		scene.Frame();
		Assert.Equal(100, Player.CurLifeValue);

		// Life is expected to stay 100 while the hint panel shows and to drop to 60 once it is
		// hidden, with the slider at 0.6, which is 60 of 100.
		scene.GameIn.SimpleTutorial.SetActive(false);
		scene.Frame();
		Assert.Equal(60, Player.CurLifeValue);
		Assert.Equal(0.6f, scene.GameIn.BloodSlider.value);
		Assert.Equal("60/100", scene.Find("BloodValue").GetComponent<UILabel>().text);
	}

	[Fact]
	public void StepFifteenEnablesEveryButton()
	{
		Scene scene = Guide(0);
		TutorialManager.TutorialIndex = 15;
		// All six buttons are active under Buttons, so all six are collected here and switched off
		// first.
		UIButton[] buttons = scene.Find("Buttons").transform.GetComponentsInChildren<UIButton>();
		foreach (UIButton button in buttons)
			button.isEnabled = false;
		BoxCollider grenade = scene.Find("GrenadeBtn").GetComponent<BoxCollider>();
		grenade.enabled = false;
		scene.Frame();
		Assert.True(scene.Hints[15].activeSelf);
		Assert.All(buttons, button => Assert.True(button.isEnabled));
		Assert.True(grenade.enabled);
	}

	[Fact]
	public void Guns9And10TakeSteps10To12()
	{
		// With gun 9, step 6 is expected to show no hint, while step 10 shows one.
		Data.ShiYongQiang = 9;
		Scene scene = Guide(0);
		TutorialManager.TutorialIndex = 6;
		scene.Frame();
		Assert.False(scene.Hints[6].activeSelf);

		TutorialManager.TutorialIndex = 10;
		scene.Frame();
		Assert.True(scene.Hints[10].activeSelf);
	}

	[Fact]
	public void TheFlyIntroRunsOnceAcrossScenes()
	{
		Scene scene = Guide(3);
		scene.Menu.isHaveFlyTutorial = true;
		scene.Frame();
		Assert.True(scene.FlyDemo.activeSelf);
		scene.FlyDemo.SetActive(false);
		scene.Frame();
		Assert.False(scene.FlyDemo.activeSelf);

		TutorialManager.isFlyTutorial = true;
		scene.Frame();
		Assert.True(scene.OpenDownBack.activeSelf);
		Assert.False(scene.Audio.MenuAudio.isPlaying);
		float started = Time.time;
		// Stops one frame before GameBeginDelay has passed, so GameBegin is expected to be hidden
		// here and shown on the next frame.
		scene.RunTo(started + scene.Menu.GameBeginDelay - Scene.FrameTime);
		Assert.False(scene.GameBegin.activeSelf);
		scene.Frame();
		Assert.True(scene.GameBegin.activeSelf);
		scene.Frame();
		Assert.True(scene.Hints[3].activeSelf);
		Assert.Equal(1, PlayerPrefs.GetInt("PASSFLY", 0));

		TutorialManager.isFlyTutorial = false;
		// In a new scene with the flag cleared but PASSFLY still saved, the fly demo is expected
		// to stay hidden.
		scene = Guide(3);
		scene.Menu.isHaveFlyTutorial = true;
		scene.Frame();
		Assert.False(scene.FlyDemo.activeSelf);
	}

	[Fact]
	public void GameOverOrDeathStopsTheGuide()
	{
		Scene scene = new Scene(1, 3, "TutorialManager");
		// Far from the mine at z 9, so when the countdown of 1 runs out, life stays 100 while the
		// guide is still expected to be hidden.
		scene.PlayerObject.transform.position = new Vector3(0, 0, 9);
		scene.RunTo(1);
		Assert.Equal(100, Player.CurLifeValue);
		Assert.False(scene.Guide.activeSelf);

		scene = Guide(0);
		Player.CurLifeValue = 0;
		scene.Frame();
		Assert.False(scene.Guide.activeSelf);
	}

	[Fact]
	public void TutorialManager1RaisesToLowerDepths()
	{
		Scene scene = Guide(0, "TutorialManager1");
		scene.Frame();
		Assert.True(scene.Hints[0].activeSelf);
		Assert.Equal(11, Depth<UISprite>(scene, "SelectMode"));
		Assert.Equal(12, Depth<UILabel>(scene, "SelectMode", "tileLabel"));
	}

	[Fact]
	public void TutorialManager1WaitsForSimpleTutorialToBeHidden()
	{
		Scene scene = Guide(6, "TutorialManager1");
		TutorialManager1.TutorialIndex = 6;
		scene.Frame();
		Assert.False(scene.Hints[6].activeSelf);

		scene.GameIn.SimpleTutorial.SetActive(false);
		scene.Frame();
		Assert.True(scene.Hints[6].activeSelf);
	}
}
