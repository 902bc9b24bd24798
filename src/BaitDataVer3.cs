/*
 * Stores bait rows in a Unity ScriptableObject asset; its Param repeats the BaitData.Param fields
 * as a distinct nested type.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class BaitDataVer3 : ScriptableObject
{
  public List<BaitDataVer3.Param> param = new List<BaitDataVer3.Param>();
  [Serializable]
  public class Param
  {
    /// <summary>
    /// Index is a plain field; nothing here ties it to the row's position in param.
    /// </summary>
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
