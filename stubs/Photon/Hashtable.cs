// Stand-in for Exit Games' ExitGames.Client.Photon (Photon's client library): Hashtable (the property bag of rooms and
// players) and OperationResponse (only a parameter type of IWebRpcCallback).
using System.Collections.Generic;
using System.Linq;

namespace ExitGames.Client.Photon
{
    public class Hashtable : Dictionary<object, object>
    {
        internal static string Describe(Hashtable table)
        {
            return "{" + string.Join(", ", table.Select(kv => "(" + kv.Key + ")=" + kv.Value)) + "}";
        }
    }

    public class OperationResponse
    {
    }
}
