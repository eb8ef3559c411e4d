/*
 * Character-creation screen: Awake wires the buttons, two properties hold the chosen role id and
 * camp id, and their setters push each change on. Choosing a role updates the CharacterCreateStage
 * preview and rolls a random name from the name config. Choosing a camp refreshes its description
 * and recommendation markers. A typed name is validated before loginMng is asked to create the
 * character. While HandEvent keeps the handlers bound, the creation result leads to an enter-game
 * request, and queue updates switch to the queue sub-window, whose close returns to character
 * select.
 */
using System;
using System.Collections.Generic;
using System.Text;
using UnityEngine;


public class CreateCharWnd : GUIBase
{
    public QueueSubWnd queueSubWnd;

    public GameObject createManBtn;
    public GameObject createWomanBtn;
    public GameObject createOtherBtn;
    public GameObject createMesmerBtn;
    public GameObject campRed;
    public GameObject campBlue;
    public GameObject enterBtn;
    public UIInput newNameField;
    public GameObject cancelBtn;
    public UILabel campDes;
    public ProgressItemUI attackPro;
    public ProgressItemUI defensePro;
    public ProgressItemUI controlPro;

    public GameObject reNameBtn;

    /// <summary>
    /// Scale tweens for the role buttons; OnClickRefrshScale toggles the clicked one and toggles
    /// back any other that is still at full scale.
    /// </summary>
    public TweenScale[] tweenScale;

    public UILabel recomandOne;
    public UILabel recomandTwo;

    public GameObject recAward;

    protected bool isStartConnect = false;
    protected float startConnectTime = 0f;

    public GameObject camp2Effect;
    public GameObject camp3Effect;

    /// <summary>
    /// Starts at -1 so the first assignment in Awake (to 1) counts as a change and runs the setter.
    /// </summary>
    protected int curPlayID = -1;
    protected int CurPlayID
    {
        get { return curPlayID; }
        set
        {
            // The setter does its work only on a real change, so reselecting the same role keeps
            // the current name.
            if (curPlayID != value)
            {
                curPlayID = value;
                // Builds the create-player info table lazily on first use.
                if (GameCenter.loginMng.createPlayerInfoDic.Count == 0)
                {
                    GameCenter.loginMng.InitCreatePlayerInfo();
                }
                if (GameCenter.loginMng.createPlayerInfoDic.ContainsKey(curPlayID))
                {
                    PlayerBaseInfo info = GameCenter.loginMng.createPlayerInfoDic[curPlayID] as PlayerBaseInfo;
                    if (info != null)
                    {
                        // The preview is updated only while the current stage is the
                        // character-creation stage; otherwise the id is just stored.
                        CharacterCreateStage charCreateStage = GameCenter.curGameStage as CharacterCreateStage;
                        if (charCreateStage != null)
                        {
                            charCreateStage.CurSelectRole = info;
                        }
                    }
                }
                // Every role change rolls a fresh random name into the name field.
                OnClickReNameBtn(reNameBtn);
            }
        }
    }

    /// <summary>
    /// Starts at -1 so that setting the default camp in Awake triggers RefreshDes.
    /// </summary>
    protected int curCampID = -1;
    protected int CurCampID
    {
        get { return curCampID; }
        set
        {
            if (curCampID != value)
            {
                curCampID = value;
                RefreshDes();
            }
        }
    }

    void Awake()
    {
        this.mutualExclusion = false;
        this.Layer = GUIZLayer.BASE;

        if (createManBtn != null)
        {
            UIEventListener.Get(createManBtn.gameObject).onClick = OnClickCreateManBtn;
        }

        if (createWomanBtn != null)
        {
            UIEventListener.Get(createWomanBtn.gameObject).onClick = OnClickCreateWomanBtn;
        }

        if (createOtherBtn != null)
        {
            UIEventListener.Get(createOtherBtn.gameObject).onClick = OnClickCreateOtherBtn;
        }

        if (createMesmerBtn != null)
        {
            UIEventListener.Get(createMesmerBtn.gameObject).onClick = OnClickCreateMesmerBtn;
        }

        if (enterBtn != null)
        {
            UIEventListener.Get(enterBtn.gameObject).onClick = OnClickEnterBtn;
        }
        if (cancelBtn != null)
        {
            UIEventListener.Get(cancelBtn.gameObject).onClick = OnClickCancelBtn;
        }

        if (reNameBtn != null)
        {
            UIEventListener.Get(reNameBtn.gameObject).onClick = OnClickReNameBtn;
        }

        if (campRed != null)
        {
            UIEventListener.Get(campRed.gameObject).onClick = OnClickCampRed;
        }

        if (campBlue != null)
        {
            UIEventListener.Get(campBlue.gameObject).onClick = OnClickCampBlue;
        }

        if (queueSubWnd != null)
        {
            queueSubWnd.OnClickClose = GotoSelectChar;
        }
		// Selects the first role button, and role 1 is the initial choice.
		UIToggle createManBtnLink = createManBtn.GetComponent<UIToggle>();
		
        if (createManBtnLink != null)
        {
            createManBtnLink.value = true;
            CurPlayID = 1;
        }
        // The default camp from loginMng picks which toggle and effect start on: 2 is the blue
        // toggle and 3 the red; any other value leaves both toggles untouched.
        CurCampID = GameCenter.loginMng.DefaultCamp;
        switch (CurCampID)
        {
            case 2:
                campBlue.GetComponent<UIToggle>().value = true;
                camp2Effect.SetActive(true);
                camp3Effect.SetActive(false);
                break;
            case 3:
                campRed.GetComponent<UIToggle>().value = true;
                camp3Effect.SetActive(true);
                camp2Effect.SetActive(false);
                break;
            default:
                break;
        }

        // Submitting the name runs the width and length trim in NewNameFieldInputChange.
        EventDelegate.Set(newNameField.onSubmit, NewNameFieldInputChange);
    }

