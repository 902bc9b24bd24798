/*
 * Stores rod rows in a Unity ScriptableObject asset, one serializable Param per entry in the param
 * list, which starts empty.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class RodData : ScriptableObject
{
  public List<RodData.Param> param = new List<RodData.Param>();
  [Serializable]
  public class Param
  {
    public int Index;
    /// <summary>
    /// RodType is a plain int, with no enum or range check here.
    /// </summary>
    public int RodType;
    public string KOR_ItemName;
    public string ENG_ItemName;
    public string ResourcesFbx;
    public string ResourcesTexture1;
    public string ResourcesTexture2;
    public int ItemPower;
    /// <summary>
    /// ZoneMin and ZoneMax are independent ints; nothing here keeps ZoneMin at or below ZoneMax.
    /// </summary>
    public int ZoneMin;
    public int ZoneMax;
    public int Level;
    public string Feature1;
    public string Feature2;
    public string Feature3;
    public int KeepCount;
    public int CoinPrices;
    /// <summary>
    /// Seven animation names are held as separate string fields rather than an array.
    /// </summary>
    public string Animation1;
    public string Animation2;
    public string Animation3;
    public string Animation4;
    public string Animation5;
    public string Animation6;
    public string Animation7;
  }
}
