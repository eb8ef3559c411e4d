public enum AlertModel
{
    /// <summary>
    /// NO is 0 and the default; DIALOG is 1, PUSHWORD 2.
    /// </summary>
    NO,
    DIALOG,//对话
    PUSHWORD,//飘字
}
