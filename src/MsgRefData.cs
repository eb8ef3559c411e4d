/*
 * Serializable config row holding one server message text.
 */
using System;

//服务器消息内容
[Serializable]
public class MsgRefData
{
    public string messStr;
}
