using System;

/// <summary>
/// How many of one fish table row were caught (GameSaveData.m_FishInven).
/// </summary>
[Serializable]
public class FishInventory
{
	public int m_FishHaveCount = 0;
}
