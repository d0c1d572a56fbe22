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

	public void UpdateMe(int n)
	{
		int l = PlayerPrefs.GetInt("LanguageNo");

		if (l == 0) { CaptionText[n].text = Caption0String[n]; }
		if (l == 1) { CaptionText[n].text = Caption1String[n]; }
		if (l == 2) { CaptionText[n].text = Caption2String[n]; }
		if (l == 3) { CaptionText[n].text = Caption3String[n]; }
		if (l == 4) { CaptionText[n].text = Caption4String[n]; }
		if (l == 5) { CaptionText[n].text = Caption5String[n]; }
		if (l == 6) { CaptionText[n].text = Caption6String[n]; }
		if (l == 7) { CaptionText[n].text = Caption7String[n]; }
		if (l == 8) { CaptionText[n].text = Caption8String[n]; }
	}
}
