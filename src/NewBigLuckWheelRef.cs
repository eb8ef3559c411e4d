/*
 * Serializable lucky wheel cell row: item ID and a float item count.
 */
using System;

//幸运转盘格子
[Serializable]
public class NewBigLuckWheelRef
{
    public int id;
    public int item;
    public float itemNum;
}
