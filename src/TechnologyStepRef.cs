/*
 * One level row of the guild technology config.
 */
using System;

//公会科技等级
[Serializable]
public class TechnologyStepRef
{
    public int level;
    public int needexp;
    public int propid;
    public int propVal;
}
