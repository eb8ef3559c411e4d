/*
 * Sub-window showing soul link configs in up to twelve link items, the entourage currently in use,
 * and attribute summaries for an entourage set through UpdataInfo. Opening fills the items and
 * subscribes to soul link and in-use entourage change events, which re-run the same refreshes.
 * Closing unsubscribes from both events. The left and right buttons switch between two link
 * panels, and the check box shows or hides the attribute box.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Text;

public class SoulLinkWnd : SubWnd
{
    #region UI Variables
    public UISprite mainPlayerIcon;
    public UILabel playerName;
    public GameObject noFightGo;
    public GameObject FightGo;
    public UILabel propGroup;
    public UILabel propGroup2;
    public UILabel propLink;
    public GameObject propBox;
    public UIToggle propBoxCheck;
    public UIButton leftBtn;
    public UIButton rightBtn;
    public GameObject linkOneGo;
    public GameObject linkTwoGo;
    #endregion

    protected EntourageInfo curEntourageInfo;
    protected StringBuilder propOneBuilder;
    protected StringBuilder propTwoBuilder;

    /// <summary>
    /// ShowSoulLinkInfo fills at most this many items and calls SetData on each index it reaches,
    /// so every slot it uses must be assigned.
    /// </summary>
    public EntourageLinkItem[] linkItems = new EntourageLinkItem[12];

    #region base rewrite

    protected void Awake()
    {
        if (!(null == propBoxCheck))
        {
            UIEventListener.Get(propBoxCheck.gameObject).onClick = PropBoxShow;
        }
        if (!(null == leftBtn))
        {
            UIEventListener.Get(leftBtn.gameObject).onClick = OnClickLeftBtn;
        }
        if (!(null == rightBtn))
        {
            UIEventListener.Get(rightBtn.gameObject).onClick = OnClickRightBtn;
        }
        
    }
    /// <summary>
    /// propBox follows the toggle's current value; propBox and propBoxCheck must both be assigned,
    /// here and in OnOpen.
    /// </summary>
    private void PropBoxShow(GameObject _obj)
    {
        if (null != _obj)
        {
            propBox.SetActive(propBoxCheck.value);
        }
    }

    /// <summary>
    /// Together, the two buttons keep exactly one of the two link panels visible.
    /// </summary>
    private void OnClickLeftBtn(GameObject _go)
    {
        if (null != linkOneGo)
        {
            linkOneGo.SetActive(true);
            
        }
        if (null != linkTwoGo)
        {
            linkTwoGo.SetActive(false);
        }
    }
    private void OnClickRightBtn(GameObject _go)
    {
        if (null != linkOneGo)
        {
            linkOneGo.SetActive(false);

        }
        if (null != linkTwoGo)
        {
            linkTwoGo.SetActive(true);
        }
    }

	
    /// <summary>
    /// A null argument is logged, and the entourage stored earlier is kept.
    /// </summary>
    public void UpdataInfo(EntourageInfo _info)
    {
        if (!(null == _info))
        {
            curEntourageInfo = _info;
        }
        else
        {
            Debug.LogError("EntourageBriefWnd:  _info 为空");
        }
    }

    protected override void OnOpen()
    {
        base.OnOpen();

        ShowSoulLinkInfo();

        // These are subscribed on every open and removed in OnClose; the two must stay paired, or
        // handlers run more than once per event.
        GameCenter.entourageMng.OnSoulLinkEvent += ShowSoulLinkInfo;
        GameCenter.entourageMng.OnUsingEntourageChangeEvent += FightInfoRefresh;
        propBox.SetActive(propBoxCheck.value);
    }

    protected override void OnClose()
    {
        base.OnClose();

        GameCenter.entourageMng.OnSoulLinkEvent -= ShowSoulLinkInfo;
        GameCenter.entourageMng.OnUsingEntourageChangeEvent -= FightInfoRefresh;
    }
    #endregion

    protected void ShowSoulLinkInfo()
    {
        FDictionary refTable = ConfigMng.Instance.GetSoulLinkRefTable();

        if (null == refTable)
        {
            Debug.LogError("获取灵魂链接数据出错，程序：林可");
            return;
        }

        // Rows are read by key i + 1, so the table is expected to use keys 1 to Count; with 15
        // rows, only keys 1 to 12 are shown.
        for (int i = 0; i < refTable.Count; i++)
        {
            if (i >= linkItems.Length)
            {
                break;
            }

            SoulLinkRef soulLinkRef = refTable[i + 1] as SoulLinkRef;

            linkItems[i].SetData(soulLinkRef);
        }

        FightInfoRefresh();

    }

    private void FightInfoRefresh()
    {
        // Icon and name change only when an entourage is in use; otherwise they keep their
        // previous values and noFightGo is shown instead.
        if (GameCenter.entourageMng.CurUsingEntourageInfo != null)
        {
            if (!(null == mainPlayerIcon))
            {
                mainPlayerIcon.spriteName = GameCenter.entourageMng.CurUsingEntourageInfo.HeadIcon;
            }
            if (!(null == playerName))
            {
                playerName.text = "[b]" + GameCenter.entourageMng.CurUsingEntourageInfo.Name;
            }
            
        }


        if (!(null == noFightGo))
        {
            noFightGo.SetActive(GameCenter.entourageMng.CurUsingEntourageInfo == null);
        }

        if (!(null == FightGo))
        {
            FightGo.SetActive(!(GameCenter.entourageMng.CurUsingEntourageInfo == null));
        }
            
        

        // The attribute labels below need an entourage passed to UpdataInfo; without one, only the
        // in-use section above is refreshed.
        if (null == curEntourageInfo)
        {
            return;
        }

        if (!(null == propGroup))
        {
            // Each builder is created with capacity 256 on first use and emptied on later calls,
            // so one instance serves every refresh.
            if (null != propOneBuilder)
            {
                propOneBuilder.Remove(0, propOneBuilder.Length);
            }
            else
            {
                propOneBuilder = new StringBuilder(256);
            }

            // Each line is the bold attribute name, a colon, the value from PropList and a
            // newline; these three tags go in propGroup and the next three in propGroup2.
            propOneBuilder.Append("[b]" + ConfigMng.Instance.GetAttributeTypeName(ActorPropertyTag.ATK));
            propOneBuilder.Append(":" + curEntourageInfo.PropList[ActorPropertyTag.ATK] + "\n");

            propOneBuilder.Append("[b]" + ConfigMng.Instance.GetAttributeTypeName(ActorPropertyTag.REALDMG));
            propOneBuilder.Append(":" + curEntourageInfo.PropList[ActorPropertyTag.REALDMG] + "\n");

            propOneBuilder.Append("[b]" + ConfigMng.Instance.GetAttributeTypeName(ActorPropertyTag.DMGRATE));
            propOneBuilder.Append(":" + curEntourageInfo.PropList[ActorPropertyTag.DMGRATE] + "\n");

            propGroup.text = propOneBuilder.ToString();
        }


        if (!(null == propGroup2))
        {
            if (null != propTwoBuilder)
            {
                propTwoBuilder.Remove(0, propTwoBuilder.Length);
            }
            else
            {
                propTwoBuilder = new StringBuilder(256);
            }
            propTwoBuilder.Append("[b]" + ConfigMng.Instance.GetAttributeTypeName(ActorPropertyTag.DEF));
            propTwoBuilder.Append(":" + curEntourageInfo.PropList[ActorPropertyTag.DEF] + "\n");

            propTwoBuilder.Append("[b]" + ConfigMng.Instance.GetAttributeTypeName(ActorPropertyTag.HPLIMIT));
            propTwoBuilder.Append(":" + curEntourageInfo.PropList[ActorPropertyTag.HPLIMIT] + "\n");

            propTwoBuilder.Append("[b]" + ConfigMng.Instance.GetAttributeTypeName(ActorPropertyTag.DMGDOWNRATE));
            propTwoBuilder.Append(":" + curEntourageInfo.PropList[ActorPropertyTag.DMGDOWNRATE] + "\n");

            propGroup2.text = propTwoBuilder.ToString();
           
        }

        if (!(null == propLink))
        { 
            ActorPropertyTag tag = ActorPropertyTag.DEF;

            // Entourage type 1 links DEF, 2 links ATK and 3 links HPLIMIT; any other type keeps
            // the DEF default.
            switch (curEntourageInfo.EntourageRef.type)
		    {
                case 1:
                    tag = ActorPropertyTag.DEF;
                    break;
		        case 2:
                    tag = ActorPropertyTag.ATK;
                    break;
		        case 3:
                    tag = ActorPropertyTag.HPLIMIT;
                    break;
		        default:
                    break;
		    }

            // The fight value is divided by 800 before being multiplied by the attribute weight:
            // with FightValue 4000 and weight 2, the shown value is 4000 / 800 * 2 = 10.
            propLink.text = ConfigMng.Instance.GetAttributeTypeName(tag) + ":" + curEntourageInfo.FightValue/800 * ConfigMng.Instance.GetAttributeRef(tag).weight;
        }

    }
}
