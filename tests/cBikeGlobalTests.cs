/*
 * Checks cBikeGlobal's saved progress and its bike-unlock rules, with each test using its own
 * temporary data directory.
 */
using System.IO;
using UnityEngine;
using Xunit;

// The scripts and the engine's stand-in keep static state.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class cBikeGlobalTests
{
	/// <summary>
	/// Gives a new, empty directory so no other test's progress is read. The default of -1 leaves
	/// it with no progress file; zero or more saves that count first.
	/// </summary>
	internal static void useTempProgress(int levelsEnded = -1)
	{
		Application.persistentDataPath = Directory.CreateTempSubdirectory().FullName;
		if(levelsEnded >= 0)
		{
			cBikeGlobal.saveProgress(levelsEnded);
		}
	}

	[Fact]
	public void progressSavedIsLoaded()
	{
		useTempProgress();
		cBikeGlobal.saveProgress(7);
		// The second save replaces the first, so 12 is read back, not 7.
		cBikeGlobal.saveProgress(12);
		Assert.Equal(12, cBikeGlobal.loadProgress());
	}

	[Fact]
	public void missingProgressLoadsAsZeroAndIsCreated()
	{
		useTempProgress();
		// In a fresh directory with no file, the load gives 0 and also writes progress.xml.
		Assert.Equal(0, cBikeGlobal.loadProgress());
		Assert.True(File.Exists(Application.persistentDataPath + "/progress.xml"));
	}

	[Fact]
	public void bikeUnlockRules()
	{
		Assert.Equal(1, cBikeGlobal.numBikesUnlocked(-3));
		Assert.Equal(3, cBikeGlobal.numBikesUnlocked(6));
		Assert.Equal(9, cBikeGlobal.numBikesUnlocked(17));
		Assert.Equal(9, cBikeGlobal.numBikesUnlocked(40));
		Assert.Equal(2, cBikeGlobal.isOpenBike(7));
		Assert.Equal(-1, cBikeGlobal.isOpenBike(8));
	}
}
