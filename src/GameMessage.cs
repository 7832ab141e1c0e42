/*
 * Message helpers that only write to the Unity log; ShowSystemNoticeEx forwards to
 * ShowSystemNotice, which puts the window type in front.
 */
using UnityEngine;

public enum MessageWindowType
{
    SystemPrompt,
}

public static class GameMessage
{
    public static void ShowMessage(string _key)
    {
        Debug.Log(_key);
    }

    public static void ShowSystemNotice(string _key, MessageWindowType _type)
    {
        Debug.Log(_type + ": " + _key);
    }

    public static void ShowSystemNoticeEx(string _key, MessageWindowType _type)
    {
        ShowSystemNotice(_key, _type);
    }
}
