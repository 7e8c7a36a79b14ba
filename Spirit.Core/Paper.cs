/*
 * Paper holds a set of named page templates and the recognition settings used to read scanned
 * grayscale answer sheets against them. Distinguish runs the A templates first. When PageCount is
 * above one and that pass fails, it retries with the B templates. For each page, DistinguishTry
 * calls ImageProcess.Location with the page's locating marks, works out the A/B side, and then
 * reads the number, objective and score bubbles into a Result stored under the page name. Each
 * bubble counts as filled when its darkness beats a threshold derived from Percent, and its graph
 * is recolored to show what was read. Clone copies the whole object through a JSON round trip.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Emgu.CV;
using Emgu.CV.CvEnum;
using Emgu.CV.Structure;
using Spirit.Core.Control;
using Spirit.Core.Recognition;

using Newtonsoft.Json;

namespace Spirit.Core
{
    public class Paper
    {
        /// <summary>
        /// Get-only over a readonly dictionary; Newtonsoft fills this existing instance when
        /// deserializing, which is how Clone restores the pages.
        /// </summary>
        public Dictionary<string, Page> Pages
        {
            get { return pages; }
        }

        [JsonIgnore]
        public Dictionary<string, Page>.ValueCollection Values
        {
            get { return pages.Values; }
        }

        /// <summary>
        /// Fraction of 255 that a bubble's darkness must exceed to count as filled; the default 0.4
        /// gives a threshold of Convert.ToInt32(102.0) = 102.
        /// </summary>
        public double Percent
        {
            get { return percent; }
            set { percent = value; }
        }

        public int Gray
        {
            get { return gray; }
            set { gray = value; }
        }

        public float MinSquare
        {
            get { return minSquare; }
            set { minSquare = value; }
        }

        public float MaxSquare
        {
            get { return maxSquare; }
            set { maxSquare = value; }
        }

        public float Ratio
        {
            get { return ratio; }
            set { ratio = value; }
        }

        public int SingleObjectiveThreshold
        {
            get { return singleObjectiveThreshold; }
            set { singleObjectiveThreshold = value; }
        }

        public int MultipleObjectiveThreshold
        {
            get { return multipleObjectiveThreshold; }
            set { multipleObjectiveThreshold = value; }
        }

        public int Length { get; set; }

        public int PageCount { get; set; }

        /// <summary>
        /// Derived from PageCount, so it is kept out of JSON like the other computed views.
        /// </summary>
        [JsonIgnore]
        public bool IsAb
        {
            get { return PageCount > 1; }
        }

        /// <summary>
        /// Sums over A pages only; it is written to JSON, but with no setter it is recomputed
        /// rather than restored.
        /// </summary>
        public int ScoreGroupCount
        {
            get { return TemplateA.Sum(page => page.ScoreGroupCount); }
        }

        /// <summary>
        /// Sides are told apart only by the first letter of the page name. The list order follows
        /// the dictionary's enumeration, and DistinguishTry pairs that order with the scanned
        /// images by index.
        /// </summary>
        [JsonIgnore]
        public List<Page> TemplateA
        {
            get { return Values.Where(x => x.Name.StartsWith("A")).ToList(); }
        }

        [JsonIgnore]
        public List<Page> TemplateB
        {
            get { return Values.Where(x => x.Name.StartsWith("B")).ToList(); }
        }

        /// <summary>
        /// Returns a code string where a leading "0" means success and negative codes such as -8 or
        /// -9 carry a message after the colon. Entries added to resultList during the A pass stay
        /// there when the B pass runs.
        /// </summary>
        public string Distinguish(ref Image<Gray, byte>[] srcs, string[] objectiveItem, ref Dictionary<string, Result> resultList,
            int singleDiff, int multiDiff)
        {
            var result = DistinguishTry(ref srcs, TemplateA, objectiveItem, ref resultList, singleDiff, multiDiff);
            if (result.StartsWith("0"))
            {
                return "0:完成";
            }
            if (!IsAb)
            {
                return result;
            }
            // Reached on any failed A pass of a two-template paper, including the -9 that
            // DistinguishTry returns when an A page shows no left A/B mark.
            result = DistinguishTry(ref srcs, TemplateB, objectiveItem, ref resultList, singleDiff, multiDiff);
            return result.StartsWith("0") ? "0:完成" : result;
        }

        private string DistinguishTry(ref Image<Gray, byte>[] srcs, List<Page> templateList, string[] objectiveItem,
            ref Dictionary<string, Result> resultList, int singleDiff, int multiDiff)
        {
            var threshold = Convert.ToInt32(255d * percent);
            for (var i = 0; i < templateList.Count; i++)
            {
                // srcs must hold an image for every template page, paired by index. Any image that
                // Location assigns through ref lands in this local, not in srcs.
                var src = srcs[i];
                var page = templateList[i];
                var graphList = new Graph[page.LocationPoint.Length + page.LocationImage.Length];
                page.LocationPoint.CopyTo(graphList, 0);
                page.LocationImage.CopyTo(graphList, page.LocationPoint.Length);
                // Location runs only when the page has something to locate or read, and any
                // non-zero code ends the whole pass.
                if (page.Objective.Length > 0 || page.Score.Length > 0 || graphList.Length > 0)
                {
                    var locationResult = ImageProcess.Location(ref src, graphList, page.Size, Ratio, minSquare, maxSquare);
                    if (!locationResult.StartsWith("0"))
                    {
                        return locationResult;
                    }
                }
                // Ab stays "A" for single-template papers.
                var result = new Result { Ab = "A" };
                if (IsAb)
                {
                    // Left mark filled alone gives A and both filled gives -8. When only the right
                    // mark or neither is filled, an A page returns -9 so that Distinguish retries
                    // with B. A B page gives B when the right mark is filled and -8 otherwise.
                    var leftComputeResult = ImageProcess.Compute(src, page.AB[0].Rectangle, percent, "", "");
                    var rightComputeResult = ImageProcess.Compute(src, page.AB[1].Rectangle, percent, "", "");
                    //两侧只有一侧识别为填涂，不管是A还是B都是正确的，以左侧单项点为A卷
                    if (leftComputeResult > threshold && rightComputeResult <= threshold)
                    {
                        result.Ab = "A";
                    }
                    else if (leftComputeResult > threshold && rightComputeResult > threshold) //两侧都被识别为填涂
                    {
                        return "-8:AB卡识别异常";
                    }
                    else if (PageCount == 1)  //两侧都被识别为未填涂，模板为单模板
                    {
                        result.Ab = rightComputeResult > threshold ? "B" : "A";
                    }
                    else
                    {
                        if (page.Name.StartsWith("A"))
                        {
                            return "-9:切换B卡识别";
                        }
                        if (rightComputeResult <= threshold)
                        {
                            return "-8:AB卡识别异常";
                        }
                        result.Ab = "B";
                    }
                }
                // Number bubbles carry Info as "group-digit"; each group gathers the digits filled
                // in it, in the order the groups are first met in page.Test.
                var filledNumberValues = new Dictionary<string, string>();
                foreach (Graph graph in page.Test)
                {
                    var graphSplitInfoName = graph.Info.ToString().Split('-')[0];
                    var graphSplitInfoValue = graph.Info.ToString().Split('-')[1];
                    if (!filledNumberValues.ContainsKey(graphSplitInfoName))
                    {
                        filledNumberValues.Add(graphSplitInfoName, "");
                    }
                    var computeResult = ImageProcess.Compute(src, graph.Rectangle, percent, "", "");
                    var isFill = computeResult > threshold;
                    if (isFill)
                    {
                        graph.Color = System.Drawing.Color.Blue;
                        filledNumberValues[graphSplitInfoName] += graphSplitInfoValue;
                    }
                    else
                    {
                        graph.Color = System.Drawing.Color.Red;
                    }
                }
                // Each group adds one character to Number: "#" when nothing is filled, ">" for
                // more than one digit, otherwise the digit. For example, groups holding "", "5"
                // and "27" give "#5>".
                foreach (var graphSplitInfoName in filledNumberValues.Keys)
                {
                    if (string.IsNullOrEmpty(filledNumberValues[graphSplitInfoName]))
                    {
                        result.Number += "#";
                    }
                    else if (filledNumberValues[graphSplitInfoName].Length > 1)
                    {
                        result.Number += ">";
                    }
                    else
                    {
                        result.Number += filledNumberValues[graphSplitInfoName];
                    }
                }
                #region //选择题识别

                {
                    // Only questions listed in objectiveItem are read; other objective bubbles
                    // keep their existing colors.
                    var objective = EffectiveItem(objectiveItem);
                    var objectiveDarkness = new Dictionary<string, string>();
                    foreach (Graph graph in page.Objective)
                    {
                        var num = graph.Info.ToString().Split('-')[0];
                        if (objective.Keys.Contains(num))
                        {
                            var name = graph.Info.ToString().Split('-')[1];
                            var darkness = ImageProcess.Compute(src, graph.Rectangle, percent, num, name);
                            var isFill = darkness > threshold;
                            // Colors here are the reverse of the number bubbles: a filled option
                            // shows red and an unfilled one blue.
                            graph.Color = System.Drawing.Color.Blue;
                            if (isFill)
                            {
                                graph.Color = System.Drawing.Color.Red;
                                if (result.Objective.ContainsKey(num))
                                {
                                    // The darkness list and the letter string grow in step, so the
                                    // j-th darkness in EffectiveValue belongs to the j-th letter.
                                    result.Objective[num] += name;
                                    objectiveDarkness[num] += "," + darkness;
                                }
                                else
                                {
                                    result.Objective.Add(num, name);
                                    objectiveDarkness.Add(num, darkness.ToString());
                                }
                            }
                        }
                    }
                    // Only questions with two or more filled letters are narrowed. ElementAt walks
                    // the dictionary afresh for each index, so replacing a value at the end of a
                    // step does not disturb the loop.
                    for (var index = 0; index < result.Objective.Count; index++)
                    {
                        var item = result.Objective.ElementAt(index);
                        var key = item.Key;
                        var value = item.Value;
                        if (value.Length != 1)
                        {
                            var isSingle = objective[key];
                            var distinguish = EffectiveValue(objectiveDarkness[key], value, singleDiff, multiDiff, isSingle);
                            // The trailing "-" keeps question "1" from also matching options of
                            // question "12".
                            foreach (var graph in page.Objective.Where(x => x.Info.ToString().StartsWith(key + "-")))
                            {
                                var name = graph.Info.ToString().Split('-')[1];
                                graph.Color = distinguish.Contains(name) ? System.Drawing.Color.Red : System.Drawing.Color.Blue;
                            }
                            result.Objective[key] = distinguish;
                        }

                    }
                }

                #endregion
                // Each score group keeps its darkest filled bubble, and the strict > keeps the
                // first of equal ones. The maximum resets only when a group name is first seen, so
                // a group's bubbles must be consecutive in page.Score. For example, darkness 130,
                // 150 and 140 for values 0, 1 and 2 with threshold 102 gives "1".
                var scoreMaxValue = 0;
                foreach (Graph graph in page.Score)
                {
                    var graphSplitInfoName = graph.Info.ToString().Split('-')[0];
                    var graphSplitInfoValue = graph.Info.ToString().Split('-')[1];
                    if (!result.Score.ContainsKey(graphSplitInfoName))
                    {
                        result.Score.Add(graphSplitInfoName, "");
                        scoreMaxValue = 0;
                    }
                    var computeResult = ImageProcess.Compute(src, graph.Rectangle, percent, graphSplitInfoName, graphSplitInfoValue);
                    var isFill = computeResult > threshold;
                    if (isFill && computeResult > scoreMaxValue)  //查找第一颜色最深点
                    {
                        graph.Color = System.Drawing.Color.Blue;
                        scoreMaxValue = computeResult;
                        result.Score[graphSplitInfoName] = graphSplitInfoValue;
                    }
                    else
                    {
                        graph.Color = System.Drawing.Color.Red;
                    }
                }
                result.ScoreSet = templateList[i].ScoreOptionLength;
                // Dictionary.Add throws when resultList already has an entry for this page name.
                resultList.Add(page.Name, result);
            }
            // Reached only after every page in the list has been read.
            return "0:完成";
        }

        private float minSquare = 0.5f;

        private float maxSquare = 1.5f;

        private float ratio = 0.6f;

        /// <summary>
        /// These defaults back the threshold properties; Distinguish narrows answers with its own
        /// singleDiff and multiDiff arguments instead.
        /// </summary>
        private int singleObjectiveThreshold = 20;

        private int multipleObjectiveThreshold = 60;

        private int gray = 180;

        private double percent = 0.4;


        /// <summary>
        /// Readonly, so JSON deserialization fills this same instance rather than replacing it.
        /// </summary>
        private readonly Dictionary<string, Page> pages = new Dictionary<string, Page>();

        /// <summary>
        /// Each entry is comma-separated as SettingsSave writes it: start number, end number,
        /// type, child subject, full score, part score. For example, "1,3,单选,,2,0" maps keys "1",
        /// "2" and "3" to true. Overlapping ranges throw on a duplicate key.
        /// </summary>
        private static Dictionary<string, bool> EffectiveItem(string[] src)
        {
            Dictionary<string, bool> items = new Dictionary<string, bool>();
            if (src.Length > 0)
            {
                foreach (string item in src)
                {
                    string[] itemAttr = item.Split(',');
                    int numberStart = Convert.ToInt32(itemAttr[0]);
                    int numberEnd = Convert.ToInt32(itemAttr[1]);
                    // Any type other than "单选" marks the question as multiple choice, which later
                    // uses the multiDiff margin.
                    bool isSingle = itemAttr[2] == "单选";
                    for (int i = numberStart; i <= numberEnd; i++)
                    {
                        items.Add(i.ToString(), isSingle);
                    }
                }
            }
            return items;
        }

        /// <summary>
        /// 根据Value值判定选项是否填涂
        /// </summary>
        private static string EffectiveValue(string src, string value, int singleDiff, int multiDiff, bool isSingle)
        {
            var srcArray = src.Split(',');
            var intArray = new int[srcArray.Length];
            int intMax = 0;
            string distinguish = "";
            for (int i = 0; i < intArray.Length; i++)
            {
                var item = Convert.ToInt32(srcArray[i]);
                intArray[i] = item;
                intMax = intMax < item ? item : intMax;
            }
            // With darkness "180,120,175" for "ABD", singleDiff 20 gives cutoff 160 and keeps A
            // and D. multiDiff 60 gives cutoff 120, which still drops B because the comparison is
            // strict.
            int cutoff = isSingle ? intMax - singleDiff : intMax - multiDiff;
            for (int j = 0; j < intArray.Length; j++)
            {
                if (intArray[j] > cutoff)
                {
                    distinguish += value.Substring(j, 1);
                }
            }
            // Letters are sorted so the answer does not depend on bubble order; for example, "DA"
            // becomes "AD".
            return string.Join("", distinguish.ToArray().OrderBy(p => p).ToArray());
        }

        /// <summary>
        /// A deep copy; only serialized members carry over, and the JsonIgnore views are rebuilt
        /// from Pages and PageCount.
        /// </summary>
        public Paper Clone()
        {
            var json = JsonConvert.SerializeObject(this);
            return JsonConvert.DeserializeObject<Paper>(json);
        }
    }
}
