/*
 * One row of the function-unlock config, whose guildId SysFunctionWnd reads, with 0 meaning no
 * guide.
 */
using System;

//系统开放
[Serializable]
public class SysOpenRef
{
    public int id;
    public int sysId;
    public int tab;
    public string sysName;
    public int openLvl;
    public int openTask;
    public int step;
    public int position;
    public int guildId;
    public int alertMsg;
}
