/*
 * One guild dungeon tile. Set binds the config entry and a click callback. SetState turns a server
 * guild_copy_info into one of five states (0 to 4), shows the matching marker and starts a
 * countdown coroutine that writes the remaining time to coldTime on each tick. When a countdown
 * for state 1 or 2 ends, the tile asks the guild manager for fresh dungeon info; for state 3 or 4
 * it hides the label. Disabling the tile stops its coroutines.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using st.net.NetBase;
using UnityEngine;

public class GuildDranugeItem : MonoBehaviour {
    public UITexture bg;
    public UILabel dungeonName;
    public GameObject state3;
    public GameObject state4;
    public UILabel coldTime;


    /// <summary>
    /// Current state from 0 to 4. The click callback reads it, and ReBackTime also writes it when a
    /// countdown starts.
    /// </summary>
    public int curGuildDraungeState;

    int index;
    GuilddungeonConfigRef curInfo;  // 当次
    int deltaTime;

    /// <summary>
    /// Unix epoch converted to local time; guild_copy_time is added to it as seconds to get a
    /// DateTime.
    /// </summary>
    DateTime startTime = TimeZone.CurrentTimeZone.ToLocalTime(new DateTime(1970, 1, 1));

	/// <summary>
	/// 数据源设置
	/// </summary>
	/// <param name="info"></param>
	public void Set(GuilddungeonConfigRef info,Action<GuilddungeonConfigRef, int> callback)
	{
        bg.mainTexture = exResources.GetResource(ResourceType.TEXTURE,info.pic) as Texture;
	
		dungeonName.text = info.name;
        index = info.id;
        this.curInfo = info;

        // The lambda reads curGuildDraungeState at click time, so it passes the latest state
        // rather than the one in place when Set ran.
        UIEventListener.Get(gameObject).onClick = (GameObject x) =>
        {
            if (callback != null)
            {
                callback(info, curGuildDraungeState);
            }
        };
	}

    public void SetState(guild_copy_info info)
    {
        // A null info resets the tile to state 0 with no markers and no timer label.
        if (info == null)
        {
            if (state3 != null)
            {
                state3.SetActive(false);
            }
            if (state4 != null)
            {
                state4.SetActive(false);
            }
            if (coldTime != null)
            {
                coldTime.gameObject.SetActive(false);
            }
            curGuildDraungeState = 0;
            return;
        }
        if (state3 != null)
        {
            state3.SetActive(false);
        }
        if (state4 != null)
        {
            state4.SetActive(false);
        }
        if (coldTime != null)
        {
            coldTime.gameObject.SetActive(false);
        }

        if (curInfo != null)
        {

            // Seconds elapsed since guild_copy_time, floored at 0 below. Every case after this
            // measures against it.
            deltaTime = (int)(GameCenter.mainPlayerMng.TimeDate - startTime.AddSeconds(info.guild_copy_time)).TotalSeconds;//秒
            if (deltaTime < 0)
            {
                deltaTime = 0;
            }
            //不开放 开启时间 结束时间 结束间隔时间 
            switch(info.guild_copy_state)
            {
                case 0:
                    //未开启
                    curGuildDraungeState = 0;
                    break;
                    //开始
                case 1:
                    // State 1 counts down whatever is left of the first 180 seconds: with
                    // deltaTime 100 the countdown starts at 80. Past 180 nothing is started and
                    // curGuildDraungeState keeps its earlier value.
                    if (deltaTime - 3 * 60 < 0)
                    {
                        StopAllCoroutines();
                        StartCoroutine(ReBackTime(Mathf.Abs(deltaTime - 3 * 60), "开启:", 1));
                        curGuildDraungeState = 1;
                    }


                    break;
                case 2:
                    curGuildDraungeState = 2;

                    //大于180就是超过了开放时间 结束时间剩余 
                    int temp;
                    // This is the time past the first 180 seconds, floored at 0. With curInfo.time
                    // 1800 and deltaTime 480, temp is 300 and the end countdown runs for 1500
                    // seconds.
                    if (deltaTime - 3 * 60 < 0)
                    {
                        temp = 0;
                    }
                    else
                    {
                        temp = deltaTime - 3 * 60;
                    }
                    //结束了-----
                    if (curInfo.time - temp > 0)
                    {
                        StopAllCoroutines();
                        StartCoroutine(ReBackTime(curInfo.time - temp, "结束:", 2));
                    }
                    else
                    {
                        coldTime.gameObject.SetActive(true); coldTime.text = "[b]结束:00:00:00";
                    }
                    break;
                case 3:
                    if (state3 != null)
                    {
                        state3.SetActive(true);
                    }
                    curGuildDraungeState = 3;
                    // cd is multiplied by 24 * 3600, so it is counted in days. The countdown is
                    // what remains of 180 + time + cd days after guild_copy_time.
                    if (deltaTime - 3 * 60 - curInfo.time - curInfo.cd * 24 * 3600 < 0)
                    {
                        StopAllCoroutines();
                        StartCoroutine(ReBackTime(Mathf.Abs(deltaTime - 3 * 60 - curInfo.time - curInfo.cd * 24 * 3600), "冷却中:", 3));
                    }
                    else
                    {
                        coldTime.gameObject.SetActive(false);
                    }
                    break;
                case 4:

                    if (state4 != null)
                    {
                        state4.SetActive(true);
                    }
                    curGuildDraungeState = 4;
                    // Same deadline as in state 3, written the other way round. The condition
                    // holds exactly when the state 3 expression is negative.
                    if (curInfo.cd * 24 * 3600 - (deltaTime - 3 * 60 - curInfo.time) > 0)
                    {
                        StopAllCoroutines();
                        StartCoroutine(ReBackTime(Mathf.Abs(deltaTime - 3 * 60 - curInfo.time - curInfo.cd * 24 * 3600), "冷却中:", 4));
                    }
                    else
                    {
                        coldTime.gameObject.SetActive(false);
                    }
                    break;
            }
        }
    }


    protected string SecondToTimeFormat(int second)
    {
        sb.Length = 0;
        int hour = second / 3600;
        // Hours and minutes below 10 get a leading zero, and 10 or more hours print in full. For
        // 3725 seconds the result is 01:02:05.
        sb.Append(hour < 0 || hour >= 10 ? (hour + ":") : ("0" + hour + ":"));
        second -= hour * 3600;

        int minuit = second / 60;
        sb.Append(minuit < 0 || minuit >= 10 ? (minuit + ":") : ("0" + minuit + ":"));

        second -= minuit * 60;
        sb.Append(second < 10 ? "0" + second : second.ToString());

        return sb.ToString();
    }
    /// <summary>
    /// Shared buffer reused by SecondToTimeFormat and cleared at the start of each call.
    /// </summary>
    StringBuilder sb = new StringBuilder();
    //倒计时
    IEnumerator ReBackTime(int second1, string lab, int state = 0)
    {
        // The state is set before the first wait, so a click during the countdown reports it.
        curGuildDraungeState = state;
        while (second1 > 0)
        {
            // The decrement comes before the display, so a countdown from 80 first shows 79 and
            // ends showing 00:00:00.
            second1--;
            if (coldTime != null)
            {
                coldTime.gameObject.SetActive(true); coldTime.text = "[b]" + lab + " " + SecondToTimeFormat(second1);
            }
            yield return SettingsMng.wait_1_Seconds;
        }
        // Runs only once the countdown reaches zero. States 1 and 2 ask the guild manager for
        // fresh dungeon info; states 3 and 4 hide the label.
        switch (state)
        {
            case 1:
                GameCenter.guildMng.C2S_AskGuildDrungenInfo();
                break;
            case 2:
                GameCenter.guildMng.C2S_AskGuildDrungenInfo();
                break;
            case 3:
            case 4:
                coldTime.gameObject.SetActive(false);
                break;
        }
    }

    /// <summary>
    /// Clones the template under parent, keeping its local layout instead of its world position,
    /// and activates it.
    /// </summary>
    public static GuildDranugeItem CreateNew(Transform parent, GuildDranugeItem temp)
    {
        GuildDranugeItem hero = Instantiate<GuildDranugeItem>(temp);
        hero.transform.SetParent(parent, false);
        hero.gameObject.SetActive(true);
        return hero;
    }

    void OnDisable()
    {
        // Stops any running countdown so a hidden tile does not keep writing its label.
        StopAllCoroutines();

    }
}
