/*
 * Serializable config row for a trap, holding only its id.
 */
using System;

//陷阱
[Serializable]
public class TrapRef
{
    public int id;
}
