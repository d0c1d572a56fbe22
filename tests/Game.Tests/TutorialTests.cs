using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class TutorialTests : TestScene
{
	static string Caption(GameObject speech)
	{
		// A hidden caption fails here rather than returning text that is not on screen.
		Assert.True(speech.activeInHierarchy);
		return speech.GetComponent<Text>().text;
	}

	[Fact]
	public void PickUpsAtTheTentEachShowTheirCaptionAndTheTenthStartsArchery()
	{
		var scene = Start("Dino2Game");
		scene.Click("MenuMainLoop.Play");
		var star = scene.Get<StarBurstController>();
		// Marking all bottles shot skips that step, so the star heads for the tent.
		scene.Get<GunAimer>().AllBottlesShot = true;
		scene.Frames(90);
		Assert.Equal("Follow the Stars to the Tent and collect the Pick Ups.", Caption(star.SpeechPickUpsObj));
		Assert.True(star.PickUpScrollsObj[2].activeSelf);
		Assert.Equal(GameScene.TutorialTent, star.StarBurstNavMeshAgent.destination);
		// There are nine captions for ten pick-ups: gas three times, clips three times, medikit
		// once and scrolls twice. The tenth pick-up starts archery instead of showing a caption.
		GameObject[] speech = { star.SpeechGasObj, star.SpeechGasObj, star.SpeechGasObj, star.SpeechGunClipsObj, star.SpeechGunClipsObj, star.SpeechGunClipsObj, star.SpeechMediKitsObj, star.SpeechScrollsObj, star.SpeechScrollsObj };
		Transform[] at = { star.PickUpGasTransform[0], star.PickUpGasTransform[1], star.PickUpGasTransform[2], star.PickUpGunClipsTransform[0], star.PickUpGunClipsTransform[1], star.PickUpGunClipsTransform[2], star.PickUpMediTransform[0], star.PickUpScrollsTransform[0], star.PickUpScrollsTransform[1], star.PickUpScrollsTransform[2] };
		// The tent comes first; the pick-ups are walked to from there.
		scene.Command("walk " + GameScene.TutorialTent.x + " " + GameScene.TutorialTent.z);
		for (int i = 0; i < at.Length; i++)
		{
			scene.Command("walk " + at[i].position.x + " " + at[i].position.z);
			Assert.False(at[i].gameObject.activeSelf);
			Assert.Equal(i + 1, star.PickUpCount);
			// Pick-up i shows caption i. The tenth has none, so it is skipped here.
			if (i < speech.Length) Assert.True(speech[i].activeSelf, "caption of pick-up " + i);
		}
		Assert.True(star.ArcheryDid);
		Assert.True(star.SpeechArcheryObj.activeSelf);
		Assert.True(star.AllArcheryObj.activeInHierarchy);
		Assert.False(star.AllBottlesObj.activeSelf);
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void CaptionsTypeThemselvesOutInTheChosenLanguage()
	{
		PlayerPrefs.SetInt("LanguageNo", 2);
		var scene = Start("Dino2Game");
		scene.Click("MenuMainLoop.Play");
		var star = scene.Get<StarBurstController>();
		// The complete caption is already French while still hidden, so it is read directly rather
		// than through Caption.
		Assert.Equal("Tutoriel terminé - bravo, ranger !", star.SpeechCompleteObj.GetComponent<Text>().text);
		string moving = "Entraîne-toi à bouger - suis les étoiles avec les deux joysticks flottants.";
		string typed = Caption(star.SpeechMovingObj);
		// Typing has only just begun: fewer than five letters, each matching the start of the full
		// line.
		Assert.True(typed.Length < 5 && moving.StartsWith(typed), typed);
		// One frame per letter finishes the line.
		scene.Frames(moving.Length);
		Assert.Equal(moving, Caption(star.SpeechMovingObj));
		scene.Command("walk " + GameScene.TutorialTargets.x + " " + GameScene.TutorialTargets.z);
		scene.Frames(90);
		Assert.Equal("Tire sur les bouteilles - vise et appuie sur Feu.", Caption(star.SpeechShootBottlesObj));
		Assert.False(star.SpeechMovingObj.activeSelf);
	}

	[Fact]
	public void TheSkipButtonEndsTheTutorialMidWayAndItsPartsAreGone()
	{
		var scene = Start("Dino2Game");
		scene.Click("MenuMainLoop.Play");
		var star = scene.Get<StarBurstController>();
		scene.Get<GunAimer>().AllBottlesShot = true;
		// Two frames let the tutorial show the pick-ups.
		scene.Frames(2);
		Assert.True(star.PickUpGasObj[0].activeInHierarchy);
		scene.Click("MainLoop.TutorialEnd");
		Assert.Equal(5, PlayerPrefs.GetInt("TutorialNo"));
		Assert.False(star.PickUpGasObj[0].activeInHierarchy);
		Assert.False(star.BottleObj[1].activeInHierarchy);
		Assert.False(star.SpeechPickUpsObj.activeInHierarchy);
		// A pick-up removed by the skip counts nothing when stepped on.
		scene.RangerObj.transform.position = star.PickUpGasTransform[0].position;
		scene.Frames(2);
		Assert.Equal(0, star.PickUpCount);
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void TheStarLeadsToTheBottlesAndEachShotBottleMovesTheCaptionsOn()
	{
		var scene = Start("Dino2Game");
		scene.Click("MenuMainLoop.Play");
		var star = scene.Get<StarBurstController>();
		Assert.Equal(GameScene.TutorialTargets, star.StarBurstNavMeshAgent.destination);
		Assert.True(star.SpeechMovingObj.activeSelf);
		// Stopping 2 units short of the targets is enough for the star to hide.
		scene.Command("walk " + GameScene.TutorialTargets.x + " " + (GameScene.TutorialTargets.z - 2f));
		Assert.False(star.StarBurstObj.activeSelf);
		// Choosing the bow first only prompts for the hand gun.
		scene.Click("AIHumanCharacterController.UseCompoundBow");
		Assert.True(star.SpeechSelectHandGunObj.activeSelf);
		scene.Click("AIHumanCharacterController.UsePistol");
		GameObject[] captions = { star.SpeechShootBottlesObj, star.SpeechDoubleTapObj, star.SpeechSensitivityObj, star.SpeechPickUpsObj };
		// Bottles 1 to 3 are shot. Caption i-1 is up before bottle i, and the pick-ups caption is
		// up after the third.
		for (int i = 1; i < 4; i++)
		{
			Assert.True(captions[i - 1].activeSelf, "caption before bottle " + i);
			// Before the shot, each smash effect waits at its bottle's spot.
			Assert.Equal(star.BottleTransform[i].position, star.BottleSmashTransform[i].position);
			Vector3 bottle = star.BottleTransform[i].position;
			scene.Command("aim " + bottle.x + " " + bottle.y + " " + bottle.z);
			scene.Command("press A");
			Assert.False(star.BottleObj[i].activeSelf);
			Assert.True(star.BottleSmashObj[i].activeSelf);
		}
		Assert.True(captions[3].activeSelf);
		Assert.True(star.PickUpsDid);
		Assert.True(star.PickUpMediObj[0].activeInHierarchy);
		// The smash effect is gone within 150 frames.
		scene.Frames(150);
		Assert.False(star.BottleSmashObj[1].activeSelf);
		Assert.Empty(Engine.Errors);
	}

	[Theory]
	[InlineData("Dino2Game")]
	[InlineData("ZombieDinoGame")]
	public void ThreeArrowHitsOnTheTargetsOrZombiesCompleteTheTutorial(string game)
	{
		var scene = Start(game);
		scene.Click("MenuMainLoop.Play");
		var star = scene.Get<StarBurstController>();
		var zombies = scene.Get<TutorialZombies>();
		scene.Get<GunAimer>().AllBottlesShot = true;
		scene.Frames(2);
		// With nine already counted, stepping onto one pick-up makes the tenth and starts archery
		// without walking the whole course.
		star.PickUpCount = 9;
		scene.RangerObj.transform.position = star.PickUpGasTransform[0].position;
		scene.Frames(2);
		Assert.True(star.SpeechArcheryObj.activeSelf);
		bool zombie = game.StartsWith("Zombie");
		Assert.Equal(zombie, zombies.AllZombieObj.activeInHierarchy);
		Assert.Equal(!zombie, star.AllArcheryObj.activeInHierarchy);
		scene.Command("walk " + GameScene.TutorialTargets.x + " " + GameScene.TutorialTargets.z);
		Assert.True(star.SpeechSelectCompoundBowObj.activeSelf);
		scene.Click("AIHumanCharacterController.UseCompoundBow");
		Assert.True((zombie ? star.SpeechZombieObj : star.SpeechShootArrowsObj).activeSelf);
		GameObject[] targets = { zombies.Zombie1ColObj, zombies.Zombie2ColObj, zombies.Zombie3ColObj };
		for (int i = 0; i < 3; i++)
		{
			Assert.False(star.SpeechCompleteObj.activeSelf);
			// Zombie mode aims at each zombie's collider; otherwise it aims at the tagged archery
			// targets in the order found.
			Vector3 at = zombie ? targets[i].transform.position : GameObject.FindGameObjectsWithTag("ArcheryTarget")[i].transform.position;
			scene.Command("aim " + at.x + " " + at.y + " " + at.z);
			scene.Click("AIHumanCharacterController.CompoundFirePressed");
			scene.Click("AIHumanCharacterController.FireReleased");
			// The 30 frames give the arrow time to fly before the touch that follows it.
			scene.Frames(30);
			scene.Click("AIHumanCharacterController.ArrowTouchScreen");
		}
		Assert.Equal(3, scene.Get<AIHumanCharacterController>().TutorialArcheryHits);
		Assert.True(star.SpeechCompleteObj.activeSelf);
		if (zombie)
		{
			Assert.False(zombies.Zombie3ColObj.activeSelf);
			Assert.True(zombies.Zombie3Animation.IsPlaying("Zomb_Die3"));
		}
		Assert.Empty(Engine.Errors);
	}
}
