/*
 * Turns raw message frames into protocol objects and hands them to registered handlers. PutCmd
 * splits each frame into a 2-byte operation code, a 4-byte sequence and a body. It builds a Pt
 * from the prototype registered for that code and queues it while holding a lock on the queue.
 * Update drains that queue and passes each Pt to ProcComand, which calls every handler added
 * through Regist for the Pt's ID. Init must run before Regist, because Init creates the handler
 * table.
 */
using UnityEngine;
using System.Collections;
using st.net.NetBase;
using System;
using System.Collections.Generic;

public class MsgHander
{

    protected static Dictionary<int, List<Action<Pt>>> msgHandDictionary;
    /// <summary>
    /// Prototype table keyed by operation code and filled by ProtoRegister in Init; PutCmd calls
    /// createNew on an entry to get a fresh Pt for each frame.
    /// </summary>
    protected static Dictionary<int, Pt> msgStructDic = new Dictionary<int, Pt>();


    protected static Queue<byte[]> unHandMsgList;
    protected static Queue<Pt> unHandPt;


	#region 关注的协议编号
	public static ushort PT_BACK_PLY_LOGIN = 0x2062;
	public static ushort GET_CHARACTER_LIST = 0X300B;
	
	#endregion


    public static bool screen_Debug_Log_S2C = false;
    public static bool editor_Debug_Log_S2C = false;

    /// <summary>初始化</summary>
    public void Init()
    {
        msgHandDictionary = new Dictionary<int, List<Action<Pt>>>();

        unHandMsgList = new Queue<byte[]>();
        unHandPt = new Queue<Pt>(); ;

        screen_Debug_Log_S2C = GameCenter.instance.screen_Debug_Log_S2C;
        editor_Debug_Log_S2C = GameCenter.instance.editor_Debug_Log_S2C;
        ProtoRegister.RegistAllProto(msgStructDic);
    }

    /// <summary> 注册命令头所对应函数</summary>
    public static void Regist(int _head, Action<Pt> _action)
    {
        // This only logs a warning: the handler is still added, but PutCmd drops frames whose code
        // has no prototype.
        if (!msgStructDic.ContainsKey(_head))
        {
            Debug.Log("编号为: " + Convert.ToString(_head, 16) + "的协议未在MsgHander中声明，无法注册事件！");
        }
        if (!msgHandDictionary.ContainsKey(_head))
        {
            msgHandDictionary[_head] = new List<Action<Pt>>();
        }

        msgHandDictionary[_head].Add(_action);
    }

    /// <summary> 取消注册命令头所对应函数</summary>
    public static void UnRegist(int _head, Action<Pt> _action)
    {
        if (msgHandDictionary.ContainsKey(_head) && msgHandDictionary[_head].Contains(_action))
            msgHandDictionary[_head].Remove(_action);

    }

    /// <summary> 处理命令头所对应函数</summary>
    public static void ProcComand(Pt _pt)
    {
        uint _seq = _pt.seq;
        // A sequence of 0, or of 1000000 or more, skips the message-locking update; for example,
        // seq 42 is reported and seq 1000000 is not.
        if (_seq != 0 && _seq < 1000000)
        {
            GameCenter.msgLoackingMng.UpdateSerializeList((int)_seq, false, false);
        }
        int _head = _pt.GetID();
        if (msgHandDictionary.ContainsKey(_head) && msgHandDictionary[_head] != null)
        {
            List<Action<Pt>> _l = new List<Action<Pt>>(msgHandDictionary[_head]);
            // Dispatch runs over a copy, so handlers registered or removed during dispatch count from the next message.
            for (int count = _l.Count, i = 0; i < count; i++)
            {
                _l[i].Invoke(_pt);
            }
        }
        else
        {
            Debug.LogError("命令头为" + _head + " ,十进制：" + Convert.ToString(_head, 16) + "的消息没有接收者！");
        }
    }


    public static void PutCmd(byte[] _bytes)
    {
        lock (unHandPt)
        {
            byte[] optBytes = new byte[2];
            byte[] seqBytes = new byte[4];  //msg seq
            // The body is whatever follows the 6 header bytes, so a 20-byte frame gives a 14-byte
            // body.
            byte[] realBytes = new byte[_bytes.Length - optBytes.Length - seqBytes.Length];

            // Offsets 0, 2 and 6 take the operation code, the sequence and the body in turn.
            ByteAr_b.PickBytes(_bytes, optBytes.Length, optBytes, 0);
            ByteAr_b.PickBytes(_bytes, seqBytes.Length, seqBytes, optBytes.Length);
            ByteAr_b.PickBytes(_bytes, realBytes.Length, realBytes, optBytes.Length + seqBytes.Length);
            ushort operatecode = ByteAr_b.b2us(optBytes);
            // Frames with an unregistered operation code are dropped without any log.
            if (msgStructDic.ContainsKey(operatecode))
            {
                Pt pt = msgStructDic[(int)operatecode].createNew();
                pt.seq = ByteAr_b.b2ui(seqBytes);
                pt.fromBinary(realBytes);
                unHandPt.Enqueue(pt);
            }
        }
    }

    static public void Update()
    {
        if (unHandPt == null)
            return;
        // The loop also drains frames that PutCmd queues while it runs, since it rechecks Count
        // each pass.
        while (unHandPt.Count > 0)
        {
            Pt _pt = null;
            if (unHandPt.Count > 0)
            {
                lock (unHandPt)
                {
                    _pt = unHandPt.Dequeue();
                }
            }
            if (_pt != null)
            {
                ProcComand(_pt);
            }
        }
    }
}
