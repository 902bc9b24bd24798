/*
 * Checks GameSaveData after a plain start: a coin change arrives as an unsigned addition and is
 * written to prefs, the free row 0 keeps its unlimited count of -1, and using up a worn rod or
 * bait puts row 0 back on.
 */
using UnityEngine;
using Xunit;

public class GameSaveDataTests : GameTest
{
	GameSaveData Loaded()
	{
		Start();
		// The short wait lets the started scene finish loading the save before the instance is
		// read.
		Host.Wait(0.1f);
		return GameSaveData.instance;
	}

	[Fact]
	public void SetCoinSubtractsANegatedPriceAndSaves()
	{
		GameSaveData save = Loaded();
		uint nStart = save.m_Coins;
		// unchecked((uint)-150) is 4294967146, and adding it wraps round, so a start of 1000 gives
		// 850 both as SetCoin's result and in the Coins pref.
		Assert.Equal(nStart - 150u, save.SetCoin(unchecked((uint)-150)));
		Assert.Equal((int)(nStart - 150u), PlayerPrefs.GetInt("Coins"));
	}

	[Fact]
	public void FreeRowsStayUnlimited()
	{
		GameSaveData save = Loaded();
		save.SetRodValue(0, -1);
		save.SetBaitValue(0, -5);
		Assert.Equal(-1, save.m_RodInven[0].m_RodHaveCount);
		Assert.Equal(-1, save.m_BaitInven[0].m_BaitHaveCount);
	}

	[Fact]
	public void UsingUpTheWornItemWearsTheFreeRowAgain()
	{
		GameSaveData save = Loaded();
		save.SetBaitValue(2, 1);
		save.SetWearBait(2);
		// Taking 3 from a count of 1 leaves 0 rather than -2, and emptying the worn row sends the
		// worn index back to 0.
		save.SetBaitValue(2, -3);
		Assert.Equal(0, save.m_BaitInven[2].m_BaitHaveCount);
		Assert.Equal(0, save.m_WearBaitIndex);
		save.SetRodValue(1, 2);
		save.SetWearRod(1);
		save.SetRodValue(1, -2);
		Assert.Equal(0, save.m_WearRodIndex);
	}
}
