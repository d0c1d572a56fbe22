using UnityEngine;

public class AndroidFacebookHost : MonoBehaviour
{
	public string[] PostMessagesString;
	public int TweetMessageNo;

	public void MenuFacebookShare()
	{
	}

	public void TweetMessageClicked()
	{
	}
}
