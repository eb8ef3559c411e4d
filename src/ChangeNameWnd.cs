/*
 * Rename window. NewNameFieldInputChange trims the typed name to a rendered-width limit and then
 * to a length limit. The confirm button rejects empty names, bracket pairs, spaces and flagged
 * words before sending the rename request.
 */
using UnityEngine;

public class ChangeNameWnd : GUIBase
{
    public GameObject sureBtn;
    public GameObject closeBtn;

    public UIInput inputLabel;

    void Awake()
    {
        this.mutualExclusion = true;
        this.layer = GUIZLayer.TOPWINDOW;
        if (null != closeBtn)
        {
            UIEventListener.Get(closeBtn).onClick = CloseWnd;

        }

        if (null != sureBtn)
        {
            UIEventListener.Get(sureBtn).onClick = SendChangeNameMessage;
        }

    }

    protected override void HandEvent(bool _bind)
    {
        base.HandEvent(_bind);
    }


    private void CloseWnd(GameObject go)
    {
        GameCenter.uIMng.HideGUI(GUIType.CHANGENAME);
    }

    /// <summary>
    /// Trims the input to what fits within 140 units of rendered label width, then passes the
    /// result through BadWordChecker.CheckWordLenth with 18.
    /// </summary>
    public void NewNameFieldInputChange()
    {
        string input = inputLabel.value;
        string checkedResult = string.Empty;
        float width = 0;
        int tempIndex = 0;
        // Each prefix is written into the input so the label renders it and can be measured. If
        // adding the eighth character (i = 7) pushes the width past 140, tempIndex becomes 7 and
        // the name keeps its first seven characters.
        for (int i = 0; i < input.Length; i++)
        {
            checkedResult += input[i];
            inputLabel.value = checkedResult;
            width = NGUIMath.CalculateRelativeWidgetBounds(inputLabel.label.gameObject.transform).size.x;
            if (width > 140)
            {
                tempIndex = i;
                break;
            }
            else
            {
                inputLabel.value = string.Empty;
            }
        }
        tempIndex = Mathf.Min(tempIndex, input.Length);
        // tempIndex stays 0 when no prefix exceeds the width, and also when the first character
        // alone does, so in both cases nothing is removed here.
        if (tempIndex > 0)
            input = input.Remove(tempIndex);
        inputLabel.value = input;
        inputLabel.value = BadWordChecker.CheckWordLenth(inputLabel.value, 18);
    }


    void SendChangeNameMessage(GameObject go)
    {

        if (null != inputLabel)
        {
            string validatedString = inputLabel.value;

            if (validatedString != string.Empty)
            {
                // A name is rejected only when it holds both brackets; a lone "[" or "]" passes
                // this check.
                if (validatedString.Contains("[") && validatedString.Contains("]"))
                {
                    GameCenter.messageMng.AddClientMsg(268);
                    return;
                }
                if (validatedString.Contains(" "))
                {
                    GameCenter.messageMng.AddClientMsg(1106);
                    return;
                }
                if (BadWordChecker.checkBadWord(validatedString) != null)
                {
                    GameCenter.messageMng.AddClientMsg(268);
                    return;
                }


                if (validatedString != string.Empty)
                {
                    GameCenter.changeNameMng.C2S_NameRequire(validatedString);
                }
                else
                {
                    GameCenter.messageMng.AddClientMsg(11);
                }

            }
            else
            {

                GameCenter.messageMng.AddClientMsg(11);

            }

        }


    }
}
