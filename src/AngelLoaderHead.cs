/*
 * Shows either the camp leader or one deputy from an AngelLoaderInfo in a UI slot, and wires the
 * slot's buttons to callbacks the caller passes in. SetData is the entry point. It sends the
 * leader slot to SetLoaderInfo and the deputy slot to SetDeputyInfo, and leaves the view untouched
 * for any other IdentityTag. Each branch toggles paired present/absent objects
 * (HaveLoader/NoLoader, haveDeputy/NoDeputy, mySelftObj/otherPeopleObj). It then fills the head
 * sprite from the player config of the profession and the name label, and sets the reward red dot
 * from GameCenter.angelMng.CurJurisInfo. Every inspector reference is null-checked before use.
 */
using System;
using UnityEngine;


public class AngelLoaderHead : MonoBehaviour {

    /// <summary>
    /// Picks the slot's role. Only CAMP_OFFICE_LEADER and CAMP_OFFICE_DEPUTY make SetData do
    /// anything, so with the default value the slot never changes.
    /// </summary>
    public CampLeaderTag IdentityTag = CampLeaderTag.CAMP_OFFICE_DEFAULT;
    /// <summary>
    /// Used as an index into AngelLoaderInfo.Deputys, so its underlying value selects which deputy
    /// entry this slot shows.
    /// </summary>
    public AngelWnd.EDeputyType DeputyType;
    //公用的名字和照片
    public UILabel angelNameLabel;
    public UISprite headIcon;
    public UIButton jurisdictionBtn;
    public GameObject jurisdictionBtnRed;
    /// <summary>
    /// Exactly one of mySelftObj and otherPeopleObj is shown per branch, depending on _tag and on
    /// which buttons get wired.
    /// </summary>
    public GameObject mySelftObj;
    public GameObject otherPeopleObj;

    //长连
    public GameObject ThisIsTheSeparatorInInspector1;
    public GameObject HaveLoader;
    public GameObject NoLoader;
    public UIButton ChooseDeputyButton;
    public GameObject ThisIsTheSeparatorInInspector2;
    public GameObject haveDeputy;
    public GameObject NoDeputy;
    public GameObject NoDeputyOperatorForLoader;
    public GameObject NoDeputyOperatorForPlayer;

    public GameObject ThisIsTheSeparatorInInspector3;
    public UIButton PrayButton;
    public GameObject prayButtonRed;

    /// <summary>
    /// The callbacks are invoked only from button clicks, never here. A null callback leaves its
    /// button unwired and, for jurism and pray, not shown.
    /// </summary>
    public void SetData(CampLeaderTag _tag,AngelLoaderInfo _currentAngelInfo,Action chose,Action jurism,Action pray)
    {
        switch (IdentityTag)
        {
            case CampLeaderTag.CAMP_OFFICE_LEADER:
                SetLoaderInfo(_tag,_currentAngelInfo, chose, jurism, pray);
                break;
            case CampLeaderTag.CAMP_OFFICE_DEPUTY:
                SetDeputyInfo(_tag,_currentAngelInfo, chose, jurism, pray);
                break;
        }
    }

