using UnityEngine;

public class Quest : MonoBehaviour
{
	public int AnimalKilledNo;
	public int AnimalQuestNo;
	public bool[] AnimalQuestOn;
	public bool AnimalQuestShowing;
	public bool BuildIBaughtPickAxe;
	public bool GameOver;
	public bool QuestBuidBegin;
	public bool QuestNoneActive;
	public GameObject QuestObj;
	public bool QuestOpening;

	public void NewQuest()
	{
	}

	public void QuestCheck()
	{
	}

	public void QuestClose()
	{
	}

	public void QuestOpen()
	{
	}
}
