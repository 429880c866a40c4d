/*
 * Runs the mine with no guide: it explodes at CountDown, is defused by standing TimeForDismantle
 * seconds, resets when the player leaves, and ignores colliders not tagged Player. xUnit makes a
 * new instance for each test, so SceneTest's constructor resets the shared statics before every
 * test.
 */
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// The scripts share static state, so each test starts from a first run at time 0.
/// </summary>
public abstract class SceneTest
{
	protected SceneTest()
	{
		PlayerPrefs.DeleteAll();
		TutorialManager.isFlyTutorial = false;
		Data.descCount = 0;
		Data.ShiYongQiang = 0;
		UIMenuBase.CurrentSelectLevel = UIMenuBase.ClickLevel.OneLevel;
	}
}

public class MineTests : SceneTest
{
	[Fact]
	public void ExplodesAtCountDownThrowingWhatIsNear()
	{
		Scene scene = new Scene(3, 2, null);
		// Stops at 2.9, one frame short of the countdown of 3, so the next Frame is the one
		// expected to explode.
		scene.RunTo(3 - Scene.FrameTime);
		Assert.False(scene.Mine.Fire.activeSelf);
		Assert.True(scene.Mine.gameObject.activeSelf);

		scene.Frame();
		Assert.True(scene.Mine.Fire.activeSelf);
		Assert.True(scene.GameOver.GameOverUI.activeSelf);
		Assert.False(scene.GameOver.isWin);
		Assert.False(scene.Mine.gameObject.activeSelf);
		Vector3 thrown = scene.Gangster.rigidbody.velocity;
		Assert.True(thrown.x > 0 && thrown.y > 0);
		Assert.Null(scene.FarGangster.rigidbody);
		Assert.Equal(0, Player.CurLifeValue);
		Assert.True(scene.PlayerObject.rigidbody.velocity.y > 0);
	}

	[Fact]
	public void StayingDefusesIt()
	{
		Scene scene = new Scene(10, 2, null);
		scene.PlayerOnMine = true;
		scene.Frame();
		Assert.True(scene.GameIn.MineDesmantle.activeSelf);
		scene.RunTo(Time.time + 1);
		// About half of the TimeForDismantle of 2 has passed, so 0.5 is expected, compared to
		// three decimal places.
		Assert.Equal(0.5f, scene.GameIn.MineDesmantle.GetComponent<UISlider>().value, 3);
		Assert.False(scene.GameOver.GameOverUI.activeSelf);

		scene.RunTo(Time.time + 1);
		Assert.True(scene.GameOver.GameOverUI.activeSelf);
		Assert.True(scene.GameOver.isWin);
		Assert.False(scene.Mine.gameObject.activeSelf);
		Assert.False(scene.GameIn.MineDesmantle.activeSelf);
	}

	[Fact]
	public void LeavingResetsAndHidesTheSlider()
	{
		Scene scene = new Scene(10, 2, null);
		scene.PlayerOnMine = true;
		scene.RunTo(1);
		scene.PlayerOnMine = false;
		scene.Frame();
		Assert.Equal(0f, scene.GameIn.MineDesmantle.GetComponent<UISlider>().value);
		Assert.False(scene.GameIn.MineDesmantle.activeSelf);
		Assert.True(scene.Mine.gameObject.activeSelf);
	}

	[Fact]
	public void AColliderNotTaggedPlayerChangesNothing()
	{
		Scene scene = new Scene(10, 2, null);
		// Gangster is tagged Gangsters, not Player, so both the Enter and the Stay at time 5, past
		// the TimeForDismantle of 2, are expected to change nothing.
		Collider other = scene.Gangster.AddComponent<Collider>();
		scene.Mine.gameObject.SendMessage("OnTriggerEnter", other);
		Time.time = 5;
		scene.Mine.gameObject.SendMessage("OnTriggerStay", other);
		Assert.False(scene.GameIn.MineDesmantle.activeSelf);
		Assert.False(scene.GameOver.GameOverUI.activeSelf);
	}
}
