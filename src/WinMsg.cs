/*
 * A static message bus for window events. Listeners are chained per WinMsgType, and SendMsg runs
 * the whole chain with the given parameters; it does nothing when no listener was added for that
 * type.
 */
using System;
using System.Collections.Generic;

public enum WinMsgType
{
    CardListCountChanged,
    GetEvolveStone,
    UpdateUniformItem,
    PopupItemNotEnough,
    GetReward,
    UpdateRuneCount,
    OpenWindow,
    PopupItemOutLimit,
}

public static class WinMsg
{
    static Dictionary<WinMsgType, Action<object[]>> listeners = new Dictionary<WinMsgType, Action<object[]>>();

    public static void AddListener(WinMsgType _type, Action<object[]> _listener)
    {
        Action<object[]> current = null;
        listeners.TryGetValue(_type, out current);
        // Adding the same listener twice makes it run twice per message.
        listeners[_type] = current + _listener;
    }

    public static void SendMsg(WinMsgType _type)
    {
        // Listeners get an empty array here rather than null.
        SendMsg(_type, new object[0]);
    }

    public static void SendMsg(WinMsgType _type, object[] _params)
    {
        Action<object[]> listener = null;
        if (listeners.TryGetValue(_type, out listener) && listener != null)
            listener(_params);
    }
}
