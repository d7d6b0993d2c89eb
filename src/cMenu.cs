/*
 * Drives the menu screens, keeping exactly one object in m_menus active, chosen by index: 1 is the
 * garage, 2 the stage and level picker, and 3 a screen whose continue handler starts level 1. The
 * on... handlers take numeric strings, parse them, and either switch panels or set
 * cBikeGlobal.m_currentLevel and load the GenerateLevel scene. Saved progress is reread on each
 * visit to the garage or mission page to decide which bikes and level buttons are unlocked.
 */
using UnityEngine;

public class cMenu : MonoBehaviour
{
	// menu part

	public GameObject[] m_menus;

	public GameObject[] m_champStages;

	public GameObject[] m_bikesObjs;

	int m_curStage = 0;

	int m_numBikesAvailable = 0;

	// Use this for initialization
	void Start ()
	{

		activateMenu (cBikeGlobal.m_curMenu);
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}


	// action functions

	void onStartGame()
	{
			activateMenu(2);
			activateStage(0);
	}


	void onGarage()
	{
		activateMenu(1);
		m_numBikesAvailable = cBikeGlobal.numBikesUnlocked(cBikeGlobal.loadProgress());
		for(int i=0; i<m_bikesObjs.Length; i++)
		{
			GameObject bikeLock = m_bikesObjs[i].transform.FindChild("Lock").gameObject;

			if(i<m_numBikesAvailable)
			{
				bikeLock.SetActive(false);
			}

		}

		activateBike(cBikeGlobal.m_curBikeIndex);

	}

	void onExit()
	{
		Application.Quit();
	}

	void onBackToMainMenu()
	{
		activateMenu(0);
	}

	void onHelpContinue()
	{
		cBikeGlobal.m_currentLevel = 1;
		Application.LoadLevel("GenerateLevel");
	}


	void onStartLevel(string levelIndex)
	{

		int diffPerStage = 20;

		int lvlNum = int.Parse(levelIndex);

		// Levels are numbered across stages in blocks of 20, so stage index 1 with level "05"
		// gives 1*20 + 5 = 25.
		int diff = m_curStage * diffPerStage + lvlNum;

		Debug.Log("Stage " + m_curStage + " Level " + levelIndex + " Difficulty " + diff);

		cBikeGlobal.m_currentLevel = diff;

		if(cBikeGlobal.m_currentLevel == 1)
		{
			activateMenu(3);
		}
		else
		{
			Application.LoadLevel("GenerateLevel");	
		}


	}


	void onStage(string stageIndex)
	{
		// Stage and bike strings are 1-based and are shifted to array indices here.
		activateStage(int.Parse(stageIndex)-1);
	}

	void onSelectBike(string bikeIndexStr)
	{
		activateBike(int.Parse(bikeIndexStr)-1);
	}



	// helper functions


	void activateMenu(int index)
	{
		for(int i=0; i<m_menus.Length; i++)
		{
			if(i==index)
			{
				m_menus[i].SetActive(true);
			}
			else
			{
				m_menus[i].SetActive(false);
			}

		}

		// open missions page
		if(index == 2)
		{
			openMissionMenu();
		}

	}


	void activateStage(int index)
	{
		if(index > 4)
		{
			index = 4; 
		}

		m_curStage = index;
		for(int i=0; i<m_champStages.Length; i++)
		{
			if(i==index)
			{
				m_champStages[i].SetActive(true);
			}
			else
			{
				m_champStages[i].SetActive(false);
			}
		}
	}


	void activateBike(int bikeIndex)
	{
		cBikeGlobal.m_curBikeIndex = bikeIndex;

		for(int i=0; i<m_bikesObjs.Length; i++)
		{
			GameObject bikeButObj = m_bikesObjs[i].transform.FindChild("Button").gameObject;

			UICheckbox cb = bikeButObj.GetComponent<UICheckbox>();

			if(i==bikeIndex)
			{
				cb.isChecked = true;
			}
			else
			{
				cb.isChecked= false;
			}
		}
	}


	void openMissionMenu()
	{
		// The next playable level is one past the saved count, so with 0 saved only level 1 of the
		// first stage is enabled.
		int progress = cBikeGlobal.loadProgress() + 1;

		if(cBikeGlobal.m_curMenu == 2)
		{
			activateStage(0);
		}


		Debug.Log("PROGRESS LOADED! NEXT LEVEL " + progress);

		for(int h=0; h<m_champStages.Length; h++)
		{
			GameObject champStage = m_champStages[h];

			if(h > 0)
			{
				m_champStages[h].SetActive(false);
			}

			Transform levelsTr = champStage.transform.FindChild("Levels");

			if(!levelsTr)
			{
				continue;
			}

			for(int i=1; i<=20; i++)
			{
				string levelStr = "0" + i;
				
				if(i > 9)
				{
					levelStr = "" + i;
				}
				
				GameObject levelButton = levelsTr.FindChild(levelStr).FindChild("Button").gameObject;
				
				// Button h*20 + i is shown only up to that next level. For example, progress 23
				// opens all of stage 0 and levels 1 to 3 of stage 1.
				if((h*20 + i) <= progress)
				{
					levelButton.SetActive(true);
				}
				else
				{
					levelButton.SetActive(false);
				}
			}



		}


	}

}
