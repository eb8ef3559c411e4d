/*
 * Serializable row for a dress suit: a profession, dress, mount and pet ids with descriptions, and
 * property bonuses.
 */
using UnityEngine;
using System.Collections.Generic;

[System.Serializable]
public class DressSuitRef
{
    public int id;
    public string dressName;
    public int prof;
    public int dressId;
    public int mountid;
    public int petId;
    public int gs;//战力值
    public string desDress;
    public string desMount;
    public string desPet;
    public List<TitlesProp> prop = new List<TitlesProp>();
}
