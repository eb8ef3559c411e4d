/*
 * Serializable newbie guide step row: the task step that triggers it, the next step ID, the target
 * widget, display text and timing.
 */
using System;

//新手引导
[Serializable]
public class NewGuideRef
{
    public int id;
    public int taskID;
    public int taskStep;
    public int guildstep;
    public int nextId;
    public int widgetID;
    public bool tureClick;
    public SubGUIType subWndType;
    public int islock;
    public int direction;
    public int eType;
    public int expression;
    public string text;
    public float times;
    public float delayTimes;
}
