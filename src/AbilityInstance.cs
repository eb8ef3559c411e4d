using UnityEngine;
public class AbilityInstance
{
}
