/*
 * Calls cMenu's handlers by name and checks which menus, stages, level buttons, locks and
 * checkboxes are left active. The progress file, current menu and loaded level are static and
 * shared, so startMenu resets them each time before Start.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.Cloud.Analytics;
using Xunit;

// cMenu in the scene that the example builds, sent the buttons' messages.
public class cMenuTests
{
	/// <summary>
	/// The progress and m_curMenu must be set before Start, since startShowsCurrentMenuAlone relies
	/// on it. Clearing loadedLevelName lets a test see whether a handler loaded a level.
	/// </summary>
	static cMenu startMenu(int levelsEnded, int curMenu = 0)
	{
		cBikeGlobalTests.useTempProgress(levelsEnded);
		cBikeGlobal.m_curMenu = curMenu;
		Application.loadedLevelName = null;
		cMenu menu = Program.buildMenuScene();
		menu.gameObject.SendMessage("Start");
		return menu;
	}

	/// <summary>
	/// Gives the indices of active objects, so a one-element result means exactly one is shown.
	/// </summary>
	static int[] shown(GameObject[] objs)
	{
		return Enumerable.Range(0, objs.Length).Where(i => objs[i].activeSelf).ToArray();
	}

	static GameObject child(GameObject obj, string name)
	{
		return obj.transform.FindChild(name).gameObject;
	}

	/// <summary>
	/// Gives the numbers from 1 to 20 whose button is active in the zero-based stage.
	/// </summary>
	static int[] enabledLevels(cMenu menu, int stage)
	{
		GameObject levels = child(menu.m_champStages[stage], "Levels");
		return Enumerable.Range(1, 20).Where(i => child(child(levels, i.ToString("00")), "Button").activeSelf).ToArray();
	}

	[Fact]
	public void startShowsCurrentMenuAlone()
	{
		Assert.Equal(new[] { 1 }, shown(startMenu(0, 1).m_menus));
	}

	[Fact]
	public void levelSelect()
	{
		cMenu menu = startMenu(22);
		menu.gameObject.SendMessage("onStartGame");
		Assert.Equal(new[] { 2 }, shown(menu.m_menus));
		Assert.Equal(new[] { 0 }, shown(menu.m_champStages));
		Assert.Equal(Enumerable.Range(1, 20), enabledLevels(menu, 0));
		// With 22 levels ended, stage 1 has all 20 enabled and stage 2 has levels 1 to 3: the two
		// ended there plus the next.
		Assert.Equal(new[] { 1, 2, 3 }, enabledLevels(menu, 1));

		menu.gameObject.SendMessage("onStage", "3");
		Assert.Equal(new[] { 2 }, shown(menu.m_champStages));
		// Stage numbers are one-based: "3" shows index 2, and "8", past the five stages, shows the
		// last.
		menu.gameObject.SendMessage("onStage", "8");
		Assert.Equal(new[] { 4 }, shown(menu.m_champStages));
	}

	[Fact]
	public void startLevel()
	{
		cMenu menu = startMenu(30);
		menu.gameObject.SendMessage("onStage", "2");
		// Stage 2, level 05 gives (2 - 1) * 20 + 5 = 25.
		menu.gameObject.SendMessage("onStartLevel", "05");
		Assert.Equal(25, cBikeGlobal.m_currentLevel);
		Assert.Equal("GenerateLevel", Application.loadedLevelName);

		Application.loadedLevelName = null;
		menu.gameObject.SendMessage("onStage", "1");
		// Stage 1, level 01 shows menu 3 instead of loading, and only onHelpContinue loads it.
		menu.gameObject.SendMessage("onStartLevel", "01");
		Assert.Equal(new[] { 3 }, shown(menu.m_menus));
		Assert.Null(Application.loadedLevelName);
		menu.gameObject.SendMessage("onHelpContinue");
		Assert.Equal(1, cBikeGlobal.m_currentLevel);
		Assert.Equal("GenerateLevel", Application.loadedLevelName);
	}

	[Fact]
	public void garage()
	{
		// This is set before Start so the garage shows index 1 as checked.
		cBikeGlobal.m_curBikeIndex = 1;
		cMenu menu = startMenu(5);
		menu.gameObject.SendMessage("onGarage");
		Assert.Equal(new[] { 1 }, shown(menu.m_menus));
		Assert.Equal(new[] { false, false, false, true }, menu.m_bikesObjs.Take(4).Select(b => child(b, "Lock").activeSelf));
		int[] chosen() => Enumerable.Range(0, 9).Where(i => child(menu.m_bikesObjs[i], "Button").GetComponent<UICheckbox>().isChecked).ToArray();
		Assert.Equal(new[] { 1 }, chosen());

		// "3" is one-based: it selects index 2 and moves the check there.
		menu.gameObject.SendMessage("onSelectBike", "3");
		Assert.Equal(2, cBikeGlobal.m_curBikeIndex);
		Assert.Equal(new[] { 2 }, chosen());
	}

	[Fact]
	public void backAndExit()
	{
		cMenu menu = startMenu(0, 2);
		menu.gameObject.SendMessage("onBackToMainMenu");
		Assert.Equal(new[] { 0 }, shown(menu.m_menus));
		// The flag is static, so it is cleared first to show that onExit sets it.
		Application.m_isQuitting = false;
		menu.gameObject.SendMessage("onExit");
		Assert.True(Application.m_isQuitting);
	}

	[Fact]
	public void firstSceneStartsAnalytics()
	{
		// It is cleared first to show that this scene's Start called StartSDK.
		UnityAnalytics.m_appId = null;
		startMenu(0);
		Assert.Equal("YOUR_UNITY_ANALYTICS_APP_ID", UnityAnalytics.m_appId);
	}
}
