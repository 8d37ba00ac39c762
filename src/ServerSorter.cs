using System;
using System.Collections.Generic;

namespace MeRcon
{
    /// <summary>
    /// Orders the server list: the default server first, then by name, ignoring case.
    /// </summary>
    public class ServerSorter : IComparer<Server>
    {
        public int Compare(Server x, Server y)
        {
            if (x.isDefault != y.isDefault)
                return x.isDefault ? -1 : 1;
            return String.Compare(x.Name, y.Name, StringComparison.OrdinalIgnoreCase);
        }
    }
}
