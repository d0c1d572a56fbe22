using UnityEngine;
using Xunit;

public class RideTests : TestScene
{
	GameScene scene;
	CarMain car;
	AIHumanCharacterController human;

	// A session with the jeep bought (as a completed purchase leaves it).
	void Play(string game = "Dino2Game", bool bought = true)
	{
		PlayerPrefs.SetInt("TutorialNo", 5);
		if (bought) PlayerPrefs.SetInt("ShopSQBought6", 1);
		scene = Start(game);
		scene.Click("MenuMainLoop.Play");
		// The bottle's scroll, should he start beside it, is closed.
		scene.Click("AIHumanCharacterController.TweetCloseClicked");
		scene.Frames(35);
		car = scene.Get<CarMain>();
		human = scene.Get<AIHumanCharacterController>();
	}

	void WalkUpToTheJeep()
	{
		scene.RangerObj.transform.position = GameScene.JeepStart + new Vector3(-5f, 0.1f, 0f);
		scene.Command("walk " + (GameScene.JeepStart.x - 1.9f) + " " + GameScene.JeepStart.z);
		scene.Frames(35);
	}

	[Fact]
	public void WalkingUpGetsInWhenThereIsGasElseTheGasNoticeShows()
	{
		Play();
		PlayerPrefs.SetInt("GasLevelNo", 0);
		PlayerPrefs.SetInt("GasCansNo", 0);
		WalkUpToTheJeep();
		Assert.True(car.GasCansGUIObj.activeSelf);
		Assert.False(human.RangerInJeep);
		Assert.True(scene.RangerObj.activeSelf);

		PlayerPrefs.SetInt("GasCansNo", 2);
		scene.Frames(35);
		Assert.True(car.CanJeepDrive);
		Assert.True(human.RangerInJeep);
		Assert.True(car.HumanSubObj.activeSelf);
		Assert.Equal("x2", car.GasCansNoLabel.text);
		Assert.Equal("0%", car.GasCansPercentLabel.text);
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void AnUnboughtJeepIsHiddenAndTakesNobody()
	{
		Play(bought: false);
		WalkUpToTheJeep();
		Assert.False(car.JeepAllObj.activeSelf);
		Assert.False(human.RangerInJeep);
	}

	[Fact]
	public void TheAxesDriveTheJeepAndItBurnsGasThenACan()
	{
		PlayerPrefs.SetInt("GasLevelNo", 1);
		PlayerPrefs.SetInt("GasCansNo", 1);
		Play();
		PlayerPrefs.SetInt("GasLevelNo", 1);
		WalkUpToTheJeep();
		Vector3 start = car.JeepTransform.position;
		ETCInput.SetAxis("Vertical", 1f);
		scene.Frames(30);
		Assert.True(car.JeepTransform.position.z - start.z > 5f);
		ETCInput.SetAxis("Vertical", 0f);
		scene.Player.SetAxis("Vertical", 1f);
		scene.Player.SetAxis("Horizontal", 1f);
		scene.Frames(30);
		Assert.True(car.JeepTransform.eulerAngles.y > 10f);
		scene.Player.SetAxis("Vertical", 0f);
		scene.Player.SetAxis("Horizontal", 0f);
		scene.Frames(100);
		Assert.Equal(100, PlayerPrefs.GetInt("GasLevelNo"));
		Assert.Equal(0, PlayerPrefs.GetInt("GasCansNo"));
		Assert.Equal("x0", car.GasCansNoLabel.text);
	}

	[Fact]
	public void WithTheLastGasGoneHeGetsOut()
	{
		Play();
		PlayerPrefs.SetInt("GasLevelNo", 1);
		PlayerPrefs.SetInt("GasCansNo", 0);
		WalkUpToTheJeep();
		scene.Frames(200);
		Assert.False(human.RangerInJeep);
		Assert.True(scene.RangerObj.activeSelf);
	}

	[Fact]
	public void AGetsHimOutBesideTheJeepPistolOutAndTheCountdownKeepsHimOut()
	{
		Play();
		WalkUpToTheJeep();
		scene.Command("press A");
		scene.Frames(35);
		Vector3 jeep = car.JeepTransform.position, ranger = scene.RangerObj.transform.position;
		Assert.True(scene.RangerObj.activeSelf);
		Assert.False(human.RangerInJeep);
		Assert.Equal(-1.6f, ranger.x - jeep.x, 1);
		Assert.Equal(0.2f, ranger.y, 2);
		Assert.True(scene.Get<WeaponStateController>().gunOn);
		Assert.True(car.JeepEnterCounterObj.activeSelf);
		Assert.Equal(5, car.JeepEnterCounterNo);

		scene.Frames(75);
		Assert.True(car.JeepEnterCounterObj.activeSelf);
		Assert.False(human.RangerInJeep);
		scene.Frames(65);
		Assert.False(car.JeepEnterCounterObj.activeSelf);
		Assert.True(human.RangerInJeep);
		Assert.Empty(Engine.Errors);
	}
}
