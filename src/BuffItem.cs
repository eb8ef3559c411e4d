/*
 * Displays one buff row: name, icon, positive or negative marker, stack count and remaining
 * seconds. It keeps the BuffInfo so the time text can be re-read every 30 frames while the row is
 * active.
 */
using UnityEngine;

public class BuffItem : MonoBehaviour {

    /// <summary>
    /// Buff的名字
    /// </summary>
    public UILabel buffName;

    /// <summary>
    /// buff的icon
    /// </summary>
    public UISprite buffIcon;

    /// <summary>
    /// 增加属性 颜色
    /// </summary>
    public GameObject advBuff;

    /// <summary>
    /// 减少属性 颜色
    /// </summary>
    public GameObject deBuff;

    /// <summary>
    /// buff 持续时间
    /// </summary>
    public UILabel buffContinue;

    /// <summary>
    /// buff的层数
    /// </summary>
    public UILabel buffLevel;

    public void FillBuff(BuffInfo info, UIEventListener.VoidDelegate _callback)
    {
		buffInfo = info;
        if (buffName != null)
        {
            buffName.text = info.Name;
        }
        if (advBuff != null)
        {
            advBuff.SetActive(info.Positive);
        }
        if (deBuff != null)
        {
            deBuff.SetActive(!info.Positive);
        }
        if (buffIcon != null)
        {
            buffIcon.spriteName = info.IconName;
        }
        if (buffLevel != null)
        {
			TextReplaceConfigRef buffCount = ConfigMng.Instance.GetTextReplaceConfigRef(3);
			if(buffCount!=null)
			{
				// Appends text replace entry 3 to Count. Without that entry the label keeps its
				// old text.
				buffLevel.text = info.Count +buffCount.textReplace;//替换个数
			}
        }
        if (buffContinue != null)
        {
            // RestSeconds of 0 or less hides the time label, though RefreshTime still writes its
            // text.
            if (info.RestSeconds <= 0)
            {
                buffContinue.gameObject.SetActive(false);
            }
            else
            {
                buffContinue.gameObject.SetActive(true);
            }
        }
        RefreshTime();
		// 可能会二次添加bug 导致 一次点击执行多步
		UIEventListener.Get(this.gameObject).onClick -= _callback;
        UIEventListener.Get(this.gameObject).onClick += _callback;
		// 绑定数据
		UIEventListener.Get (this.gameObject).parameter = info;
    }

	private BuffInfo buffInfo;

	void Update()
	{
		// The text refreshes on frames 30, 60, 90 and so on, not every frame.
		if (Time.frameCount % 30 == 0) {
			RefreshTime ();
		}
	}


    private void RefreshTime()
    {
		if (buffContinue != null && buffInfo != null)
        {
			buffContinue.text = buffInfo.RestSeconds + "S";
		}
    }
}