    private void SetLoaderInfo(CampLeaderTag _tag,AngelLoaderInfo _currentAngelInfo, Action chose, Action jurism, Action pray)
    {
        // Porf 0 means the seat is empty. The method returns before touching the head, name or
        // buttons, so they keep whatever a previous call set.
        if (_currentAngelInfo.Porf == 0)
        {
            // HaveLoader is hidden only when NoLoader is assigned, because the swap sits inside
            // that check.
            if (NoLoader != null)
            { 
                NoLoader.SetActive(true);
                if (HaveLoader != null)
                    HaveLoader.SetActive(false);
            }
            return;
        }
        else
        {
            if (HaveLoader != null)
            {
                HaveLoader.SetActive(true);

                if (GameCenter.angelMng.CurJurisInfo != null && jurisdictionBtnRed != null)
                {
                    // The red dot needs both the cangetreward flag and the local player being the
                    // leader. For example, cangetreward true with CampLeaderID DEPUTY hides it.
                    jurisdictionBtnRed.SetActive(GameCenter.angelMng.CurJurisInfo.cangetreward && GameCenter.curMainPlayer.actorInfo.CampLeaderID == CampLeaderTag.CAMP_OFFICE_LEADER);
                }

                if (NoLoader != null)
                    NoLoader.SetActive(false);
            }
        }
        // A missing config logs and returns after the panels are switched, leaving the old head,
        // name and buttons in place.
        var temp = ConfigMng.Instance.GetPlayerConfig(_currentAngelInfo.Porf);
        if (temp == null)
        {
            Debug.LogError("Method----->SetLoaderInfo:playerConfig is null");
            return;
        }
        if (headIcon != null)
            headIcon.spriteName = temp.res_head_Icon;
        if (angelNameLabel != null)
            angelNameLabel.text = _currentAngelInfo.Name;

        // A LEADER _tag shows the jurisdiction button with mySelftObj. DEPUTY or DEFAULT shows the
        // pray button with otherPeopleObj instead.
        if (_tag == CampLeaderTag.CAMP_OFFICE_LEADER)
        {
            //点击弹出天使权限
            if (jurisdictionBtn != null && jurism != null)
            {
                jurisdictionBtn.gameObject.SetActive(true);
                if (mySelftObj != null)
                    mySelftObj.SetActive(true);
                if (otherPeopleObj != null)
                    otherPeopleObj.SetActive(false);
                // Assigning onClick with = replaces any handler from an earlier SetData call, so
                // repeated refreshes do not stack clicks.
                UIEventListener.Get(jurisdictionBtn.gameObject).onClick = (x) => { jurism(); };
            }
        }
        else if (_tag == CampLeaderTag.CAMP_OFFICE_DEPUTY || _tag == CampLeaderTag.CAMP_OFFICE_DEFAULT)
        {
            if (PrayButton != null && pray != null)
            {
                PrayButton.gameObject.SetActive(true);
                UIEventListener.Get(PrayButton.gameObject).onClick = (x) => { pray(); };
                if (mySelftObj != null)
                    mySelftObj.SetActive(false);
                if (otherPeopleObj != null)
                    otherPeopleObj.SetActive(true);
            }
        }
    }


