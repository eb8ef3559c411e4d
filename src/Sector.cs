using UnityEngine;
public class Sector
{
}
