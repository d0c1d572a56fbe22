/*
 * Types a UI Text label out one character at a time, with a sound, whenever the object is enabled.
 * It can first ask a language script to update the label, and it restores the full text when
 * disabled.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

[System.Serializable]

public class TypeWritterTextEffect : MonoBehaviour {

	public Text TextOuput;
	
	public string[] OriginalText = {"Practice Moving - Follow Stars Use Both Floating joysticks."};   
	public AudioSource TypeSound;
	int currentlyDisplayingText = 0;
	public string TextStore;
	public bool MustUpadate=false;
	public int MustUpdateNo=0;
	public bool GameControlUpadate=false;
	public LanguageChange LanguageChange;
	public GameControlScripts LanguageGameChange;
	void OnEnable(){
		if(MustUpadate==true){
			if(GameControlUpadate==true){
				if(LanguageGameChange!=null){
					LanguageGameChange.UpdateMe(MustUpdateNo);
				}
			}else{
				if(LanguageChange!=null){
					LanguageChange.UpdateMe(0);
				}
			}
		}
		// The label as it stands after that call becomes the text to type.
		OriginalText[0]=TextOuput.text;
		StartCoroutine(AnimateText());
	}
	void OnDisable(){
		TextOuput.text=OriginalText[0];
	}
	/// <summary>
	/// Stops the current typing and starts the next entry, wrapping to 0 past the end.
	/// </summary>
	public void SkipToNextText(){
		StopAllCoroutines();
		currentlyDisplayingText++;
		if(currentlyDisplayingText>=OriginalText.Length){
			currentlyDisplayingText=0;
		}
		
		StartCoroutine(AnimateText());
	}
	
	
	IEnumerator AnimateText(){
		// Runs Length + 1 times so the last step shows the whole string: "Hi" shows "", "H", "Hi",
		// 0.03 s apart.
		for (int i = 0; i < (OriginalText[currentlyDisplayingText].Length + 1); i++){
			TextOuput.text = OriginalText [currentlyDisplayingText].Substring (0, i);
			
			TypeSound.Play();
			yield return new WaitForSeconds(0.03f);
		}
	}
}
