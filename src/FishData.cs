/*
 * Stores fish rows in a Unity ScriptableObject asset, one serializable Param per entry in the
 * param list, which starts empty.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class FishData : ScriptableObject
{
  public List<FishData.Param> param = new List<FishData.Param>();
  [Serializable]
  public class Param
  {
    /// <summary>
    /// Index is a plain field; nothing here ties it to the row's position in param.
    /// </summary>
    public int Index;
    public string KOR_FishName;
    public string ENG_FishName;
    public string ResourcesFbx;
    public string ResourcesTexture;
    public string BaitFileName;
    public string BaitName;
    public int LiveZone;
    /// <summary>
    /// BaitMinTime and BaitMaxTime are stored as given; nothing here checks that the minimum does
    /// not exceed the maximum.
    /// </summary>
    public float BaitMinTime;
    public float BaitMaxTime;
    public int FishLevel;
    public string FishFeature;
    public int FishPower;
    /// <summary>
    /// The N and S length ranges are kept as two separate Min/Max float pairs.
    /// </summary>
    public float LengthN_Min;
    public float LengthN_Max;
    public float LengthS_Min;
    public float LengthS_Max;
    public int RewardCoin_Min;
    public int RewardCoin_Max;
    public string ListImage;
    public string PopupImage;
    public string ToolTip;
  }
}
