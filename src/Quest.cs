using UnityEngine;

//the animal quest: one unlocked animal to hunt, shown on the quest scroll; a scroll pick-up gives a new one
public class Quest : MonoBehaviour
{
	[Header("Quest")]
	public int AnimalQuestNo;
	public int AnimalKilledNo;
	public bool[] AnimalQuestOn = new bool[36];
	public bool AnimalQuestShowing;
	public bool QuestNoneActive = true;
	public bool QuestOpening;
	public GameObject QuestObj;

	[Header("Build")]
	public bool QuestBuidBegin;
	public bool BuildIBaughtPickAxe;
	public bool GameOver;

	[Header("Outside Scripts")]
	public AIHumanCharacterController OurHumanAI;

	private int iLoop;
	private int QuestsOnNo;
	private int rndIntNo;

	// Picks one of the unlocked animals (0 is no animal)
	public void NewQuest()
	{
		QuestsOnNo = 0;
		iLoop = 1;
		while (iLoop < AnimalQuestOn.Length)
		{
			if (AnimalQuestOn[iLoop])
			{
				QuestsOnNo++;
			}
			iLoop++;
		}

		AnimalQuestNo = 0;
		if (QuestsOnNo == 0)
		{
			return;
		}

		rndIntNo = Random.Range(0, QuestsOnNo);
		iLoop = 1;
		while (iLoop < AnimalQuestOn.Length)
		{
			if (AnimalQuestOn[iLoop])
			{
				if (rndIntNo == 0)
				{
					AnimalQuestNo = iLoop;
					return;
				}
				rndIntNo--;
			}
			iLoop++;
		}
	}

	// A kill of the quest's animal completes the quest: new scrolls are laid out for the next one
	public void QuestCheck()
	{
		if (AnimalQuestNo == 0 || AnimalKilledNo != AnimalQuestNo)
		{
			return;
		}

		AnimalQuestNo = 0;
		OurHumanAI.QuestNewScrolls();
	}

	public void QuestOpen()
	{
		QuestObj.SetActive(true);
		AnimalQuestShowing = true;
		QuestOpening = true;
		QuestNoneActive = false;
	}

	public void QuestClose()
	{
		QuestObj.SetActive(false);
		AnimalQuestShowing = false;
		QuestOpening = false;
		QuestNoneActive = true;
	}
}
