using System;

/// <summary>
/// One saved count a bait table row (GameSaveData.m_BaitInven). -1 is free and unlimited, 0 not owned, more the uses left.
/// </summary>
[Serializable]
public class BaitInventory
{
	public int m_BaitHaveCount = 0;
}
