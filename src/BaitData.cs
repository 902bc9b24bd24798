/*
 * Stores bait rows as a Unity ScriptableObject asset, one Param per entry in the param list, which
 * starts empty rather than null.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class BaitData : ScriptableObject
{
  public List<BaitData.Param> param = new List<BaitData.Param>();
  /// <summary>
  /// Marked serializable so Unity saves each Param's public fields along with the asset.
  /// </summary>
  [Serializable]
  public class Param
  {
    public int Index;
    public string KOR_BaitName;
    public string ENG_BaitName;
    public string ResourcesIcon;
    public string LessFish;
    public string FavoriteFish1;
    public string FavoriteFish2;
    public float EventPenalty;
    public float EventBonus;
    public int KeepCount;
    public int CoinPrice;
    public int BaitLevel;
  }
}
