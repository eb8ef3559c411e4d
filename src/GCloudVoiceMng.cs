/*
 * Wraps the GCloud voice engine for recorded voice messages. InitSKD fetches the engine, registers
 * app info and the completion handlers, switches to message mode and requests a message key.
 * Update must run every frame so the engine can poll. StartRecord writes to a per-call file whose
 * path StopRecordAndUpload then uploads. The upload, download and playback handlers pass results
 * to the public Action fields only on their success codes, and VoiceData pairs a file path with a
 * file id.
 */
using gcloud_voice;
using System;
using UnityEngine;

public class GCloudVoiceMng
{
    private const string VoiceAppId = "YOUR_GVOICE_APP_ID";
    private const string VoiceAppKey = "YOUR_GVOICE_APP_KEY";
    /// <summary>
    /// StartRecording returning exactly this code makes StartRecord call TestMic; any other result
    /// is ignored.
    /// </summary>
    private const int RecordStartFailedError = 20481;

    /// <summary>
    /// Raised with the local path and the server file id, and only when the upload completes with
    /// GV_ON_UPLOAD_RECORD_DONE.
    /// </summary>
    public Action<string, string> OnUploadFileEvent;
    public Action<string> OnPlayRecordEvent;
    public Action<string, string> OnDownLoadCompleteEvent;

    /// <summary>
    /// Stays null until InitSKD runs. Most public methods call it without a null check, so InitSKD
    /// has to come first.
    /// </summary>
    private IGCloudVoice m_voiceengine;
    /// <summary>
    /// Set by StartRecord and read by UploadMessageFile. Each new recording replaces it, so an
    /// upload always sends the latest file.
    /// </summary>
    private string RecordPath;

    public GCloudVoiceMng()
    {
    }


    /// <summary>
    /// Returns the instance held by GameCenter when there is one; otherwise it returns a fresh
    /// instance that is not stored there.
    /// </summary>
    public static GCloudVoiceMng CreateNew()
    {
        if (GameCenter.gcloudVoiceMng == null)
        {
            GCloudVoiceMng temp = new GCloudVoiceMng();
            return temp;
        }

        return GameCenter.gcloudVoiceMng;
    }

    

    /// <summary>
    /// GetEngine must run before SetAppInfo, which skips setup on a null engine. Mode and key calls
    /// follow and need the engine set. SetAppInfo also reads the main player's ServerInstanceID, so
    /// player info must already be loaded.
    /// </summary>
    public void InitSKD()
    {
        GetEngine();
        SetAppInfo();
        SetVoiceMode(GCloudVoiceMode.Messages);
        ApplyMessageKey(15000);
    }

    protected void GetEngine()
    {
        m_voiceengine = GCloudVoice.GetEngine();
    }

    protected void SetAppInfo()
    {
        if (m_voiceengine != null)
        {
            m_voiceengine.SetAppInfo(VoiceAppId,
            VoiceAppKey,
            GameCenter.mainPlayerMng.MainPlayerInfo.ServerInstanceID.ToString());

            m_voiceengine.Init();
            m_voiceengine.EnableLog(true);

            // Removing each handler before adding it keeps exactly one subscription if SetAppInfo
            // runs twice; removing a handler that was never added does nothing.
            m_voiceengine.OnJoinRoomComplete -= OnJoinRoomComplete;
            m_voiceengine.OnQuitRoomComplete -= OnQuitRoomComplete;
            m_voiceengine.OnMemberVoice -= OnMemberVoiceUpate;
            m_voiceengine.OnApplyMessageKeyComplete -= OnApplyMessageKeyCompleteEvent;
            m_voiceengine.OnUploadReccordFileComplete -= OnUpLoadFileComplete;
            m_voiceengine.OnDownloadRecordFileComplete -= OnDownlaodFileComlete;
            m_voiceengine.OnPlayRecordFilComplete -= OnPlayFileComplete;
            m_voiceengine.OnSpeechToText -= OnSpeechToTextComplete;

            m_voiceengine.OnJoinRoomComplete += OnJoinRoomComplete;
            m_voiceengine.OnQuitRoomComplete += OnQuitRoomComplete;
            m_voiceengine.OnMemberVoice += OnMemberVoiceUpate;
            m_voiceengine.OnApplyMessageKeyComplete += OnApplyMessageKeyCompleteEvent;
            m_voiceengine.OnUploadReccordFileComplete += OnUpLoadFileComplete;
            m_voiceengine.OnDownloadRecordFileComplete += OnDownlaodFileComlete;
            m_voiceengine.OnPlayRecordFilComplete += OnPlayFileComplete;
            m_voiceengine.OnSpeechToText += OnSpeechToTextComplete;
        }
        else
        {
            NGUIDebug.Log("SetAppInfo m_voiceengine = null");
        }
    }

