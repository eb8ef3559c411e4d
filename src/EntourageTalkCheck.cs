/*
 * Times a random wait before a talk step may show a bubble, then picks a random bubble from the
 * step's group.
 */
using UnityEngine;

public class EntourageTalkCheck
{
	protected EntourageTalkStepRef refData;
    public float curWaitTime;
    public float startTime;

    public EntourageTalkCheck(EntourageTalkStepRef _refData)
    {
        refData = _refData;
        // CALL steps wait zero, so CanTalk is true at once.
        if (_refData.talkType == EntourageTalkType.CALL)
        {
            curWaitTime = 0;
        }
        else
        {
            curWaitTime = Random.Range(5, refData.intervalTime);
        }
        startTime = Time.time;
    }

    public bool CanTalk
    {
        get
        {
            return Time.time - startTime >= curWaitTime;
        }
    }

    public BubbleRef CurTalkRefData
    {
        get
        {
            // An empty group yields null, which callers must handle.
            if(refData.bubbleIdGroup.Count<1)
                return null;
            int index = Random.Range(0, refData.bubbleIdGroup.Count);
            return ConfigMng.Instance.GetBubbleRef(refData.bubbleIdGroup[index]);
        }
    }

    public void Reset()
    {
        startTime = Time.time;
        // Reset ignores talkType, so CALL steps also wait after their first talk.
        curWaitTime = Random.Range(5, refData.intervalTime);
    }

}
