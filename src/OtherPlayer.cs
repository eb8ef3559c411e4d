using UnityEngine;
public class OtherPlayer : PlayerBase
{
}
