using System.Collections.Generic;

/// <summary>
/// 系统邮件 
/// </summary>

public class MailRefTable : AssetTable {

	public List<MailRef> infoList = new List<MailRef>();
}

/// <summary>
/// One system mail template. Name, icon and text are kept as plain strings.
/// </summary>
[System.Serializable]
public class MailRef
{

	public int id;			//ID			
	public string mailName;			//系统邮件名称			
	public string mailIcon;			//邮件图标			
	public string text;			//系统邮件说明			

}
