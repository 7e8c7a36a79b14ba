/*
 * Data shapes: Nametest pairs test_id with name, and NameTestList carries a list of them in
 * content beside errorCode and msg strings.
 */
using System.Collections.Generic;

namespace Spirit.UI.Code
{
    public class Nametest
    {
        public string test_id { get; set; }
        public string name { get; set; }
    }

    public struct NameTestList
    {
        public List<Nametest> content;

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
