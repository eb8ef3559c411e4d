/*
 * A MonoBehaviour whose Start and Update callbacks do no work.
 */
using UnityEngine;

public class ShowPostWeekReward : MonoBehaviour
{
    void Start()
    {
    }

    void Update()
    {
    }
}
