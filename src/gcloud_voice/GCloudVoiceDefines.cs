/*
 * Enumerations shared with the native voice SDK: the user's role in a room, the voice mode, and
 * the error codes the SDK returns. Every value is explicit, so an integer from the SDK casts
 * straight to the matching member, while an unlisted integer casts to an unnamed value without any
 * exception.
 */
using UnityEngine;
namespace gcloud_voice
{
    /// <summary>
    /// No member is 0, so an unset GCloudVoiceRole field holds an unnamed value.
    /// </summary>
    public enum GCloudVoiceRole
    {
        ANCHOR = 1, // 对应主播的角色
        AUDIENCE = 2,//对应观众的角色
    };

    public enum GCloudVoiceMode
    {
        RealTime = 0, //即时模式
        Messages = 1, //录取一段语音
        Translation = 2,//Messages语音转文本
        /// <summary>
        /// Value 3 is skipped, so casting 3 yields an unnamed mode.
        /// </summary>
        HIGHQUALITY = 4, //即时码流
    };


    /// <summary>
    /// The high hex digit names the group: 0x1xxx common, 0x2xxx real-time, 0x3xxx
    /// recording-to-text, 0x5xxx internal, 0x6xxx network, 0x7xxx verification; for example 0x100A
    /// is 4106 in decimal.
    /// </summary>
    public enum GCloudVoiceErr
    {
        /********************************************************************/

        /* 公共错误码 */

        /********************************************************************/

        GCLOUD_VOICE_SUCC = 0,    //正确         

        /// <summary>
        /// Every error code is nonzero, so comparing against GCLOUD_VOICE_SUCC alone separates
        /// success from failure.
        /// </summary>
        GCLOUD_VOICE_PARAM_NULL = 0x1001, //参数NULL

        GCLOUD_VOICE_NEED_SETAPPINFO = 0x1002,   //没有调用SETAPPINFO
        GCLOUD_VOICE_INIT_ERR = 0x1003,     //初始化失败

        GCLOUD_VOICE_RECORDING_ERR = 0x1004,    //二级错误SDK内部机制错误
        GCLOUD_VOICE_POLL_BUFF_ERR = 0x1005,    //二级错误SDK内部机制错误

        GCLOUD_VOICE_MODE_STATE_ERR = 0x1006,   //模式与状态不符

        GCLOUD_VOICE_PARAM_INVALID = 0x1007,     // 参数不合法

        GCLOUD_VOICE_OPENFILE_ERR = 0x1008,     // 打开文件系统的文件失败

        GCLOUD_VOICE_NEED_INIT = 0x1009,    //没有调用init

        GCLOUD_VOICE_ENGINE_ERR = 0x100A,     //引擎返回的错误码

        GCLOUD_VOICE_POLL_MSG_PARSE_ERR = 0x100B,    //二级错误SDK内部机制错误
        GCLOUD_VOICE_POLL_MSG_NO = 0x100C,

        /********************************************************************/

        /* 实时错误码 */

        /********************************************************************/

        GCLOUD_VOICE_REALTIME_STATE_ERR = 0x2001,   //实时模块状态不正确

        GCLOUD_VOICE_JOIN_ERR = 0x2002,     //加入房间失败

        GCLOUD_VOICE_QUIT_ROOMNAME_ERR = 0x2003,    //退出房间失败

        GCLOUD_VOICE_OPENMIC_NOTANCHOR_ERR = 0x2004,    // 观众不能打开麦克风


        /********************************************************************/

        /* 录音文件转文字错误码 */

        /********************************************************************/

        GCLOUD_VOICE_AUTHKEY_ERR = 0x3001,
        GCLOUD_VOICE_PATH_ACCESS_ERR = 0x3002,
        GCLOUD_VOICE_PERMISSION_MIC_ERR = 0x3003,
        GCLOUD_VOICE_NEED_AUTHKEY = 0x3004,
        GCLOUD_VOICE_UPLOAD_ERR = 0x3005,
        GCLOUD_VOICE_HTTP_BUSY = 0x3006,
        GCLOUD_VOICE_DOWNLOAD_ERR = 0x3007,
        GCLOUD_VOICE_SPEAKER_ERR = 0x3008,
        GCLOUD_VOICE_TVE_PLAYSOUND_ERR = 0x3009,
        GCLOUD_VOICE_AUTHING = 0x300A,  // 正在获取权限中

        /********************************************************************/

        /* 内部错误码 */

        /********************************************************************/
        GCLOUD_VOICE_INTERNAL_TVE_ERR = 0x5001,
        /// <summary>
        /// These members are declared out of numeric order; only their explicit values matter for
        /// casts and comparisons.
        /// </summary>
        GCLOUD_VOICE_INTERNAL_USED = 0x5003,
        GCLOUD_VOICE_INTERNAL_VISIT_ERR = 0x5002,
        /********************************************************************/

        /* 网络状态码 */

        /********************************************************************/
        GCLOUD_VOICE_BADSERVER = 0x6001,

        /********************************************************************/

        /* 验证状态码 */
        /********************************************************************/
        GCLOUD_VOICE_STTING = 0x7001,
    }

}
