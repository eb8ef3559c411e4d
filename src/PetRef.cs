/*
 * Serializable config row for one pet: name, description and item, model ids, bone and action
 * names, buff texts, preview monster and transform, and movement, follow, collect and idle
 * parameters.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

//宠物
[Serializable]
public class PetRef
{
    public int id;
    public string petName;
    public string petDes;
    public int petItemId;
    public List<int> petModelList = new List<int>();
    public string petBone;
    public string funAction;
    public string buffOneDes;
    public string buffTwoDes;
    public int previewsMonsterId;
    public Vector3 previewPostion;
    public Vector3 previewRotation;
    public float previewScale;
    public float baseMoveSpd;
    public float paceSpeed;
    public float followRange;
    public float collectRange;
    public float idleTimes;
}
