/*
 * Tests two UI effects on bare GameObjects stepped through Engine: TweenScale's start, wait and
 * pulse, and the typewriter's typing, skipping and restart. Each component is added while its
 * object is inactive and set up before activation.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class UiEffectsTests : TestScene
{
	[Fact]
	public void TweenScaleStartsLargeWaitsThenPulsesBetweenItsScales()
	{
		GameObject obj = new GameObject("Tween");
		obj.SetActive(false);
		TweenScale tween = obj.AddComponent<TweenScale>();
		tween.Speed = 2f;
		tween.StartScale = 1f;
		tween.EndScale = 1.5f;
		tween.StartWait = 0.5f;
		obj.SetActive(true);
		// On enable the scale jumps to 20 and holds through the first 10 runs of the 0.5 s wait.
		// After that, x and y follow PingPong(time × Speed, End − Start) + Start, that is time × 2
		// bounced within 0.5 plus 1, with z at 1.
		Assert.Equal(new Vector3(20f, 20f, 20f), obj.transform.localScale);
		Engine.Run(10);
		Assert.Equal(new Vector3(20f, 20f, 20f), obj.transform.localScale);
		Engine.Run(10);
		Engine.Step();
		float expected = Mathf.PingPong(Time.time * 2f, 0.5f) + 1f;
		Assert.Equal(new Vector3(expected, expected, 1f), obj.transform.localScale);
	}

	[Fact]
	public void TypewriterTypesALetterEachTickAndSkipsToTheNextTextWrapping()
	{
		GameObject obj = new GameObject("Caption");
		obj.SetActive(false);
		TypeWritterTextEffect effect = obj.AddComponent<TypeWritterTextEffect>();
		effect.TextOuput = obj.AddComponent<Text>();
		effect.TextOuput.text = "Hey";
		effect.TypeSound = obj.AddComponent<AudioSource>();
		// With an empty first entry, the label's own "Hey" is typed first, one letter per tick. A
		// skip moves to "Go", and a skip past the last entry wraps back to "Hey".
		effect.OriginalText = new[] { "", "Go" };
		obj.SetActive(true);
		Assert.Equal("", effect.TextOuput.text);
		Assert.True(effect.TypeSound.isPlaying);
		Engine.Step();
		Assert.Equal("H", effect.TextOuput.text);
		Engine.Run(2);
		Assert.Equal("Hey", effect.TextOuput.text);
		effect.SkipToNextText();
		Engine.Run(2);
		Assert.Equal("Go", effect.TextOuput.text);
		effect.SkipToNextText();
		Engine.Run(3);
		Assert.Equal("Hey", effect.TextOuput.text);

		// Hidden mid-way and shown again: the whole text is typed anew.
		obj.SetActive(false);
		obj.SetActive(true);
		// One step after re-enabling, the text is only part-typed. Hiding and showing again
		// restarts it, and three ticks type all three letters.
		Engine.Step();
		obj.SetActive(false);
		obj.SetActive(true);
		Engine.Run(3);
		Assert.Equal("Hey", effect.TextOuput.text);
	}
}
