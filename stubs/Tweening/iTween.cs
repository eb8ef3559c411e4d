// Stand-in for the iTween script: ShakePosition shakes an object's local position by up to "amount" (fading out)
// for "time" seconds in the engine's frame loop, puts it back, then sends "oncomplete" to "oncompletetarget".
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
    Vector3 origin, amount;
    float time, elapsed;
    string onComplete;
    GameObject completeTarget;

    public static void ShakePosition(GameObject target, Hashtable args)
    {
        iTween t = target.AddComponent<iTween>();
        t.origin = target.transform.localPosition;
        object a = args["amount"];
        t.amount = a is Vector3 v ? v : Vector3.one * Convert.ToSingle(a ?? 0f);
        t.time = Convert.ToSingle(args["time"] ?? 1f);
        t.onComplete = args["oncomplete"] as string;
        t.completeTarget = args["oncompletetarget"] as GameObject ?? target;
    }

    void Update()
    {
        elapsed += Time.deltaTime;
        if (elapsed < time)
        {
            float k = 1 - elapsed / time;
            transform.localPosition = origin + new Vector3(UnityEngine.Random.Range(-amount.x, amount.x), UnityEngine.Random.Range(-amount.y, amount.y), UnityEngine.Random.Range(-amount.z, amount.z)) * k;
            return;
        }
        transform.localPosition = origin;
        Destroy(this);
        enabled = false;
        if (!string.IsNullOrEmpty(onComplete) && completeTarget != null) completeTarget.SendMessage(onComplete, SendMessageOptions.DontRequireReceiver);
    }
}
