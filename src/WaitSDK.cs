/*
 * On Awake it sends a startup request to the SDK manager. When OnSDKInited is called, it keeps the
 * SDKCenter object across scene loads and loads the Launch scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class WaitSDK : MonoBehaviour
{
    public SDKCenter sdkcenter;
    void Awake()
    {
        LanreroSdkManager.Instance.U3dToSdk(24, "11");
    }

    void OnSDKInited()
    {
        if (sdkcenter != null)
        {
            DontDestroyOnLoad(sdkcenter.gameObject);
        }
        Debug.Log("WaitSDK OnSDKInited..!!");
        SceneManager.LoadScene("Launch");
    }
}
