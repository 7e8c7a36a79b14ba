/*
 * Describes a sheet template page as a name, a size and a collection of graphs. Most properties
 * pick out the graphs of one type string, such as anchors, the number grid, objective and
 * subjective boxes and correction lines. OptionLength and ScoreOptionLength are '|'-separated
 * descriptors, and their item counts are derived here. ScoreGroupCount groups the subjective
 * descriptors by their third '-' field. Properties marked JsonIgnore are left out by Json.NET and
 * are computed from Graphs on every read.
 */
using Newtonsoft.Json;
using Spirit.Core.Control;
using System;
using System.Drawing;
using System.Linq;

namespace Spirit.Core
{
    public class Page
    {
        public string Name { get; set; }

        public GraphCollection Graphs { get; set; }

        public Size Size { get; set; }

        /// <summary>
        /// 定位点
        /// </summary>
        [JsonIgnore]
        public Graph[] LocationPoint { get { return Graphs.GetGraphsByType("LocationPoint"); } }
        /// <summary>
        /// 定位图像
        /// </summary>
        public Graph[] LocationImage { get { return Graphs.GetGraphsByType("LocationImage"); } }

        /// <summary>
        /// Always a two-element array: slot 0 holds the first graph of type "A" and slot 1 the
        /// first of type "B", each null when the page has none, so callers index it by position and
        /// not by length.
        /// </summary>
        public Graph[] AB
        {
            get
            {
                Graph[] graphs = new Graph[2];
                if (Graphs.GetGraphsByType("A").Length > 0)
                {
                    graphs[0] = Graphs.GetGraphsByType("A")[0];
                }
                else
                {
                    graphs[0] = null;
                }
                if (Graphs.GetGraphsByType("B").Length > 0)
                {
                    graphs[1]= Graphs.GetGraphsByType("B")[0];
                }
                else
                {
                    graphs[1] = null;
                }
                return graphs;
            }

        }
        /// <summary>
        /// 考号长度
        /// </summary>
        public int TestLength { get; set; }

        /// <summary>
        /// 考号
        /// </summary>
        [JsonIgnore]
        public Graph[] Test { get { return Graphs.GetGraphsByType("Number"); } }
        /// <summary>
        /// 客观题
        /// </summary>
        public string OptionLength { get; set; }
        /// <summary>
        /// 客观题长度
        /// </summary>
        [JsonIgnore]
        public int ObjectiveLength { get { return (OptionLength ?? "").Split('|').Length - 1; } }

        [JsonIgnore]
        public Graph[] Objective { get { return Graphs.GetGraphsByType("Object"); } }

        /// <summary>
        /// 主观题
        /// </summary>
        public string ScoreOptionLength { get; set; }

        public int ScoreGroupCount
        {
            get
            {
                if (string.IsNullOrEmpty(ScoreOptionLength))
                {
                    return 0;
                }
                string[] condition = ScoreOptionLength.Split('|');
                // Blank items, such as the one after a trailing '|', are dropped before grouping.
                // For "1-2-A|3-1-A|5-2-B|" the third fields give groups A and B, so the count is
                // 2. An item with fewer than two '-' throws IndexOutOfRangeException.
                return condition.Where(x => !string.IsNullOrEmpty(x)).GroupBy(x => x.Split('-')[2]).ToArray().Length;
            }
        }
        /// <summary>
        /// 主观题长度
        /// </summary>
        [JsonIgnore]
        public int ScoreLength
        {
            get
            {
                // Split always returns at least one element, so the result is the number of '|'
                // characters: "1-2-A|5-2-B|" gives 2, and null or "" gives 0.
                if (((ScoreOptionLength ?? "").Split('|').Length) > 0)
                    return ((ScoreOptionLength ?? "").Split('|').Length) - 1;
                else
                    return 0;

            }
        }
        /// <summary>
        /// 主观题
        /// </summary>
        [JsonIgnore]
        public Graph[] Score { get { return Graphs.GetGraphsByType("Score"); } }
        /// <summary>
        /// 参与判断
        /// </summary>
        [JsonIgnore]
        public Graph[] Check { get { return Graphs.GetGraphsByType("Check"); } }
        /// <summary>
        /// 矫正线
        /// </summary>
        [JsonIgnore]
        public Graph[] Correct { get { return Graphs.GetGraphsByType("Line"); } }


    }
}
