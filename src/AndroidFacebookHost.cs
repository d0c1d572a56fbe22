using UnityEngine;

//the social share host: posts the day's message and tells the ranger's tweet scroll when the post is done
public class AndroidFacebookHost : MonoBehaviour
{
	[Header("Messages")]
	public string[] PostMessagesString = new string[15];
	public int TweetMessageNo;

	[Header("Outside Scripts")]
	public AIHumanCharacterController OurAIHumanCharController;

	public void TweetMessageClicked()
	{
		SocialShare.Post("Twitter", PostMessagesString[TweetMessageNo], PostDone);
	}

	public void MenuFacebookShare()
	{
		SocialShare.Post("Facebook", PostMessagesString[TweetMessageNo], PostDone);
	}

	// Only the bottle's tweet scroll pays the day's reward
	public void PostDone()
	{
		if (OurAIHumanCharController.TweetObj.activeSelf)
		{
			OurAIHumanCharController.TwiiterCompleteTask();
		}
	}
}
