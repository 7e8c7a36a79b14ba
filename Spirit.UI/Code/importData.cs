/*
 * Shapes a server reply: errorCode and msg strings plus a list of importDataInfo entries, each
 * with a uid, a code and a path. General keeps one in a static field.
 */
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Spirit.UI.Code
{
    public struct importData
    {
        public string errorCode { get; set; }
        public string msg { get; set; }
        public List<importDataInfo> content;
    }

    public class importDataInfo
    {
        public string uid { get; set; }
        public string code { get; set; }
        /// <summary>
        /// 文件目录
        /// </summary>
        public string path { get; set; }
    }
}
