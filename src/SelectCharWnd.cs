/*
 * Builds one row per account character by cloning charItem under charGrid, and reuses or hides
 * rows on later openings. A row click sets loginMng.CurSelectPlayerID from the row's position in
 * items. That position matches usrList because rows are filled in list order. The enter button
 * then sends loginMng's enter request for whatever id is selected.
 */
using System.Collections.Generic;
using st.net.NetBase;
using UnityEngine;

/// <summary>
/// 选择角色界面(GUIType.CHOOSE_CHAR，CharacterSelectStage 打开)：列出账号下的角色(loginMng.usrList)，
/// 点击一行选中该角色；进入按钮以选中的角色进入游戏(同创角成功后)，创建按钮去创角界面。
/// </summary>
public class SelectCharWnd : GUIBase
{
    /// <summary> 角色行模板(子对象 Name 显示名字和等级) </summary>
    public GameObject charItem;
    public UIGrid charGrid;
    public GameObject enterBtn;
    public GameObject createBtn;

    /// <summary>
    /// Rows made so far, in usrList order; the list only grows, to the longest character list seen.
    /// </summary>
    protected List<GameObject> items = new List<GameObject>();

    void Awake()
    {
        this.mutualExclusion = false;
        this.Layer = GUIZLayer.BASE;
        if (enterBtn != null) UIEventListener.Get(enterBtn).onClick = OnClickEnterBtn;
        if (createBtn != null) UIEventListener.Get(createBtn).onClick = OnClickCreateBtn;
    }

    protected override void OnOpen()
    {
        base.OnOpen();
        RefreshChars();
    }

    /// <summary> 每个角色一行，多出的行隐藏 </summary>
    protected void RefreshChars()
    {
        List<create_usr_info> list = GameCenter.loginMng.usrList;
        for (int i = 0; i < list.Count; i++)
        {
            // A new row is cloned only when the list is longer than any seen before; for example,
            // 3 characters after 2 creates one row.
            if (items.Count < i + 1)
            {
                GameObject go = (GameObject)GameObject.Instantiate(charItem);
                go.transform.parent = charGrid.transform;
                go.transform.localPosition = Vector3.zero;
                go.transform.localScale = Vector3.one;
                UIEventListener.Get(go).onClick = OnClickChar;
                items.Add(go);
            }
            items[i].SetActive(true);
            UILabel nameLab = items[i].GetComponentInChildren<UILabel>();
            // Writes into the first UILabel found in the row, for example "Name Lv.30".
            if (nameLab != null) nameLab.text = list[i].name + " Lv." + list[i].level;
        }
        for (int i = list.Count; i < items.Count; i++)
        {
            items[i].SetActive(false);
        }
        // Asks the grid to lay out again after rows were shown or hidden.
        charGrid.repositionNow = true;
    }

    protected void OnClickChar(GameObject _obj)
    {
        int index = items.IndexOf(_obj);
        if (index >= 0 && index < GameCenter.loginMng.usrList.Count)
        {
            GameCenter.loginMng.CurSelectPlayerID = GameCenter.loginMng.usrList[index].id;
        }
    }

    protected void OnClickEnterBtn(GameObject _obj)
    {
        GameCenter.loginMng.C2S_EnterGame();
    }

    protected void OnClickCreateBtn(GameObject _obj)
    {
        GameCenter.instance.GoCreatChar();
    }
}
