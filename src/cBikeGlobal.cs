/*
 * Holds game-wide state in static fields that the menu, the bike animation and the level scenes
 * share, and maps level numbers to bike unlocks. Progress is a single count of completed levels,
 * saved as a small XML file under the persistent data path. loadProgress reads that count back and
 * writes the file with 0 when it is missing.
 */
using UnityEngine;
using System.IO;
using System.IO.IsolatedStorage;
using System.Xml;


public class cBikeGlobal {

	public static bool m_isMobileVersion = false;

	public static float m_vertInput = 0f;
	public static float m_horInput = 0f;

	public static int m_curMenu = 0;

	public static int m_currentLevel = 1;		// from 1
	public static int m_curBikeIndex = 0;

	public static bool m_isRaceOver = false;

	public static bool m_isDeathTriggerOn = false;
	public static bool m_isGenerateLevel = false;

	public static bool ANALITICS_ON = true;

	// cb for a new bike

	//CLASIC = 1
	//MODERN, HALFPIPE = 3
	//METAL, MINIBIKE = 5
	//GOLD, SUPERTRAIL = 7
	//DIAMOND, ROLYPOLY = 9
	//CLASIC2, GRAVITY = 11
	//CLASIC3, SPLASHER = 13
	//CLASIC4, BRIDGES = 15
	//CLASIC5, TRUCK  = 17

	public static int isOpenBike(int level)
	{
		// Returns the bike index that a level unlocks: the odd levels 3 to 17 give 0 to 7, and any
		// other level gives -1.
		int numBike = -1;
	
		if(level == 3)
		{
			numBike = 0;
		}
		if(level == 5)
		{
			numBike = 1;
		}

		if(level == 7)
		{
			numBike = 2;
		}

		if(level == 9)
		{
			numBike = 3;
		}

		if(level == 11)
		{
			numBike = 4;
		}

		if(level == 13)
		{
			numBike = 5;
		}

		if(level == 15)
		{
			numBike = 6;
		}

		if(level == 17)
		{
			numBike = 7;
		}


		return numBike;
	}


	// get number of bikes avaialble
	public static int numBikesUnlocked(int level)
	{
		if(level < 1)
		{
			level = 1;
		}

		// Counts one starting bike plus one for each threshold reached among 3, 5, ..., 17. For
		// example, level 8 gives 1 + 3 = 4 bikes, and level 17 or more gives 9.
		int num = 1;
		if(level >= 3)
		{
			num++;
		}
		if(level >= 5)
		{
			num++;
		}
		if(level >= 7)
		{
			num++;
		}

		if(level >= 9)
		{
			num++;
		}
		if(level >= 11)
		{
			num++;
		}
		if(level >= 13)
		{
			num++;
		}
		if(level >= 15)
		{
			num++;
		}
		if(level >= 17)
		{
			num++;
		}
		return num;
	}

	public static void saveProgress(int level)
	{
		string path = Application.persistentDataPath + "/progress.xml"; 

		// create xml
		StreamWriter sw = new StreamWriter(path); 
		sw.WriteLine("<?xml version='1.0' encoding='windows-1251'?>");
		sw.WriteLine("<data>"); 
		{
			sw.WriteLine("<levelsEnded>" + level + "</levelsEnded>");
		}
		sw.WriteLine("</data>"); 
		sw.Close(); 
	}

	public static int loadProgress()
	{
		string path = Application.persistentDataPath + "/progress.xml"; 
		StreamReader sr = null;

		try
		{
			sr = new StreamReader(path);
		}
		catch(FileNotFoundException)
		{
			// A missing file counts as no progress and is written out so later loads find it.
			saveProgress(0);
			return 0;
		}
		catch(IsolatedStorageException)
		{
			saveProgress(0);
			return 0;
		}

		string text = string.Empty;

		while (!sr.EndOfStream)
		{
			text += sr.ReadLine() + "\n";
		}

		sr.Close();

		XmlDocument doc = new XmlDocument();
		doc.XmlResolver = null;
		doc.LoadXml(text);

		
		XmlNodeList data = doc.GetElementsByTagName("levelsEnded");
		int level = int.Parse(data[0].InnerText);

		return level;
	}


}
