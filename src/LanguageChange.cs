/*
 * Fills one caption's Text with the string at the same index in the array of the language saved in
 * PlayerPrefs; the index into CaptionText and into that array is always the same.
 */
using UnityEngine;
using UnityEngine.UI;

//puts each caption's text, in the language chosen (PlayerPrefs "LanguageNo"), into its Text
public class LanguageChange : MonoBehaviour
{
	[Header("Captions")]
	public Text[] CaptionText = new Text[1];

	// 0 - English
	// 1 - Italian
	// 2 - French
	// 3 - German
	// 4 - Spanish
	// 5 - Portuguese
	// 6 - Russian
	// 7 - Chinese Simplified
	// 8 - Japanese
	[Header("Languages")]
	public string[] Caption0String = new string[1];
	public string[] Caption1String = new string[1];
	public string[] Caption2String = new string[1];
	public string[] Caption3String = new string[1];
	public string[] Caption4String = new string[1];
	public string[] Caption5String = new string[1];
	public string[] Caption6String = new string[1];
	public string[] Caption7String = new string[1];
	public string[] Caption8String = new string[1];

	public void UpdateMe(int CaptionNo)
	{
		// GetInt returns 0 when the key has never been saved, so English is used until a language
		// is chosen.
		int LanguageNo = PlayerPrefs.GetInt("LanguageNo");

		// Each language array is indexed by CaptionNo, so it must be at least as long as
		// CaptionText; a LanguageNo outside 0 to 8 matches none of these lines and leaves the text
		// as it was.
		if (LanguageNo == 0) { CaptionText[CaptionNo].text = Caption0String[CaptionNo]; }
		if (LanguageNo == 1) { CaptionText[CaptionNo].text = Caption1String[CaptionNo]; }
		if (LanguageNo == 2) { CaptionText[CaptionNo].text = Caption2String[CaptionNo]; }
		if (LanguageNo == 3) { CaptionText[CaptionNo].text = Caption3String[CaptionNo]; }
		if (LanguageNo == 4) { CaptionText[CaptionNo].text = Caption4String[CaptionNo]; }
		if (LanguageNo == 5) { CaptionText[CaptionNo].text = Caption5String[CaptionNo]; }
		if (LanguageNo == 6) { CaptionText[CaptionNo].text = Caption6String[CaptionNo]; }
		if (LanguageNo == 7) { CaptionText[CaptionNo].text = Caption7String[CaptionNo]; }
		if (LanguageNo == 8) { CaptionText[CaptionNo].text = Caption8String[CaptionNo]; }
	}
}
