using System;
using System.Linq;
using UnityEngine;
using Xunit;

// The animals: each species' cycle, the pay-out of a kill, the damage they do and the pause.
public class AnimalTests : TestScene
{
	GameScene scene;
	MainLoop main;
	AIHumanCharacterController human;

	// A game past the tutorial, the shop's animals bought as a completed purchase would.
	void Play(string game, params int[] bought)
	{
		PlayerPrefs.SetInt("TutorialNo", 5);
		PlayerPrefs.SetInt("AndroidQuality", 1);
		foreach (int no in bought) PlayerPrefs.SetInt("ShopSQBought" + no, 1);
		scene = Start(game);
		main = scene.Get<MainLoop>();
		human = scene.Get<AIHumanCharacterController>();
		scene.Click("MenuMainLoop.Play");
		scene.Frames(30);
	}

	T[] All<T>() where T : Component
	{
		return scene.AnimalsObj.transform.Cast<Transform>().Select(t => t.GetComponent<T>()).Where(a => a != null).ToArray();
	}

	void Near(Vector3 point, float distance, int frames = 25)
	{
		scene.RangerObj.transform.position = new Vector3(point.x, 0f, point.z + distance);
		scene.Frames(frames);
	}

	void Shoot(Vector3 at)
	{
		scene.Command(FormattableString.Invariant($"aim {at.x} {at.y} {at.z}"));
		scene.Click("AIHumanCharacterController.FirePressed");
		scene.Click("AIHumanCharacterController.FireReleased");
	}

	void Send(string message, Vector3 at) { scene.Command(FormattableString.Invariant($"send {message} {at.x} {at.y} {at.z}")); }

