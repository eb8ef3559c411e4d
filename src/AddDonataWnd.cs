/*
 * Lets the player pick an amount of guild donate value to spend on upgrading a building, and sends
 * it when confirmed. SetInfo stores the target building and shows the player's total DonateValue.
 * Showing the window runs OnEnable, which resets the chosen amount to zero. The buttons step
 * donataCount up or down, jump to the maximum or close the window, and each change goes through
 * Refresh to redraw the count label. Confirming a nonzero amount sends a BUILDINGUP request with
 * the building ID and the amount, then hides the window.
 */
using UnityEngine;

public class AddDonataWnd : MonoBehaviour {

    public UILabel count;
    public GameObject addBtn;
    public GameObject duceBtn;
    public GameObject maxBtn;
    public UILabel mycount;
    public GameObject sureBtn;
    public GameObject close;
    /// <summary>
    /// Amount chosen so far. Add and max never take it above GameCenter.guildMng.DonateValue, and
    /// reduce never takes it below zero.
    /// </summary>
    private int donataCount;
    private int tempCount = 10;
    private GuildBuildingData curBuilderInfo;
    void Awake()
    {
        if (addBtn != null)
        {
            UIEventListener.Get(addBtn).onClick = (x) =>
           {
                // Below 100 the step is 10, and it is taken only if the new total still fits
                // within DonateValue. For example, 40 with 55 available becomes 50, but 50 then
                // stays, since 60 exceeds 55.
                if (donataCount < 100 && donataCount + 10 <= GameCenter.guildMng.DonateValue)
                {
                    tempCount = 10;
                    donataCount += tempCount;
                    Refresh();
                }

                if (donataCount >= 100 && donataCount + 100 <= GameCenter.guildMng.DonateValue)
                {
                    tempCount = 100;
                    donataCount += tempCount;
                    Refresh();
                }
            };
        }
        if (duceBtn != null)
        {
            UIEventListener.Get(duceBtn).onClick = (x) =>
            {
                if (donataCount <= 0)
                    return;

                // Above 100 the step is 100, otherwise it is 10, and a step that would reach zero
                // or below clears the amount: 150 becomes 50, 50 becomes 40 and 10 becomes 0.
                if (donataCount > 100)
                {
                    tempCount = 100;
                    if (donataCount - tempCount > 0)
                        donataCount -= tempCount;
                    else
                        donataCount = 0;
                    Refresh();
                }
                else
                {
                    tempCount = 10;
                    if (donataCount - tempCount > 0)
                        donataCount -= tempCount;
                    else
                        donataCount = 0;
                    Refresh();
                }
            };
        }
        if (maxBtn != null)
        {
            UIEventListener.Get(maxBtn).onClick = (x) =>
            {
                donataCount = GameCenter.guildMng.DonateValue;
                Refresh();
            };
        }
        if (sureBtn != null)
        {
            UIEventListener.Get(sureBtn).onClick = (x) =>
            {
                // A zero amount only closes the window and sends nothing to the server.
                if(donataCount == 0)
                {
                    gameObject.SetActive(false);
                    return;
                }
                // The building ID comes from the last SetInfo call.
                GameCenter.guildMng.C2S_TwoDataAsk(GuildAction.BUILDINGUP, (ulong)curBuilderInfo.buildingID, (ulong)donataCount);
                gameObject.SetActive(false);
            };
        }
        if (close != null)
        {
            UIEventListener.Get(close).onClick = (x) =>
              {
                  gameObject.SetActive(false);
              };
        }
        if (mycount != null)
        {
            mycount.text = "[b]" + GameCenter.guildMng.DonateValue;
        }
        Refresh();
    }
   
    void OnEnable()
    {
        // Each time the window is shown, the selection starts again from zero.
        donataCount = 0;
        Refresh();
    }
    void Refresh()
    {
        if(count != null)
        {
            count.text = "[b]" + donataCount;
        }
    }
    public void SetInfo(GuildBuildingData data)
    {
        // Activating an inactive window runs OnEnable, so the amount is reset before the totals
        // are shown.
        if (!gameObject.activeSelf)
        {
            gameObject.SetActive(true);
        }
        if (mycount != null)
        {
            mycount.text = "[b]" + GameCenter.guildMng.DonateValue;
        }
        // A null building is logged, and the building stored earlier is kept.
        if (data != null)
        {
            curBuilderInfo = data;
        }
        else
        {
            Debug.LogError("设置建筑信息错误");
        }
    }
}
