/*
 * Awake loads reference tables, sends received packets to the protocol dispatcher and starts the
 * item and card managers; OnDestroy clears both.
 */
using UnityEngine;
using CrystalNetClient;

public class GameMain : MonoBehaviour
{
    void Awake()
    {
        RefLoader.LoadAll();
        Session.session.onReceive = ProtolHandler.Instance.Dispatch;
        ItemMgr.Instance.Init();
        CardListMgr.Instance.Init();
    }

    void OnDestroy()
    {
        ItemMgr.Instance.Clear();
        CardListMgr.Instance.Clear();
    }
}
