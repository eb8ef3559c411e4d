/*
 * Serializable config row for a trial, read by TrialItemWnd for its labels and its enter request.
 */
using System;

//试炼
[Serializable]
public class TrialsRef
{
    public int trialId;
    public string trialName;
    public string trialDes;
    public int openLevel;
    public int intoNum;
    public int dungeonId;
    public int reelID;
    public int itemId;
    public string produceIcon;
}
