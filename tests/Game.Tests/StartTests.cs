/*
 * Checks start-up: the first launch's tutorial and the progress a later launch shows, that every
 * game mode starts without errors, the home fade back to the menu and the screen text it leaves,
 * and map areas loading by the ranger's distance. Except for the first two tests, each calls
 * Returning so the tutorial is skipped.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class StartTests : TestScene
{
	[Fact]
	public void FirstLaunchRunsTheTutorialItsEndStartsTheGameAndTheNextLaunchSkipsIt()
	{
		GameScene scene = Start("Dino2Game");
		MainLoop main = scene.Get<MainLoop>();
		scene.Click("MenuMainLoop.Play");
		Assert.True(main.Tutorial);
		Assert.True(main.TutorialNGUIObj.activeInHierarchy);
		Assert.False(scene.Get<MenuMainLoop>().MenuUIObj.activeSelf);

		// Ending the tutorial saves TutorialNo 5, the same value Returning writes, so the second
		// Start skips it.
		scene.Click("MainLoop.TutorialEnd");
		Assert.False(main.Tutorial);
		Assert.False(main.TutorialNGUIObj.activeInHierarchy);
		Assert.Equal(5, PlayerPrefs.GetInt("TutorialNo"));

		PlayerPrefs.SetInt("XPBarNoAmount", 42);
		PlayerPrefs.SetInt("SungaAmount", 3);
		PlayerPrefs.SetInt("HealthBarNoAmount", 80);
		// The values are saved and reloaded before the second Start, which shows them as 42%, 3
		// and 80%.
		PlayerPrefs.Save();
		PlayerPrefs.Reload();
		scene = Start("Dino2Game");
		main = scene.Get<MainLoop>();
		scene.Click("MenuMainLoop.Play");
		Assert.False(main.Tutorial);
		Assert.Equal("42%", main.XPPercentLabel.text);
		Assert.Equal("3", main.XPSungaLabel.text);
		Assert.Equal("80%", main.HealthPercentLabel.text);
		Assert.Empty(Engine.Errors);
	}

	[Theory]
	[MemberData(nameof(Games))]
	public void EveryGameModeStartsWithoutAnException(string game)
	{
		GameScene scene = Start(game);
		scene.Click("MenuMainLoop.Play");
		scene.Frames(30);
		scene.Click("MainLoop.TutorialEnd");
		scene.Frames(60);
		Assert.Empty(Engine.Errors);
		// PortalMirror is absent in Safari4x4Game and present in every other game.
		Assert.Equal(game == "Safari4x4Game", GameObject.Find("PortalMirror") == null);
	}

	/// <summary>
	/// The theory rows are built from GameScene.Games, giving one test case per game name.
	/// </summary>
	public static TheoryData<string> Games()
	{
		TheoryData<string> games = new TheoryData<string>();
		foreach (string game in GameScene.Games) games.Add(game);
		return games;
	}

	[Fact]
	public void HomeFadesOutToTheMenuAndPlayStartsANewSession()
	{
		Returning();
		GameScene scene = Start("Safari2Game");
		MainLoop main = scene.Get<MainLoop>();
		GameObject menu = scene.Get<MenuMainLoop>().MenuUIObj;
		scene.Click("MenuMainLoop.Play");
		Assert.False(main.InMenu);

		// GameFadeOut hides the menu at once. After 60 frames the game is back in the menu,
		// paused, with the game canvas hidden.
		scene.Click("MainLoop.GameFadeOut");
		Assert.False(menu.activeSelf);
		scene.Frames(60);
		Assert.True(main.InMenu);
		Assert.True(menu.activeSelf);
		Assert.False(main.CanvasGUIObj.activeSelf);
		Assert.True(scene.Get<SceneController>().GamePaused);

		scene.Click("MenuMainLoop.Play");
		Assert.False(main.InMenu);
		Assert.False(menu.activeSelf);
		Assert.True(main.CanvasGUIObj.activeSelf);
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void AfterHomeTheScreenShowsTheMenuAndNoneOfTheHudsTexts()
	{
		Returning();
		GameScene scene = Start("Dino2Game");
		scene.Click("MenuMainLoop.Play");
		scene.Frames(30);
		// Screen() lists visible texts and shown objects, and after home it must hold no entry
		// starting with "text ".
		Assert.Contains("text XPPercentLabel: 0%", scene.Screen());
		scene.Click("MainLoop.GameFadeOut");
		scene.Frames(60);
		Assert.Contains("shown Menu UI", scene.Screen());
		Assert.DoesNotContain("text ", scene.Screen());
	}

	[Fact]
	public void MapAreasStreamInAndOutWithTheRangersDistance()
	{
		Returning();
		GameScene scene = Start("Dino2Game");
		MainLoop main = scene.Get<MainLoop>();
		scene.Click("MenuMainLoop.Play");
		Vector3 area = main.MapArea[7].position;
		scene.RangerObj.transform.position = area;
		// The ranger gets 3 × 3 × MapAreas frames at area 7 for Map7 to load and activate. Moved
		// 1000 m away on z, 3 × MapAreas frames are enough for the area to turn off.
		scene.Frames(3 * 3 * GameScene.MapAreas);
		Assert.Contains("Map7", SceneManager.Loaded);
		Assert.True(main.MapAreaObj[7].activeSelf);

		scene.RangerObj.transform.position = area + new Vector3(0f, 0f, 1000f);
		scene.Frames(3 * GameScene.MapAreas);
		Assert.False(main.MapAreaObj[7].activeSelf);
	}
}