    protected override void OnOpen()
    {
        base.OnOpen();
    }

    protected override void HandEvent(bool _bind)
    {
        base.HandEvent(_bind);

        if (_bind)
        {
            // Handlers are removed on unbind, so the window reacts to login events only while
            // bound.
            GameCenter.loginMng.OnQueueChange += RefreshQueue;
            GameCenter.loginMng.OnReCreateCharResult += AskQueue;
        }
        else
        {
            GameCenter.loginMng.OnQueueChange -= RefreshQueue;
            GameCenter.loginMng.OnReCreateCharResult -= AskQueue;
        }
    }

    protected void AskQueue(UInt64 creatCharID)
    {
        // The new character's id must be set as the selected player before the enter-game request
        // is sent.
        GameCenter.loginMng.CurSelectPlayerID = creatCharID;
        GameCenter.loginMng.C2S_EnterGame();
    }

    protected void GotoSelectChar()
    {
        GameCenter.instance.GoSelectChar();
    }

    protected void RefreshQueue(int queueIndex)
    {
        // Any queue update switches the window to the queue sub-window and shows the reported
        // position.
        curSubGUIType = SwitchToSubWnd(SubGUIType.QUEUE);
        if (queueSubWnd != null)
        {
            queueSubWnd.RefreshQueuePos(queueIndex);
        }
    }

    protected void RefreshDes()
    {
        // The description comes from the camp config; a missing entry leaves the previous text in
        // place.
        CampRef cr = ConfigMng.Instance.GetCampRef(curCampID);
        if (cr != null)
        {
            if (campDes != null)
                campDes.text = cr.campDes;
        }

        // Recommendation markers show only while the chosen camp is the default one: a default of
        // 2 shows the first label and any other default shows the second, and the award object
        // follows the same condition.
        if (CurCampID == GameCenter.loginMng.DefaultCamp)
        {
            if (CurCampID == 2)
            {
                recomandOne.gameObject.SetActive(true);
                recomandTwo.gameObject.SetActive(false);
            }
            else
            {
                recomandOne.gameObject.SetActive(false);
                recomandTwo.gameObject.SetActive(true);
            }
            recAward.SetActive(true);
        }
        else
        {
            recAward.SetActive(false);
        }
    }
    protected void OnClickCreateManBtn(GameObject _btn)
    {
        CurPlayID = 1;
    }

    protected void OnClickCreateWomanBtn(GameObject _btn)
    {
        CurPlayID = 3;
    }

    protected void OnClickCreateOtherBtn(GameObject _btn)
    {
        CurPlayID = 6;
    }

    protected void OnClickCreateMesmerBtn(GameObject _btn)
    {
        CurPlayID = 9;
    }

    protected void OnClickCampRed(GameObject _obj)
    {
        // Red maps to camp 3 and blue to camp 2; the setter refreshes the text, and the effects
        // are swapped here.
        CurCampID = 3;
        camp3Effect.SetActive(true);
        camp2Effect.SetActive(false);
    }
    protected void OnClickCampBlue(GameObject _obj)
    {
        CurCampID = 2;
        camp2Effect.SetActive(true);
        camp3Effect.SetActive(false);
    }

