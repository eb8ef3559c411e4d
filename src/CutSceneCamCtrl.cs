/*
 * Camera slot for a cutscene: shakes the camera found under it and, when disabled, asks the center
 * to move the shared camera to another slot.
 */
using UnityEngine;
using System.Collections;

public class CutSceneCamCtrl : MonoBehaviour
{
    [HideInInspector]
    public CutSceneCenter center;
    [HideInInspector]
    public Camera mCamera;
    private Camera realCam;
    public float ShakeTime = 1.3f;
    public Vector3 ShakeAmount = new Vector3(1, 1, 0);


    protected void OnEnable()
    {
    }

    public void ShakeCamera()
    {
        if (realCam == null)
        {
           // Searched once, including inactive children, then cached.
           realCam =  gameObject.GetComponentInChildrenFast<Camera>(true);
        }
        if (realCam != null)
        {
            Hashtable _arg = new Hashtable();
            _arg["amount"] = ShakeAmount;
            _arg["time"] = ShakeTime;
            // iTween calls OnShakeComplete on this object when the shake ends.
            _arg["oncomplete"] = "OnShakeComplete";
            _arg["oncompletetarget"] = gameObject;
            iTween.ShakePosition(realCam.gameObject, _arg);
        }
        else
        {
            Debug.LogError("Can't Find Camera!!!");
        }
    }

    protected void OnShakeComplete()
    {
        // Returns the camera to the slot origin after the shake offsets it.
        realCam.transform.localPosition = Vector3.zero;
    }

   protected  void OnDisable()
   {
       if (center != null)
       {
           center.OnCurCamCtrlStateDisable(this);
           mCamera = null;
       }
   }
}
