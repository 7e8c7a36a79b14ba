/*
 * Shapes a server reply: errorCode and msg strings plus a list of checkPathInfo entries, each
 * carrying one code string.
 */
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Spirit.UI.Code
{
    public struct checkPath
    {
        public string errorCode { get; set; }
        public string msg { get; set; }
        public List<checkPathInfo> content;
    }

    public class checkPathInfo
    {
        public string code { get; set; }
    }
}