    /// <summary>
    /// A deputy slot always shows the HaveLoader panel, whatever the leader's Porf is.
    /// </summary>
    private void SetDeputyInfo(CampLeaderTag _tag,AngelLoaderInfo _currentAngelInfo, Action chose, Action jurism, Action pray)
    {
        if (HaveLoader != null)
        {
            HaveLoader.SetActive(true);
            if (NoLoader != null)
                NoLoader.SetActive(false);
        }

        // With no deputies at all, the choose button is wired to chose for every _tag. Its active
        // state is left unchanged and nothing else is updated.
        if (_currentAngelInfo.Deputys.Count == 0)
        {
            if (NoDeputy != null)
            {
                NoDeputy.SetActive(true);
                if (haveDeputy != null)
                    haveDeputy.SetActive(false);
            }
             
            if (ChooseDeputyButton != null && chose != null)
                UIEventListener.Get(ChooseDeputyButton.gameObject).onClick = (x) => { chose(); };
            return;
        }

        // A LEADER _tag sees a filled deputy read-only (no choose or pray button), or a choose
        // button for an empty seat.
        if (_tag == CampLeaderTag.CAMP_OFFICE_LEADER)
        {
            if (mySelftObj != null)
                mySelftObj.SetActive(false);
            if (otherPeopleObj != null)
                otherPeopleObj.SetActive(true);

            // The enum is compared against the list length, so with 2 entries only DeputyType
            // values 0 and 1 index into Deputys. An entry with prof 0 counts as an empty seat.
            if (DeputyType < (AngelWnd.EDeputyType)_currentAngelInfo.Deputys.Count && _currentAngelInfo.Deputys[(int)DeputyType].prof != 0)
            {
                if (haveDeputy != null)
                {
                    haveDeputy.SetActive(true);
                    if (NoDeputy != null)
                        NoDeputy.SetActive(false);

                    if (ChooseDeputyButton != null)
                        ChooseDeputyButton.gameObject.SetActive(false);

                    if (PrayButton != null)
                        PrayButton.gameObject.SetActive(false);

                    var temp = ConfigMng.Instance.GetPlayerConfig(_currentAngelInfo.Deputys[(int)DeputyType].prof);
                    if (temp == null)
                    {
                        Debug.LogError("Method----->SetLoaderInfo:playerConfig is null");
                        return;
                    }
                    if (headIcon != null)
                        headIcon.spriteName = temp.res_head_Icon;
                    if (angelNameLabel != null)
                        angelNameLabel.text = _currentAngelInfo.Deputys[(int)DeputyType].name;
                    if (GameCenter.angelMng.CurJurisInfo != null && jurisdictionBtnRed != null)
                    {
                        // Unlike the leader slot, this red dot follows a local player whose
                        // CampLeaderID is DEPUTY.
                        jurisdictionBtnRed.SetActive(GameCenter.angelMng.CurJurisInfo.cangetreward && GameCenter.curMainPlayer.actorInfo.CampLeaderID == CampLeaderTag.CAMP_OFFICE_DEPUTY);
                    }
                }
            }
            else
            {
                // The empty-seat view, choose button included, appears only when NoDeputy is
                // assigned.
                if (NoDeputy != null)
                {
                    NoDeputy.SetActive(true);
                    if (haveDeputy != null)
                        haveDeputy.SetActive(false);

                    if (ChooseDeputyButton != null && chose != null)
                    {
                        ChooseDeputyButton.gameObject.SetActive(true);
                        UIEventListener.Get(ChooseDeputyButton.gameObject).onClick = (x) => { chose(); };
                    }
                }
            }
        }
        else if (_tag == CampLeaderTag.CAMP_OFFICE_DEPUTY || _tag == CampLeaderTag.CAMP_OFFICE_DEFAULT)
        {
            // mySelftObj is shown only for DEPUTY. DEFAULT gets otherPeopleObj, and the
            // filled-seat branch below may switch these again.
            if (mySelftObj != null)
                mySelftObj.SetActive(_tag == CampLeaderTag.CAMP_OFFICE_DEPUTY);
            if (otherPeopleObj != null)
                otherPeopleObj.SetActive(_tag != CampLeaderTag.CAMP_OFFICE_DEPUTY);

            if (DeputyType < (AngelWnd.EDeputyType)_currentAngelInfo.Deputys.Count && _currentAngelInfo.Deputys[(int)DeputyType].prof != 0)
            {
                if (haveDeputy != null)
                {
                    haveDeputy.SetActive(true);
                    if (NoDeputy != null)
                        NoDeputy.SetActive(false);
                    // A DEPUTY _tag gets the jurisdiction button and its red dot. DEFAULT gets the
                    // pray button instead.
                    if (_tag == CampLeaderTag.CAMP_OFFICE_DEPUTY)
                    {
                        if (jurisdictionBtn != null && jurism != null)
                        {
                            if (mySelftObj != null)
                                mySelftObj.SetActive(true);
                            if (otherPeopleObj != null)
                                otherPeopleObj.SetActive(false);
                            jurisdictionBtn.gameObject.SetActive(true);

                            if (PrayButton != null)
                                PrayButton.gameObject.SetActive(false);

                            UIEventListener.Get(jurisdictionBtn.gameObject).onClick = (x) => { jurism(); };
                        }
                        if (GameCenter.angelMng.CurJurisInfo != null && jurisdictionBtnRed != null)
                        {
                            jurisdictionBtnRed.SetActive(GameCenter.angelMng.CurJurisInfo.cangetreward && GameCenter.curMainPlayer.actorInfo.CampLeaderID == CampLeaderTag.CAMP_OFFICE_DEPUTY);
                        }
                    }
                    else if (PrayButton != null && pray != null)
                    {
                        if (otherPeopleObj != null)
                            otherPeopleObj.SetActive(true);

                        if (mySelftObj != null)
                            mySelftObj.SetActive(false);

                        // In this branch _tag can only be DEFAULT, so the pray button is made
                        // visible.
                        PrayButton.gameObject.SetActive(_tag == CampLeaderTag.CAMP_OFFICE_DEFAULT);

                        if (jurisdictionBtn != null)
                            jurisdictionBtn.gameObject.SetActive(false);
                        UIEventListener.Get(PrayButton.gameObject).onClick = (x) => { pray(); };
                    }
                    // The config is looked up after the buttons are wired, so a missing config
                    // still leaves the click handlers in place.
                    var temp = ConfigMng.Instance.GetPlayerConfig(_currentAngelInfo.Deputys[(int)DeputyType].prof);
                    if (temp == null)
                    {
                        Debug.LogError("Method----->SetLoaderInfo:playerConfig is null");
                        return;
                    }
                    if (headIcon != null)
                        headIcon.spriteName = temp.res_head_Icon;
                    if (angelNameLabel != null)
                        angelNameLabel.text = _currentAngelInfo.Deputys[(int)DeputyType].name;
                }
            }
            else
            {
                // For DEPUTY or DEFAULT an empty seat offers no action: both buttons are hidden,
                // and only when NoDeputy is assigned.
                if (NoDeputy != null)
                {
                    NoDeputy.SetActive(true);
                    if (haveDeputy != null)
                        haveDeputy.SetActive(false);
                    if (jurisdictionBtn != null)
                        jurisdictionBtn.gameObject.SetActive(false);
                    if (PrayButton != null)
                        PrayButton.gameObject.SetActive(false);
                }
            }
        }
    }
}