    public void SetVoiceMode(GCloudVoiceMode _mode)
    {
        m_voiceengine.SetMode(_mode);
    }
    
    /// <summary>
    /// Call once per frame; before InitSKD it does nothing.
    /// </summary>
    public void Update()
    {
        if (m_voiceengine != null)
        {
            m_voiceengine.Poll();
        }
    }
    /// <summary>
    /// Pauses the engine when the app goes to the background and resumes it on return; both are
    /// skipped before initialisation.
    /// </summary>
    public void OnApplicationPause(bool pauseStatus)
    {
        if (pauseStatus)
        {
            if (m_voiceengine == null)
                return;
            m_voiceengine.Pause();
        }
        else
        {
            if (m_voiceengine == null)
                return;
            m_voiceengine.Resume();
        }
    }
    

    public void JoinRoom(string _roomName, int _msTimeout = 15000)
    {
        m_voiceengine.JoinTeamRoom(_roomName, _msTimeout);
    }
    public void JoinNationalRoom(string _roomName, GCloudVoiceRole _role, int _msTimeout = 15000)
    {
        m_voiceengine.JoinNationalRoom(_roomName, _role, _msTimeout);
    }
    public void QuitRoom(string _roomName, int _msTimeout = 15000)
    {
        m_voiceengine.QuitRoom(_roomName, _msTimeout);
    }
    public void OpenMic()
    {
        m_voiceengine.OpenMic();
    }
    public void CloseMic()
    {
        m_voiceengine.CloseMic();
    }
    public void OpenSpeaker()
    {
        m_voiceengine.OpenSpeaker();
    }
    public void CloseSpeaker()
    {
        m_voiceengine.CloseSpeaker();
    }
    protected void OnJoinRoomComplete(IGCloudVoice.GCloudVoiceCompleteCode code, string roomName, int memberID)
    {
    }

    protected void OnQuitRoomComplete(IGCloudVoice.GCloudVoiceCompleteCode code, string roomName, int memberID)
    {
    }
    protected void OnMemberVoiceUpate(int[] members, int count)
    {
    }
    public void ApplyMessageKey(int msTimeout = 15000)
    {
        m_voiceengine.ApplyMessageKey(msTimeout);
    }
    protected void OnApplyMessageKeyCompleteEvent(IGCloudVoice.GCloudVoiceCompleteCode code)
    {
    }

    public void SetMaxmessageLength(int msTimeout)
    {
        m_voiceengine.SetMaxMessageLength(msTimeout);
    }

    public void StartRecord()
    {
        if (m_voiceengine == null)
            return;

        // ToFileTime counts 100-nanosecond ticks, so two recordings get distinct names unless
        // started within the same tick.
        RecordPath = string.Format("{0}/Record{1}.dat", Application.persistentDataPath, DateTime.Now.ToFileTime());
        int result = m_voiceengine.StartRecording(RecordPath);
        if (result == RecordStartFailedError)
        {
            m_voiceengine.TestMic();
        }
    }

