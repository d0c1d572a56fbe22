using UnityEngine;

//the menu's AdColony wrapper: its rewarded video for the continue screen
public class GameADCAdManager : MonoBehaviour
{
	public bool VideoAvailable;
	public MainLoop OurDinoMainLoop;

	public void Update()
	{
		VideoAvailable = AdColony.IsVideoAvailable();
	}

	public void PlayDieVideoAd()
	{
		if (VideoAvailable && AdColony.ShowVideo())
		{
			VideoAvailable = AdColony.IsVideoAvailable();
			OurDinoMainLoop.DieVideoSuccuess();
		}
	}
}