    /// <summary>
    /// Trims the name to what fits in 140 units of label width. Each longer prefix is written into
    /// the field and measured, and the field is emptied again while it still fits. For "abcd",
    /// where "abc" is the first prefix to exceed the width, i is 2, so Remove(2) leaves "ab". If no
    /// prefix exceeds the width, delIndex stays 0 and nothing is cut. The result then passes
    /// through BadWordChecker.CheckWordLenth with a limit of 18.
    /// </summary>
    public void NewNameFieldInputChange()
    {
        string str = newNameField.value;
        string addStr = string.Empty;
        float labelWidth = 0;
        int delIndex = 0;
        for (int i = 0; i < str.Length; i++)
        {
            addStr += str[i];
            newNameField.value = addStr;

            labelWidth = NGUIMath.CalculateRelativeWidgetBounds(newNameField.label.gameObject.transform).size.x;
            if (labelWidth > 140f)
            {
                delIndex = i;
                break;
            }
            else
            {
                newNameField.value = string.Empty;
            }
        }

        delIndex = Mathf.Min(delIndex, str.Length);
        if (delIndex > 0)
        {
            str = str.Remove(delIndex);
        }
        newNameField.value = str;
        newNameField.value = BadWordChecker.CheckWordLenth(newNameField.value, 18);
    }

    protected void OnClickEnterBtn(GameObject _btn)
    {
        string nameStr = newNameField.value;

        // The checks run in order, and each one stops at the first failure with a client message
        // id: brackets together, a space, a bad word, or any of the listed punctuation.
        if (nameStr.Contains("[") && nameStr.Contains("]"))
        {
            GameCenter.messageMng.AddClientMsg(268);
            return;
        }
        if (nameStr.Contains(" "))
        {
            GameCenter.messageMng.AddClientMsg(1106);
            return;
        }
        if (BadWordChecker.checkBadWord(nameStr) != null)
        {
            GameCenter.messageMng.AddClientMsg(268);
            return;
        }
        if (nameStr.Contains("!") || nameStr.Contains("@") || nameStr.Contains("#") || nameStr.Contains("$") || nameStr.Contains("^")
            || nameStr.Contains("&") || nameStr.Contains("*") || nameStr.Contains("(") || nameStr.Contains(")") || nameStr.Contains("-")
            || nameStr.Contains("+") || nameStr.Contains("/") || nameStr.Contains("\\") || nameStr.Contains(";"))
        {
            GameCenter.messageMng.AddClientMsg(268);
            return;
        }

        // An empty name is rejected only after the character checks; otherwise the request carries
        // the role id, the name and the camp id.
        if (nameStr != string.Empty)
        {
            GameCenter.loginMng.C2S_ReqCreateChar(CurPlayID, nameStr, curCampID);
        }
        else
        {
            GameCenter.messageMng.AddClientMsg(11);
        }
    }

    protected void OnClickCancelBtn(GameObject _btn)
    {
        // Cancel returns to the password step.
        GameCenter.instance.GoPassWord();
    }

    protected void OnClickReNameBtn(GameObject _btn)
    {
        string nameStr = string.Empty;
		// Random.Range with int bounds excludes the upper bound, so rows 1 to NameNumb - 2 of the
		// name config are drawn; with NameNumb 10, the rows are 1 to 8.
		int NameNumb = ConfigMng.Instance.NameNumb - 1;
      
        while (true)
        {
            // The prefix and the last name come from independently drawn rows.
            StringBuilder prefixStr = new StringBuilder(ConfigMng.Instance.GetNameRef(UnityEngine.Random.Range(1, NameNumb)).prefix);

            string lastName = string.Empty;
            // Role 9 takes the female last-name column and every other role the male one; draws
            // repeat until a non-empty last name is found.
            if (CurPlayID == 9)
            {
                lastName = ConfigMng.Instance.GetNameRef(UnityEngine.Random.Range(1, NameNumb)).female;
            }
            else
            {
                lastName = ConfigMng.Instance.GetNameRef(UnityEngine.Random.Range(1, NameNumb)).male;
            }
            if (lastName != string.Empty)
            {
                nameStr = prefixStr.Append(lastName).ToString();
                break;
            }
        }
        newNameField.value = nameStr;
    }

    public void OnClickRefrshScale(UIToggle _toggle, TweenScale _TweenScale)
    {
        // Only the entry matching _TweenScale is toggled unconditionally; each other entry is
        // toggled only if its x scale is exactly 1.
        for (int i = 0; i < tweenScale.Length; i++)
        {
            if (!_TweenScale.gameObject.Equals(tweenScale[i].gameObject))
            {
                if (tweenScale[i].transform.localScale.x == 1f)
                    tweenScale[i].Toggle();
            }
            else
            {
                _TweenScale.Toggle();
            }
        }
    }
}
