public enum FlagType
{
    /// <summary>
    /// Name is 0; LearderTag ends the list at 12.
    /// </summary>
    Name,
    GuildName,
    VIPLevel,
    PKLevel,
    PKTitle,
    TaskTag,//任务图标
    Bubble,//冒泡框
    BloodSlider,//蚊香血条
    Title,
    CollectProgress,//采集物图标
    CountDown,//倒计时
    TipEffect,//用于播放提示类型的特效
    LearderTag,
};
