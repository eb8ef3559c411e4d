/*
 * A persistent object that records SDK decompression state in public static fields. On Awake it
 * tries to load a tag file from StreamingAssets and sets UseSDKDecompress by whether that load
 * succeeds. Two public methods store a completion flag and an info string when they are called.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using System.IO;

public class SDKCenter : MonoBehaviour
{
    public static bool SDKDecompressOK = false;
    public static bool UseSDKDecompress = false;    //今天这里发现，安卓体验服会走到微信PC包解压的流程。查了下文件SDKDecompressionTag是对的，真奇怪。临时先用这个方法避免安卓体验服走解压流程
    static public string DecompressInfo = string.Empty;
    void Awake()
    {
        DontDestroyOnLoad(this.gameObject);
        string path = Application.streamingAssetsPath + Path.AltDirectorySeparatorChar + "SDKDecompressionTag.txt";
        StartCoroutine(ReadFile(path));
    }

    IEnumerator ReadFile(string path)
    {
        // Only whether the load reports an error is used; the file's content is never read.
        using (WWW www = WWW.LoadFromCacheOrDownload(path,1))
        {
            yield return www;
            if (www.error != null)
            {
                UseSDKDecompress = false;
            }
            else
            {
                UseSDKDecompress = true;
            }
        }
        yield return null;
    }


    public void OnDecompressionFromSDK()
    {
        SDKDecompressOK = true;
    }

    public void OnUpdateDecompressionInfo(string _param)
    {
        DecompressInfo = _param;
    }

}
