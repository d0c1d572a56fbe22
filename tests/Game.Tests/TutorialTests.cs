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
		for (int i = 0; i < 10; i++)
		{
			scene.Command("walk " + GameScene.TutorialTent.x + " " + GameScene.TutorialTent.z);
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
}
