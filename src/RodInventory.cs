using System;

/// <summary>
/// One saved count a rod table row (GameSaveData.m_RodInven). -1 is free and unlimited, 0 not owned, more the uses left.
/// </summary>
[Serializable]
public class RodInventory
{
	public int m_RodHaveCount = 0;
}
