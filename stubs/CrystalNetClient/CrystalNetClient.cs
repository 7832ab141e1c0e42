// Stand-in for the CrystalNetClient network library and the game server connection. Send prints
// each request as the server would log it and keeps it for reading; the server's replies are handed
// in through Receive, which passes them to whatever the game connected to onReceive.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace CrystalNetClient
{
    public class NetworkPacket
    {
        public int group;
        public int id;
        public object[] values;

        public NetworkPacket(int _group, int _id, params object[] _values)
        {
            group = _group;
            id = _id;
            values = _values;
        }

        public T GetPacketData<T>()
        {
            return (T)values[0];
        }

        public override string ToString()
        {
            return string.Format("group {0} id {1}: {2}", group, id, string.Join(", ", values.Select(Format)));
        }

        static string Format(object _value)
        {
            IEnumerable list = _value as IEnumerable;
            if (list == null || _value is string)
                return Convert.ToString(_value);
            return "[" + string.Join(", ", list.Cast<object>().Select(Format)) + "]";
        }
    }

    public class Session
    {
        public static Session session = new Session();

        public List<NetworkPacket> sent = new List<NetworkPacket>();
        public Action<NetworkPacket> onReceive;

        public void Send(NetworkPacket _packet)
        {
            sent.Add(_packet);
            Console.WriteLine("server received " + _packet);
        }

        public void Receive(NetworkPacket _packet)
        {
            onReceive(_packet);
        }
    }
}
