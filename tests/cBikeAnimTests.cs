/*
 * Checks cBikeAnim on the bike the example builds, driven as the example's host drives it: each
 * test chooses a bike in cBikeGlobal, starts it, sends Update frames with a set deltaTime and set
 * held keys, and compares the name of the texture the SpriteRenderer then shows.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

// cBikeAnim on the bike that the example builds once GenerateLevel is loaded.
public class cBikeAnimTests
{
	static cBikeAnim startBike(int bikeIndex)
	{
		// This is set before Start is sent, and with index 1 the first test expects b2 textures.
		cBikeGlobal.m_curBikeIndex = bikeIndex;
		cBikeAnim bike = Program.buildBike();
		bike.gameObject.SendMessage("Start");
		return bike;
	}

	// Runs frames of the given length with the keys held down, and gives the texture shown after them.
	static string frames(cBikeAnim bike, int count, float deltaTime, params KeyCode[] keys)
	{
		// The held set is replaced on every call, so keys from an earlier call never carry over,
		// and no keys means none are held.
		Input.m_keysHeld = new HashSet<KeyCode>(keys);
		Time.deltaTime = deltaTime;
		for(int i=0; i<count; i++)
		{
			bike.gameObject.SendMessage("Update");
		}
		return bike.GetComponent<SpriteRenderer>().sprite.texture.name;
	}

	[Fact]
	public void chosenBikeStartsUpright()
	{
		// A count of 0 sends no Update, so this reads the texture that Start set.
		Assert.Equal("b2_0010", frames(startBike(1), 0, 0f));
	}

	[Fact]
	public void leansOneFrameEachStepAndComesBack()
	{
		cBikeAnim bike = startBike(0);
		Assert.Equal("b1_0011", frames(bike, 1, 0.02f, KeyCode.A));
		Assert.Equal("b1_0011", frames(bike, 1, 0.02f, KeyCode.A));
		Assert.Equal("b1_0012", frames(bike, 1, 0.02f, KeyCode.A));
		Assert.Equal("b1_0020", frames(bike, 13, 0.04f, KeyCode.A));
		Assert.Equal("b1_0000", frames(bike, 25, 0.04f, KeyCode.D));
		Assert.Equal("b1_0004", frames(bike, 4, 0.04f));
		Assert.Equal("b1_0010", frames(bike, 10, 0.04f));
	}

	[Fact]
	public void mobileInputLeansAsA()
	{
		cBikeAnim bike = startBike(0);
		cBikeGlobal.m_isMobileVersion = true;
		cBikeGlobal.m_horInput = -1f;
		string shown = frames(bike, 2, 0.04f);
		// The static globals are reset before the assertion, so a failing assertion does not leave
		// mobile input on for other tests.
		cBikeGlobal.m_isMobileVersion = false;
		cBikeGlobal.m_horInput = 0f;
		Assert.Equal("b1_0012", shown);
	}
}
