/*
 * Shows a sequence of advertisement images in a window after login, one page at a time. The newbie
 * guide manager's OnLoginAdvertEvent hands a JSON text to LoadTexture, which maps each entry to a
 * page index and full URL. The LoadImg coroutine then downloads the images one by one into
 * textDic. Update shows page 0 once no downloads are pending. Each click on the close button moves
 * to the next page until the last one, when the window hides. OnClose stops downloads, unloads the
 * cached textures and resets the paging state for the next opening.
 */
using System;
using System.Collections.Generic;
using LitJson;
using UnityEngine;
using System.Collections;

public class LoginAdvertisementWnd : GUIBase
{
    protected PlayGameStage PlayGameStage
    {
        get { return GameCenter.curGameStage as PlayGameStage; }
    }

    /// <summary>
    /// Request for the image LoadImg is currently waiting on; it is replaced for each URL.
    /// </summary>
    private WWW www;

    public UITexture pic;
    public UIButton closeBtn;
    /// <summary>
    /// Set once page 0 has been shown, so Update does that only once per opening; OnClose clears
    /// it.
    /// </summary>
    protected bool hasSetTexture = false;

    /// <summary>
    /// Downloads not yet finished: LoadTexture adds one per JSON entry and LoadImg subtracts one
    /// per completed request.
    /// </summary>
    protected int pendings;

    protected int curPage = 0;
    protected int totalPage = 0;
    /// <summary>
    /// Maps a zero-based page index to its image URL; textDic below maps that URL to the downloaded
    /// texture.
    /// </summary>
    protected Dictionary<int, string> urlList = new Dictionary<int, string>();
    private Dictionary<string, Texture> textDic = new Dictionary<string, Texture>();

    public GameObject[] blackBtnList = new GameObject[3];
    public GameObject[] lightBtnList = new GameObject[3];

    void Awake()
    {
        UIEventListener.Get(closeBtn.gameObject).onClick = CloseThis;
    }

    #region monoBehaviour

    void Start () 
    {

    }

    protected override void OnOpen()
    {
        base.OnOpen();
        GameCenter.cameraMng.LockUICamera(true);
    }

    protected override void OnClose()
    {
        base.OnClose();
        // Stopping coroutines before clearing the cache keeps an unfinished LoadImg from adding
        // textures after CleanTextureCatch has run.
        StopAllCoroutines();
        pendings = 0;
        CleanTextureCatch();


        GameCenter.cameraMng.LockUICamera(false);  
        
        hasSetTexture = false;
        curPage = 0;
        urlList.Clear();
    }


    protected override void HandEvent(bool _bind)
    {
        base.HandEvent(_bind);
        
        if (_bind)
        {
            GameCenter.newbieGuideMng.OnLoginAdvertEvent += LoadTexture;
        }
        else
        {
            GameCenter.newbieGuideMng.OnLoginAdvertEvent -= LoadTexture;
        }
    }

    void Update () 
    {
        // Runs on the first frame where every download is done and at least one texture arrived;
        // with 2 textures, 2 dark page markers show and the first light marker marks page 0.
        if (!hasSetTexture && pendings == 0 && textDic.Count > 0)
        {
            Refresh(0);
            for(int i = 0; i < textDic.Count && i < blackBtnList.Length; i++)
                blackBtnList[i].SetActive(true);
            lightBtnList[0].SetActive(true);
            hasSetTexture = true;
        }
    }

    #endregion

    void CloseThis(GameObject go)
    {
        // With 3 textures, the first two clicks show pages 1 and 2 and light their markers, and
        // the third click closes the window.
        if (curPage < textDic.Count - 1)
        {
            ++curPage;
            Refresh(curPage);
            for (int i = 0; i < 3; ++i)
            {
                lightBtnList[i].SetActive(false);
            }
            if (curPage < lightBtnList.Length)
                lightBtnList[curPage].SetActive(true);
        }
        else
        {
            // Hiding is delayed by 0.1 seconds through Invoke, so it runs later as CloseAfterTime.
            Invoke("CloseAfterTime", 0.1f);
        }

    }

     void CloseAfterTime()
    {
        // Clearing this flag keeps the advertisement window from being opened again.
        GameCenter.newbieGuideMng.CanOpenLoginAdvertWnd = false;
        GameCenter.uIMng.HideGUI(GUIType.LOGINADVERT);       
    }

    void Refresh(int _page)
    {
        curPage = _page;
        // The range checks run before urlList[curPage] is read, so a page past the cached textures
        // leaves the picture unchanged.
        if (textDic.Count > 0 && curPage <= textDic.Count - 1 && textDic.ContainsKey(urlList[curPage]))
        {

            Texture texture = textDic[urlList[curPage]];
            if (texture != null)
            {
                if (pic != null)
                {
                    pic.mainTexture = texture;
                }
                texture = null;
            }
        }      
    }

    void LoadTexture(string _wwwtext)
    {
        urlList.Clear();
        JsonData responseJD = JsonMapper.ToObject(_wwwtext);
        // Only a response with state 1 and a data array starts downloads; otherwise urlList stays
        // empty.
        if ((int)responseJD["state"] == 1 && responseJD["data"] != null)
        {
            for (int i = 0; i < responseJD["data"].Count; ++i)
            {
                ++pendings;
                string url = string.Empty;
                int index = 0;
                // Sort is one-based and becomes the page index minus one, so entries must carry
                // distinct Sort values 1..n: Add throws on a repeated key, and LoadImg reads keys
                // 0..Count-1.
                index = (int)responseJD["data"][i]["Sort"];
                // The host prefix depends on isInsideTest; the entry's Uri is appended to it.
                if (GameCenter.instance.isInsideTest)
                {
                    url = "https://test-ads.game.example" + (string)responseJD["data"][i]["Uri"];
                }
                else
                    url = "https://ads.game.example" + (string)responseJD["data"][i]["Uri"];
                urlList.Add(index - 1, url);             
            }
            StartCoroutine(LoadImg());
        }
    }

    private IEnumerator LoadImg()
    {
        // Downloads run one after another in page order, each yield waiting for its request to
        // finish.
        for (int i = 0; i < urlList.Count; ++i)
        {
            www = new WWW(urlList[i]);
            yield return www;
            if (www.isDone)
            {
                textDic[urlList[i]] = www.texture;
            }
            // Counted down whether or not a texture was stored, so Update still sees zero once the
            // loop ends.
            --pendings;
        }
        GameCenter.cameraMng.LockUICamera(false);
    }

    private void CleanTextureCatch()
    {
        // Each cached URL is passed to AssetMng for unloading before the dictionary is emptied.
        foreach (var key in textDic.Keys)
        {
            AssetMng.instance.UnloadUrl(key);
        }
        textDic.Clear();
    }

}
