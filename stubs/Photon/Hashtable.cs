// Stand-in for Photon PUN classic (ExitGames.Client.Photon.Hashtable): the property table of rooms and players. Not the real library.
using System.Collections.Generic;

namespace ExitGames.Client.Photon
{
    /// <summary>
    /// A dictionary of properties whose indexer gives null for a missing key.
    /// </summary>
    public class Hashtable : Dictionary<object, object>
    {
        public new object this[object key]
        {
            get
            {
                object value;
                return TryGetValue(key, out value) ? value : null;
            }
            set
            {
                base[key] = value;
            }
        }
    }
}
