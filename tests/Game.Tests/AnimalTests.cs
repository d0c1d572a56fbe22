using System;
using System.Linq;
using UnityEngine;
using Xunit;
using Xunit.Abstractions;

public class AnimalTests : TestScene
{
	readonly ITestOutputHelper output;
	public AnimalTests(ITestOutputHelper output) { this.output = output; }

	GameScene Play(string game, params int[] bought)
	{
		PlayerPrefs.SetInt("TutorialNo", 5);
		foreach (int no in bought) PlayerPrefs.SetInt("ShopSQBought" + no, 1);
		GameScene scene = Start(game);
		scene.Click("MenuMainLoop.Play");
		scene.Frames(30);
		return scene;
	}

	static T[] All<T>(GameScene scene) where T : Component
	{
		return scene.AnimalsObj.transform.Cast<Transform>().Select(t => t.GetComponent<T>()).Where(a => a != null).ToArray();
	}

	[Fact]
	public void Explore()
	{
		GameScene scene = Play("Dino2Game");
		var animals = All<AIBrontosaurusController>(scene);
		output.WriteLine("ranger " + scene.RangerObj.transform.position + " errors " + Engine.Errors.Count);
		foreach (var a in animals) output.WriteLine(a.AnimalBodyObj.name + " " + a.AnimalTransform.position + " on " + a.AnimalOn + " range " + a.AnimalInRangeDistance + " spawnmax " + a.SpawnMax);
		var sw = System.Diagnostics.Stopwatch.StartNew(); scene.Frames(100); output.WriteLine("100 frames ms " + sw.ElapsedMilliseconds + " objects " + Engine.Objects.Count);
		var r = animals[3];
		scene.RangerObj.transform.position = r.AnimalTransform.position + new Vector3(0, 0, 25);
		var human = scene.Get<AIHumanCharacterController>();
		for (int i = 0; i < 60; i++)
		{
			if (i == 6) scene.Command("send MakeRaptorRun");
			scene.Frames(5);
			output.WriteLine(scene.Look().Split('\n').Where(l => l.Contains("aptor") || l.Contains("ranger")).Aggregate("", (x, y) => x + y + " | ") + " idle " + r.AnimalIdle + " chase " + r.AnimalChaseRanger + " attack " + r.AnimalAttack + " dist " + r.RangerDistance + " dead " + human.RangerDead + " ready " + human.RangerReady);
		}
		foreach (var e in Engine.Errors) output.WriteLine(e.ToString());
	}
}
