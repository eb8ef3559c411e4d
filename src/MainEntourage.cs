using UnityEngine;
public class MainEntourage : SmartActor
{
}
