using UnityEngine;
public class OtherPlayerInfo : PlayerBaseInfo
{
}
