using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class TutorialTests : TestScene
{
	static string Caption(StarBurstController star, GameObject speech)
	{
		Assert.True(speech.activeInHierarchy);
		return speech.GetComponent<Text>().text;
	}

	[Fact]
	public void PickUpsAtTheTentEachShowTheirCaptionAndTheTenthStartsArchery()
	{
		var scene = Start("Dino2Game");
		scene.Click("MenuMainLoop.Play");
		var star = scene.Get<StarBurstController>();
		scene.Get<GunAimer>().AllBottlesShot = true;
		scene.Frames(90);
		Assert.Equal("Follow the Stars to the Tent and collect the Pick Ups.", Caption(star, star.SpeechPickUpsObj));
		Assert.True(star.PickUpScrollsObj[2].activeSelf);
		Assert.Equal(GameScene.TutorialTent, star.StarBurstNavMeshAgent.destination);
		GameObject[] speech = { star.SpeechGasObj, star.SpeechGasObj, star.SpeechGasObj, star.SpeechGunClipsObj, star.SpeechGunClipsObj, star.SpeechGunClipsObj, star.SpeechMediKitsObj, star.SpeechScrollsObj, star.SpeechScrollsObj };
		Transform[] at = { star.PickUpGasTransform[0], star.PickUpGasTransform[1], star.PickUpGasTransform[2], star.PickUpGunClipsTransform[0], star.PickUpGunClipsTransform[1], star.PickUpGunClipsTransform[2], star.PickUpMediTransform[0], star.PickUpScrollsTransform[0], star.PickUpScrollsTransform[1], star.PickUpScrollsTransform[2] };
		scene.Command("walk " + GameScene.TutorialTent.x + " " + GameScene.TutorialTent.z);
		for (int i = 0; i < 10; i++)
		{
			scene.Command("walk " + at[i].position.x + " " + at[i].position.z);
			Assert.False(at[i].gameObject.activeSelf);
			Assert.Equal(i + 1, star.PickUpCount);
			if (i < 9) Assert.True(speech[i].activeSelf, "caption of pick-up " + i);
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
		Assert.Equal("Tutoriel terminé - bravo, ranger !", star.SpeechCompleteObj.GetComponent<Text>().text);
		string moving = "Entraîne-toi à bouger - suis les étoiles avec les deux joysticks flottants.";
		string typed = Caption(star, star.SpeechMovingObj);
		Assert.True(typed.Length < 5 && moving.StartsWith(typed), typed);
		scene.Frames(moving.Length);
		Assert.Equal(moving, Caption(star, star.SpeechMovingObj));
		scene.Command("walk " + GameScene.TutorialTargets.x + " " + GameScene.TutorialTargets.z);
		scene.Frames(90);
		Assert.Equal("Tire sur les bouteilles - vise et appuie sur Feu.", Caption(star, star.SpeechShootBottlesObj));
		Assert.False(star.SpeechMovingObj.activeSelf);
	}

	[Fact]
	public void TheSkipButtonEndsTheTutorialMidWayAndItsPartsAreGone()
	{
		var scene = Start("Dino2Game");
		scene.Click("MenuMainLoop.Play");
		var star = scene.Get<StarBurstController>();
		scene.Get<GunAimer>().AllBottlesShot = true;
		scene.Frames(2);
		Assert.True(star.PickUpGasObj[0].activeInHierarchy);
		scene.Click("MainLoop.TutorialEnd");
		Assert.Equal(5, PlayerPrefs.GetInt("TutorialNo"));
		Assert.False(star.PickUpGasObj[0].activeInHierarchy);
		Assert.False(star.BottleObj[1].activeInHierarchy);
		Assert.False(star.SpeechPickUpsObj.activeInHierarchy);
		scene.RangerObj.transform.position = star.PickUpGasTransform[0].position;
		scene.Frames(2);
		Assert.Equal(0, star.PickUpCount);
		Assert.Empty(Engine.Errors);
	}
}
