// Stand-in for the voice SDK (IGCloudVoice, GCloudVoiceEngine): every call succeeds, and each request is answered on a
// later Poll with GV_ON_NO_SERVICE, since there is no voice service. The enums in src/gcloud_voice are the project's.
using System;
using System.Collections.Generic;

namespace gcloud_voice
{
    public abstract class IGCloudVoice
    {
        public enum GCloudVoiceCompleteCode { GV_ON_NO_SERVICE = 1, GV_ON_UPLOAD_RECORD_DONE, GV_ON_DOWNLOAD_RECORD_DONE, GV_ON_PLAYFILE_DONE }

        public delegate void JoinRoomCompleteHandler(GCloudVoiceCompleteCode code, string roomName, int memberID);
        public delegate void QuitRoomCompleteHandler(GCloudVoiceCompleteCode code, string roomName, int memberID);
        public delegate void MemberVoiceHandler(int[] members, int count);
        public delegate void ApplyMessageKeyCompleteHandler(GCloudVoiceCompleteCode code);
        public delegate void UploadReccordFileCompleteHandler(GCloudVoiceCompleteCode code, string filepath, string fileid);
        public delegate void DownloadRecordFileCompleteHandler(GCloudVoiceCompleteCode code, string filepath, string fileid);
        public delegate void PlayRecordFilCompleteHandler(GCloudVoiceCompleteCode code, string filepath);
        public delegate void SpeechToTextHandler(GCloudVoiceCompleteCode code, string fileID, string result);

        public event JoinRoomCompleteHandler OnJoinRoomComplete;
        public event QuitRoomCompleteHandler OnQuitRoomComplete;
        public event MemberVoiceHandler OnMemberVoice;
        public event ApplyMessageKeyCompleteHandler OnApplyMessageKeyComplete;
        public event UploadReccordFileCompleteHandler OnUploadReccordFileComplete;
        public event DownloadRecordFileCompleteHandler OnDownloadRecordFileComplete;
        public event PlayRecordFilCompleteHandler OnPlayRecordFilComplete;
        public event SpeechToTextHandler OnSpeechToText;

        const GCloudVoiceCompleteCode None = GCloudVoiceCompleteCode.GV_ON_NO_SERVICE;
        readonly List<Action> answers = new List<Action>();
        public GCloudVoiceMode mode;
        public bool logEnabled;

        int Later(Action a) { answers.Add(a); return 0; }

        public int SetAppInfo(string appID, string appKey, string openID) { return 0; }
        public int Init() { return 0; }
        public void EnableLog(bool enable) { logEnabled = enable; }
        public int SetMode(GCloudVoiceMode m) { mode = m; return 0; }

        // Delivers the answers of the requests made since the last Poll.
        public int Poll()
        {
            Action[] now = answers.ToArray();
            answers.Clear();
            foreach (Action a in now) a();
            return 0;
        }

        public int Pause() { return 0; }
        public int Resume() { return 0; }
        public int JoinTeamRoom(string room, int msTimeout) { return Later(() => OnJoinRoomComplete?.Invoke(None, room, 0)); }
        public int JoinNationalRoom(string room, GCloudVoiceRole role, int msTimeout) { return Later(() => OnJoinRoomComplete?.Invoke(None, room, 0)); }
        public int QuitRoom(string room, int msTimeout) { return Later(() => OnQuitRoomComplete?.Invoke(None, room, 0)); }
        public int OpenMic() { return 0; }
        public int CloseMic() { return 0; }
        public int OpenSpeaker() { return 0; }
        public int CloseSpeaker() { return 0; }
        public int ApplyMessageKey(int msTimeout) { return Later(() => OnApplyMessageKeyComplete?.Invoke(None)); }
        public int SetMaxMessageLength(int msTime) { return 0; }
        public int StartRecording(string filePath) { return 0; }
        public int StopRecording() { return 0; }
        public int TestMic() { return 0; }
        public int UploadRecordedFile(string filePath, int msTimeout) { return Later(() => OnUploadReccordFileComplete?.Invoke(None, filePath, "")); }
        public int DownloadRecordedFile(string fileID, string downloadFilePath, int msTimeout) { return Later(() => OnDownloadRecordFileComplete?.Invoke(None, downloadFilePath, fileID)); }
        public int PlayRecordedFile(string filePath) { return Later(() => OnPlayRecordFilComplete?.Invoke(None, filePath)); }
        public int StopPlayFile() { return 0; }

        // Nothing was recorded, so the size and length are left as given.
        public int GetFileParam(string filepath, int[] bytes, float[] seconds) { return 0; }
        public int GetSpeakerLevel() { return 0; }
        public int SpeechToText(string fileID, int language, int msTimeout) { return Later(() => OnSpeechToText?.Invoke(None, fileID, "")); }
    }

    public class GCloudVoiceEngine : IGCloudVoice { }
}