	[Fact]
	public void ARaptorShotDeadPaysOutItsXpAndAHundredGiveASungaThenItFadesAndRespawns()
	{
		PlayerPrefs.SetFloat("XPBarFloatNo", 95f);
		PlayerPrefs.SetInt("XPBarNoAmount", 95);
		Play("Dino2Game");
		AIBrontosaurusController raptor = All<AIBrontosaurusController>().First(a => a.Raptor);
		Near(raptor.AnimalTransform.position, 15f);
		for (int shot = 0; shot < 3; shot++) Shoot(raptor.AnimalColTrans.position);
		Assert.True(raptor.AnimalDying);
		Assert.Equal(95, PlayerPrefs.GetInt("XPBarNoAmount"));
		scene.Frames(GameScene.TweenFrames);
		// 95 + XpAddValue 5 + 1: past a hundred, a Sunga and 1% left.
		Assert.Equal("1%", main.XPPercentLabel.text);
		Assert.Equal(1, PlayerPrefs.GetInt("XPBarNoAmount"));
		Assert.Equal(1f, PlayerPrefs.GetFloat("XPBarFloatNo"));
		Assert.Equal(1, PlayerPrefs.GetInt("SungaAmount"));
		scene.Frames(160);
		Assert.False(raptor.AnimalDead || raptor.AnimalDying);
		Assert.True(Vector3.Distance(raptor.AnimalTransform.position, scene.RangerObj.transform.position) > raptor.AnimalInRangeDistance);
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void RaptorsCalledOutChaseTheRangerAndKillHimWithinTheirKillDistance()
	{
		Play("Dino2Game");
		AIBrontosaurusController raptor = All<AIBrontosaurusController>().First(a => a.Raptor);
		Near(raptor.AnimalTransform.position, 20f);
		scene.Command("send MakeRaptorRun");
		Assert.True(raptor.AnimalChaseRanger);
		Assert.True(raptor.OurAnimalSFXController.AnimalAudioSource.isPlaying);
		for (int i = 0; i < 40 && !human.RangerDead; i++) scene.Frames(10);
		Assert.True(human.RangerDead);
		Assert.True(Vector3.Distance(raptor.AnimalTransform.position, scene.RangerObj.transform.position) < raptor.AnimalKillDistance + 0.5f);
		Assert.Equal("15%", main.HealthPercentLabel.text);
	}

	[Fact]
	public void VelociraptorsAndHealthMinusTakeHealthAndAtNoneTheRangerDiesToTheContinueScreen()
	{
		Play("Dino2Game");
		AIBrontosaurusController velociraptor = All<AIBrontosaurusController>().First(a => a.Velociraptor);
		Near(velociraptor.AnimalTransform.position, 20f);
		scene.Command("send MakeVelociraptorRun");
		for (int i = 0; i < 40 && main.HealthPercentLabel.text == "15%"; i++) scene.Frames(10);
		Assert.Equal("5%", main.HealthPercentLabel.text);
		Assert.False(human.RangerDead);
		scene.Click("MainLoop.HealthMinus", "5");
		Assert.Equal(0, PlayerPrefs.GetInt("HealthBarNoAmount"));
		Assert.True(human.RangerDead);
		Assert.True(main.BloodSlashGUIObj.activeSelf);
		scene.Frames(GameScene.TweenFrames);
		Assert.False(main.BloodSlashGUIObj.activeSelf);
		Assert.True(main.ContinueObj.activeSelf);
	}

	[Fact]
	public void MakePauseFreezesEveryAnimalButTheOneNamedAndUnPauseResumesThem()
	{
		Play("Dino2Game");
		AIBrontosaurusController[] animals = All<AIBrontosaurusController>();
		scene.Command("send MakePause " + animals[0].AnimalUniqueNo);
		Assert.False(animals[0].AnimalPause);
		Assert.True(animals.Skip(1).All(a => a.AnimalPause));
		Vector3 before = animals[1].AnimalTransform.position;
		scene.Frames(30);
		Assert.Equal(before, animals[1].AnimalTransform.position);
		scene.Command("send UnPause");
		Assert.True(animals.All(a => !a.AnimalPause));
	}

	[Fact]
	public void AnExplosionKillsWhatIsWithinSixMetresAndTheBrontosaurusShotFlees()
	{
		Play("Dino2Game");
		AIBrontosaurusController[] animals = All<AIBrontosaurusController>();
		AIBrontosaurusController brontosaurus = animals[0];
		Near(brontosaurus.AnimalTransform.position, 20f);
		Shoot(brontosaurus.AnimalColTrans.position);
		Assert.True(brontosaurus.AnimalRunAwayRanger);
		Send("Explosion", brontosaurus.AnimalTransform.position);
		Assert.True(brontosaurus.AnimalDying);
		Assert.Equal(1, animals.Count(a => a.AnimalDying));
	}

	[Fact]
	public void TheCanyonHerdStampedesOntoTheSavannahAndTwoKillsBothPayOut()
	{
		Play("Safari2Game", GameScene.CanyonShopNo);
		AICanyonCharacterController[] herd = All<AICanyonCharacterController>();
		Assert.True(herd.All(a => !a.AnimalObj.activeSelf));
		scene.Command("send CanyonOn 1");
		Assert.True(herd.All(a => a.AnimalObj.activeSelf && a.AnimaCanyonRun));
		for (int i = 0; i < 40 && herd.Any(a => a.AnimaCanyonRun); i++) scene.Frames(30);
		Assert.True(herd.All(a => a.AnimalIdle));
		// Gas far from the herd kills none.
		scene.Command("send TurnGasOn");
		scene.Frames(2);
		Assert.True(herd.All(a => !a.AnimalDying));
		// A missed shot near an idle one makes it run.
		Near(herd[0].AnimalTransform.position, 30f);
		Shoot(herd[0].AnimalTransform.position + new Vector3(3f, 0f, 3f));
		Assert.True(herd[0].AnimalRun);
		// Two kills before the award tween ends: both animals' XP.
		Near(herd[1].AnimalTransform.position, 10f);
		Shoot(herd[1].AnimalColTrans.position);
		Shoot(herd[1].AnimalColTrans.position);
		Near(herd[2].AnimalTransform.position, 10f, 2);
		Shoot(herd[2].AnimalColTrans.position);
		Shoot(herd[2].AnimalColTrans.position);
		Assert.True(herd[1].AnimalDying || herd[1].AnimalDead);
		Assert.True(herd[2].AnimalDying);
		scene.Frames(GameScene.TweenFrames);
		Assert.Equal(3 + 3 + 1, PlayerPrefs.GetInt("XPBarNoAmount"));
		scene.Command("send CanyonOff");
		Assert.True(herd.All(a => !a.AnimalObj.activeSelf));
	}
}
