// The start: plays the Unity engine's part. It builds the menu scene's objects, starts their scripts, and sends
// each line of standard input to cMenu as a button would, then prints what the screen shows. Once GenerateLevel
// is loaded, it plays that scene's part for the bike alone: each line is then one frame with the keys it names.
using System;
using System.Linq;
using UnityEngine;

public class Program
{
	// The menu scene, its objects wired into cMenu as the inspector would.
	public static cMenu buildMenuScene()
	{
		GameObject root = new GameObject("Menu");
		root.AddComponent<UnityAnalyticsIntegration>();
		cMenu menu = root.AddComponent<cMenu>();

		menu.m_menus = new GameObject[4];
		for(int i=0; i<4; i++)
		{
			menu.m_menus[i] = addChild(root, "Menu" + i);
		}

		menu.m_champStages = new GameObject[5];
		for(int h=0; h<5; h++)
		{
			menu.m_champStages[h] = addChild(menu.m_menus[2], "Stage" + (h+1));
			GameObject levels = addChild(menu.m_champStages[h], "Levels");
			for(int i=1; i<=20; i++)
			{
				addChild(addChild(levels, i.ToString("00")), "Button");
			}
		}

		menu.m_bikesObjs = new GameObject[9];
		for(int i=0; i<9; i++)
		{
			menu.m_bikesObjs[i] = addChild(menu.m_menus[1], "Bike" + (i+1));
			addChild(menu.m_bikesObjs[i], "Lock");
			addChild(menu.m_bikesObjs[i], "Button").AddComponent<UICheckbox>();
		}
		return menu;
	}

	static GameObject addChild(GameObject parent, string name)
	{
		GameObject obj = new GameObject(name);
		obj.transform.parent = parent.transform;
		return obj;
	}

	// The bike of the GenerateLevel scene.
	public static cBikeAnim buildBike()
	{
		GameObject bike = new GameObject("Bike");
		bike.AddComponent<SpriteRenderer>();
		return bike.AddComponent<cBikeAnim>();
	}

	static void Main()
	{
		cMenu menu = buildMenuScene();
		menu.gameObject.SendMessage("Start");
		printMenu(menu);

		cBikeAnim bike = null;
		string line;
		while(!Application.m_isQuitting && (line = Console.ReadLine()) != null)
		{
			string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
			if(bike)
			{
				Input.m_keysHeld = words.Select(Enum.Parse<KeyCode>).ToHashSet();
				Time.deltaTime = 1f / 30;
				bike.gameObject.SendMessage("Update");
				Console.WriteLine(bike.GetComponent<SpriteRenderer>().sprite.texture.name);
				continue;
			}
			if(words.Length == 0)
			{
				continue;
			}
			menu.gameObject.SendMessage(words[0], words.Length > 1 ? words[1] : null);
			menu.gameObject.SendMessage("Update");

			if(Application.m_isQuitting)
			{
				Console.WriteLine("Quit");
			}
			else if(Application.loadedLevelName != null)
			{
				Console.WriteLine("Loaded " + Application.loadedLevelName + ", level " + cBikeGlobal.m_currentLevel);
				bike = buildBike();
				bike.gameObject.SendMessage("Start");
				Console.WriteLine(bike.GetComponent<SpriteRenderer>().sprite.texture.name);
			}
			else
			{
				printMenu(menu);
			}
		}
	}

	static void printMenu(cMenu menu)
	{
		int shown = Array.FindIndex(menu.m_menus, m => m.activeSelf);
		Console.WriteLine("Menu " + shown);

		if(shown == 2)
		{
			int stage = Array.FindIndex(menu.m_champStages, s => s.activeSelf);
			Transform levels = menu.m_champStages[stage].transform.FindChild("Levels");
			string enabled = "";
			for(int i=1; i<=20; i++)
			{
				if(levels.FindChild(i.ToString("00")).FindChild("Button").gameObject.activeSelf)
				{
					enabled += " " + i.ToString("00");
				}
			}
			Console.WriteLine("Stage " + (stage+1) + ", levels enabled:" + enabled);
		}

		if(shown == 1)
		{
			for(int i=0; i<menu.m_bikesObjs.Length; i++)
			{
				Transform bike = menu.m_bikesObjs[i].transform;
				Console.WriteLine("Bike " + (i+1) + (bike.FindChild("Lock").gameObject.activeSelf ? " locked" : " open")
					+ (bike.FindChild("Button").GetComponent<UICheckbox>().isChecked ? ", chosen" : ""));
			}
		}
	}
}
