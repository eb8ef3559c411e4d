/*
 * Describes one cutscene actor: its type, config ID, sex, equipment and clip list, which a
 * CGSmartActor on the child object loads and plays. RunInit clears the child, fills equipment from
 * the main player when flagged, and starts asynchronous creation for players, mobs and NPCs.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// One clip step; the next step starts once the clip's playback time reaches times or the animation
/// stops.
/// </summary>
[System.Serializable]
public class AnimationData{
    public AnimationData()
    {
        mClipName = "new name";
        mClipMode = WrapMode.Once;
        times = 0;
    }
    public string mClipName;
    public float times;
    public WrapMode mClipMode;
}
public class CutSceneActorCtrl : CutSceneBaseCtrl
{
    public AnimationData CustomAnimName1;
    public AnimationData CustomAnimName2;
    public bool IngoreGround;
    [HideInInspector]
    public ObjectType mType;
    [HideInInspector]
    public int mConfigID;
    [HideInInspector]
    public CharSex mSex = CharSex.Male;
    public int[] mEquipArray;
    public bool isMainPlayer;
    [HideInInspector]
    public List<AnimationData> AnimDatas = new List<AnimationData>();

	public override void EditorInit ()
	{
		base.EditorInit ();
		actorGameObject.name = "actor";
	}
	
    public override void RunInit()
    {
        if (isMainPlayer && GameCenter.instance != null && GameCenter.mainPlayerMng != null)
        {
            var _mainPlayerEquipment = GameCenter.mainPlayerMng.MainPlayerInfo.CurShowDictionary;
            // Sized to the dictionary count but filled only for non-null entries, so with 5
            // entries and 1 null the last slot stays 0.
            mEquipArray = new int[_mainPlayerEquipment.Count];
            int id = 0;
            foreach (var _value in _mainPlayerEquipment)
            {
                if (_value.Value != null)
                {
                    mEquipArray[id] = _value.Value.EID;
                    id++;
                }
            }
        }
        // Runs after the equipment copy and destroys the child's previous children before the
        // actor is rebuilt.
        base.RunInit();
		switch (mType)
		{
			case ObjectType.Player:
			case ObjectType.MOB:
			case ObjectType.NPC:
				CGSmartActor smartActor = actorGameObject.GetComponent<CGSmartActor>();
				if (smartActor == null)
				{
					smartActor = actorGameObject.AddComponent<CGSmartActor>();
				}
				smartActor.StartAsyncCreate(this);
				break;
			case ObjectType.SceneItem:
				break;
			case ObjectType.FlyPoint:
				break;
			case ObjectType.Model:
				break;
			default:
				break;
		}
    }
    public override void ResetThis()
    {
        // base.ResetThis calls the virtual RunInit, so the actor is rebuilt before playback
        // restarts.
        base.ResetThis();
        CGSmartActor smartActor = actorGameObject.GetComponent<CGSmartActor>();
        if (smartActor != null)
        {
            smartActor.StartPlay();
        }
    }

    public void PlayTest()
    {
        CGSmartActor smartActor = actorGameObject.GetComponent<CGSmartActor>();
        if (smartActor != null)
        {
            smartActor.StartPlay();
        }
    }
    public void CustomPlayAnim(AnimationData _clipName)
    {
        CGSmartActor smartActor = actorGameObject.GetComponent<CGSmartActor>();
        if (smartActor != null)
        {
            smartActor.StartPlay(_clipName);
        }
    }
}
