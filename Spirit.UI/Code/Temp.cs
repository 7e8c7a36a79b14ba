/*
 * Plain data holders. Temp describes one item with code, name, an integer Size and several length
 * and count values kept as strings. Tempinfo holds an id, a name and a context, and TempList wraps
 * a list of Tempinfo with errorCode and msg.
 */
using System.Collections.Generic;

namespace Spirit.UI.Code
{
    public class Temp
    {
        public string id { get; set; }

        public string Code { get; set; }

        public string Name { get; set; }

        /// <summary>
        /// Size is the only non-string member here, so it defaults to 0 rather than null.
        /// </summary>
        public int Size { get; set; }

        public string Count { get; set; }

        public string Context { get; set; }

        public string MaxNumLength { get; set; }

        public string MaxObjectLength { get; set; }

        public string ObjectiveItemLength { get; set; }

        public string pageType { get; set; }

        public string ScoreCount { get; set; }
    }


    public class Tempinfo
    {
        public string id { get; set; }

        public string name { get; set; }

        public string context { get; set; }
    }

    public struct TempList
    {
        public List<Tempinfo> content;

        /// <summary>
        /// 错误编号
        /// </summary>
        public string errorCode { get; set; }

        /// <summary>
        /// 信息
        /// </summary>
        public string msg { get; set; }
    }
}
