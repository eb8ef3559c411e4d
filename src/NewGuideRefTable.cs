/*
 * Holds the guide table as a serializable list of NewGuideRef rows.
 */
using System.Collections.Generic;

/// <summary>
/// 引导表 
/// </summary>

public class NewGuideRefTable : AssetTable {

	public List<NewGuideRef> infoList = new List<NewGuideRef>();
}
