using UnityEngine;
public class Spawner
{
}
