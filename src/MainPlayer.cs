using UnityEngine;
public class MainPlayer : PlayerBase
{
    public enum EventType { }
}
