/*
 * Two-way sort order; Descending is 0, so it is the default.
 */
using UnityEngine;
public enum Seqencing
{
    Descending,
    Ascending
}
