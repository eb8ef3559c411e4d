/*
 * Holds the peak level table; each row gives the experience needed for a peak level, the peak
 * points gained there and the property point cap.
 */
using System.Collections.Generic;

/// <summary>
/// 巅峰等级表 
/// </summary>

public class PeakLevelRefTable : AssetTable {

	public List<PeakLevelRef> infoList = new List<PeakLevelRef>();
}

[System.Serializable]
public class PeakLevelRef
{

	public int peakLevel;			//巅峰等级			
	public int exp;			//巅峰所需要的经验			
	public int newPeakPoint;			//每级获取巅峰值			
	public int propPointLimit;			//属性点上限			

}
