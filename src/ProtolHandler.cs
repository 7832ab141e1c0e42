/*
 * Routes incoming network packets to handlers by group and id. Handlers are added and removed as
 * delegate chains under one combined key, and Dispatch runs the chain stored for a packet's key.
 */
using System;
using System.Collections.Generic;
using CrystalNetClient;

public class ProtolHandler : PluginSingleton<ProtolHandler>
{
    Dictionary<int, Action<NetworkPacket>> handlers = new Dictionary<int, Action<NetworkPacket>>();

    public void RegisterHandler(int _group, int _id, Action<NetworkPacket> _handler, bool _flag)
    {
        Action<NetworkPacket> current = null;
        handlers.TryGetValue(Key(_group, _id), out current);
        // The null chain from a missing key accepts +, so a handler registered twice runs twice
        // per packet.
        handlers[Key(_group, _id)] = current + _handler;
    }

    public void UnregisterHandler(int _group, int _id, Action<NetworkPacket> _handler)
    {
        Action<NetworkPacket> current = null;
        if (handlers.TryGetValue(Key(_group, _id), out current))
            handlers[Key(_group, _id)] = current - _handler;
    }

    public void Dispatch(NetworkPacket _msg)
    {
        Action<NetworkPacket> handler = null;
        if (handlers.TryGetValue(Key(_msg.group, _msg.id), out handler) && handler != null)
            handler(_msg);
    }

    static int Key(int _group, int _id)
    {
        // Group 3 with id 0x10 gives 0x30010.
        return (_group << 16) | _id;
    }
}
