using System;
using UnityEngine;
using Xunit;
using Xunit.Abstractions;

public class ScratchTests : TestScene
{
	readonly ITestOutputHelper o;
	public ScratchTests(ITestOutputHelper o) { this.o = o; }

	[Fact]
	public void Zip()
	{
		PlayerPrefs.SetInt("TutorialNo", 5);
		var scene = Start("Dino2Game");
		scene.Click("MenuMainLoop.Play");
		scene.Frames(30);
		var h = scene.Get<AIHumanCharacterController>();
		var zip = scene.Get<AIZipLineController>();
		var start = zip.HumanZipLineStartTransform.position;
		scene.RangerObj.transform.position = new Vector3(start.x, 0f, start.z - 3f);
		scene.Walk(new Vector3(start.x, 0f, start.z));
		o.WriteLine("strap " + h.ItemStrapObj.activeSelf + " view " + h.ItemsView + " d " + zip.RangerDistance + " flags " + zip.ZipLineStrapOn + zip.ZipLineInMotion + zip.ZipLineRelease + zip.ZipLineLand + " dead " + zip.RangerDead);
		scene.Frames(1);
		o.WriteLine("strap " + h.ItemStrapObj.activeSelf + " view " + h.ItemsView + " d " + zip.RangerDistance);
		foreach (var e in Engine.Errors) o.WriteLine(e.ToString());
	}
}
