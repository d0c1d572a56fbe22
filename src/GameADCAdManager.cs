using UnityEngine;

public class GameADCAdManager : MonoBehaviour
{
	public bool VideoAvailable;

	public void PlayDieVideoAd()
	{
	}
}