    public void StopRecordAndUpload()
    {
        if (m_voiceengine == null)
            return;

        m_voiceengine.StopRecording();

        // The upload uses the path from the last StartRecord with a 60000 ms timeout; the result
        // comes back through OnUpLoadFileComplete.
        UploadMessageFile();
    }
    public void UploadMessageFile()
    {
        m_voiceengine.UploadRecordedFile(RecordPath, 60000);
    }
    protected void OnUpLoadFileComplete(IGCloudVoice.GCloudVoiceCompleteCode code, string filepath, string fileid)
    {
        // Failure codes are dropped silently, so subscribers hear nothing when an upload fails.
        if (code == IGCloudVoice.GCloudVoiceCompleteCode.GV_ON_UPLOAD_RECORD_DONE)
        {
            if (OnUploadFileEvent != null)
            {
                OnUploadFileEvent(filepath, fileid);
            }
        }
    }
    public void DownloadMessageFile(string fileID, string downloadFilePath, int msTimeout = 60000)
    {
        m_voiceengine.DownloadRecordedFile(fileID, downloadFilePath, msTimeout);
    }
    protected void OnDownlaodFileComlete(IGCloudVoice.GCloudVoiceCompleteCode code, string filepath, string fileid)
    {
        if (code == IGCloudVoice.GCloudVoiceCompleteCode.GV_ON_DOWNLOAD_RECORD_DONE)
        {
            if (OnDownLoadCompleteEvent != null)
            {
                OnDownLoadCompleteEvent(filepath, fileid);
            }
            
        }
    }
    public void PlayRecord(string downloadFilePath)
    {
        m_voiceengine.PlayRecordedFile(downloadFilePath);
    }
    protected void OnPlayFileComplete(IGCloudVoice.GCloudVoiceCompleteCode code, string filepath)
    {
        if (code == IGCloudVoice.GCloudVoiceCompleteCode.GV_ON_PLAYFILE_DONE)
        {
            if (OnPlayRecordEvent != null)
            {
                OnPlayRecordEvent(filepath);
            }

        }
    }

    public void StopPlay()
    {
        m_voiceengine.StopPlayFile();
    }

    public float GetRecFileParam(string m_recordpath)
    {
        int[] params1 = new int[1] { 0 };
        float[] params2 = new float[1] { 0f };

        // GetFileParam fills the one-element arrays in place. Only the float slot is used, and the
        // int slot is ignored.
        m_voiceengine.GetFileParam(m_recordpath, params1, params2);

        // Values under 1 become 1. For example, 0.4 returns 1 and 3.2 returns 3.2, so callers
        // never get less than 1.
        return params2[0] < 1f ? 1 : params2[0];
    }

    public int GetSpeakerVal()
    {
        // Returns 0 when the engine is not yet created instead of throwing.
        if (m_voiceengine != null)
            return m_voiceengine.GetSpeakerLevel();
        else
            return 0;
    }

    public void SpeechToText(string fileID, int language = 0, int msTimeout = 6000)
    {
        m_voiceengine.SpeechToText(fileID, language, msTimeout);
    }
    /// <summary>
    /// Results are received but not forwarded, unlike upload, download and playback.
    /// </summary>
    protected void OnSpeechToTextComplete(IGCloudVoice.GCloudVoiceCompleteCode code, string fileID, string result)
    {
    }
    public static bool IsWifiNetWork()
    {
        bool isWifi = false;
        // Only LAN reachability counts as Wi-Fi. Carrier data or no connection returns false.
        isWifi = Application.internetReachability == NetworkReachability.ReachableViaLocalAreaNetwork;
        return isWifi;
    }

}
/// <summary>
/// Holds a recording's local path together with its server file id, the same pair the upload and
/// download events carry.
/// </summary>
public class VoiceData
{
    public string filepath;
    public string fileid;
    public VoiceData(string path,string id)
    {
        filepath = path;
        fileid = id;
    }
}
