/*
 * Tracks artifact forging for the player. It sends forge requests, handles the server's forge
 * reply, and checks whether a forge recipe can be made from the current inventory to drive the
 * Forge red point. CanUpdata, CanIs and ShowRed apply the same test to one recipe, to the whole
 * recipe table and to one type's list. The instance hooks message 54295 and backpack updates, so
 * every backpack change re-evaluates the red point.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using st.net.NetBase;

public class ArtifactForgeMng
{
    /// <summary>
    /// Raised after each forge reply in this order: OnInitEvent first, then OnChangeEvent.
    /// </summary>
    public Action OnChangeEvent;
    public Action OnInitEvent;
    /// <summary>
    /// Set true by each forge reply and not cleared anywhere in this class.
    /// </summary>
    public bool isUpdate;

    public static ArtifactForgeMng CreateNew(MainPlayerMng main)
    {
        // Creates and registers the first instance. Later calls unregister and then re-register
        // the existing instance, which keeps one handler per message and event instead of stacking
        // duplicates.
        if (GameCenter.artifactMng == null)
        {
            ArtifactForgeMng mng = new ArtifactForgeMng();
            mng.Register(main);
            return mng;
        }
        else
        {
            GameCenter.artifactMng.UnRegister(main);
            GameCenter.artifactMng.Register(main);
            return GameCenter.artifactMng;
        }
    }
    void Register(MainPlayerMng main)
    {
        MsgHander.Regist(54295, S2C_ForgeReturn);
        GameCenter.inventoryMng.OnBackpackUpdate += IsRedPoint;
    }

    void UnRegister(MainPlayerMng main)
    {
        MsgHander.UnRegist(54295, S2C_ForgeReturn);
        GameCenter.inventoryMng.OnBackpackUpdate -= IsRedPoint;
    }

    private void S2C_ForgeReturn(Pt pt)
    {
        // Only a pt_artifact_forging_d417 packet counts as a forge reply; anything else is logged
        // as an error.
        pt_artifact_forging_d417 get = pt as pt_artifact_forging_d417;
        if (get != null)
        {
            isUpdate = true;

            if (OnInitEvent != null)
            {
                OnInitEvent();
            }
            if (OnChangeEvent != null)
            {
                OnChangeEvent();
            }
        }
        else
        {
            Debug.LogError("找小明");
        }
        
    }

    public void C2S_EquireForge(int _id,int _instanceId)
    {
        // Sends the recipe id and instance id, widened to ulong, in a generic two-int action
        // packet tagged with the forge action.
        NetMsgMng.SendMsg(new pt_action_two_int_d012() { data_One = (ulong)_id,data_Two = (ulong)_instanceId, action = (int)ActionType.fogingArtifact_1340 });
    }

    public bool CanUpdata(ArtiFactForgRef refe)
    {
        if (refe != null)
        {
            // A recipe with equipment above 0 needs at least one of that item in inventory; 0 or
            // less skips the check. For example, a materialOneList[0] that asks for 5 of an item
            // while 4 are held fails the whole recipe. A null recipe is never forgeable.
            bool condition_One = refe.equipment > 0 ? GameCenter.inventoryMng.GetNumberByType(refe.equipment) > 0 : true;
            // Only the first entry of each material list is checked; an empty list always passes.
            if (condition_One && (refe.materialOneList.Count == 0 || GameCenter.inventoryMng.GetNumberByType(refe.materialOneList[0].materialOne) >= refe.materialOneList[0].materialNum) &&
                (refe.materialTwoList.Count == 0 || GameCenter.inventoryMng.GetNumberByType(refe.materialTwoList[0].materialOne) >= refe.materialTwoList[0].materialNum) && 
                (refe.materialThreeList.Count == 0 || GameCenter.inventoryMng.GetNumberByType(refe.materialThreeList[0].materialOne) >= refe.materialThreeList[0].materialNum))
                return true;
            else
                return false;
        }
        return false;
    }

    public void IsRedPoint()
    {
        // Leaves the red point untouched while the Artifact function is not open.
        if(!GameCenter.mainPlayerMng.IsOpenFun(FunctionType.Artifact))
        {
            return;
        }
        if (CanIs() )
        {
            GameCenter.mainPlayerMng.AddRedPoint(FunctionTipTag.Forge);
        }
        else
            GameCenter.mainPlayerMng.DeleteRedPoint(FunctionTipTag.Forge);
    }

    public bool CanIs()
    {
        // Scans the whole artifact table and returns true at the first recipe that passes the same
        // test as CanUpdata; an empty table gives false.
        FDictionary tempTable = ConfigMng.Instance.ArtifactRefTable;
       
        foreach (int temp in tempTable.Keys)
        {
            ArtiFactForgRef tempRef = tempTable[temp] as ArtiFactForgRef;

            bool condition_One = tempRef.equipment > 0 ? GameCenter.inventoryMng.GetNumberByType(tempRef.equipment) > 0 : true;
            if (condition_One && (tempRef.materialOneList.Count == 0 || GameCenter.inventoryMng.GetNumberByType(tempRef.materialOneList[0].materialOne) >= tempRef.materialOneList[0].materialNum) &&
                (tempRef.materialTwoList.Count == 0 || GameCenter.inventoryMng.GetNumberByType(tempRef.materialTwoList[0].materialOne) >= tempRef.materialTwoList[0].materialNum) &&
                (tempRef.materialThreeList.Count == 0 || GameCenter.inventoryMng.GetNumberByType(tempRef.materialThreeList[0].materialOne) >= tempRef.materialThreeList[0].materialNum))
                return true;
        }
        return false;
    }

    public bool ShowRed(int _type)
    {
        // Applies the same test to the recipes GetLocalLevList returns for _type, skipping null
        // entries; true at the first match.
        List<ArtiFactForgRef> temp = ConfigMng.Instance.GetLocalLevList(_type,true);
        for (int i = 0; i < temp.Count; i++)
        {
            ArtiFactForgRef tempRef = temp[i] as ArtiFactForgRef;
            if (tempRef != null)
            {
                bool condition_One = tempRef.equipment > 0 ? GameCenter.inventoryMng.GetNumberByType(tempRef.equipment) > 0 : true;
                if (condition_One && (tempRef.materialOneList.Count == 0 || GameCenter.inventoryMng.GetNumberByType(tempRef.materialOneList[0].materialOne) >= tempRef.materialOneList[0].materialNum) &&
                    (tempRef.materialTwoList.Count == 0 || GameCenter.inventoryMng.GetNumberByType(tempRef.materialTwoList[0].materialOne) >= tempRef.materialTwoList[0].materialNum) &&
                    (tempRef.materialThreeList.Count == 0 || GameCenter.inventoryMng.GetNumberByType(tempRef.materialThreeList[0].materialOne) >= tempRef.materialThreeList[0].materialNum))
                    return true;
            }
        }

        return false;
    }
}
