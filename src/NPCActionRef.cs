/*
 * Serializable config row holding only an NPC action ID.
 */
using System;

//NPC动作
[Serializable]
public class NPCActionRef
{
    public int actionId;
}
