/*
 * Holds one sheet's results: objective answers and subjective mark values in dictionaries, plus
 * the A/B paper and number fields. GetScores turns the Score values into one string per score
 * group. It uses ScoreSet, a '|'-separated list of "a-b-c" entries in which b is how many Score
 * values an entry covers and c names its group. Within a group the values are concatenated, with
 * '#' marking an empty value and '>' one longer than a character. TrimBlanks and ReplaceLeft0 then
 * normalise the result.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Spirit.Core
{
    public class Result
    {
        /// <summary>
        /// 值预设
        /// </summary>
        public string ScoreSet { get; set; }
        /// <summary>
        /// 客观值
        /// </summary>
        public Dictionary<string, string> Objective { get { return objective; } set { objective = value; } }
        /// <summary>
        /// 主观分
        /// </summary>
        public Dictionary<string, string> Score { get { return score; } set { score = value; } }
        /// <summary>
        /// AB卷
        /// </summary>
        public string Ab { get; set; }
        /// <summary>
        /// 考号
        /// </summary>
        public string Number { get; set; }

        /// <summary>
        /// 按照分组建立数组
        /// </summary>
        /// <returns></returns>
        public string[] GetScores()
        {
            // Returns null, not an empty array, when ScoreSet is null or empty.
            if(string.IsNullOrEmpty(ScoreSet))
            {
                return null;
            }
            string[] condition = ScoreSet.Split('|').Where(x => !string.IsNullOrEmpty(x)).ToArray();
            // The groups are the distinct third fields of the "a-b-c" entries, in first-seen order;
            // each holds the positions of its entries, so entries sharing a group id join one group.
            var groups = Enumerable.Range(0, condition.Length).GroupBy(k => condition[k].Split('-')[2]).ToArray();
            // Example: "1-2-A|2-1-B|3-2-A|" gives group A with entries 0 and 2 and group B with
            // entry 1. Entry 0 reads Score positions 0 and 1, entry 1 reads position 2, and entry
            // 2 reads positions 3 and 4, so A concatenates positions 0, 1, 3 and 4.
            string [] scores = new string[groups.Length];
            for (int i = 0; i < scores.Length; i++)
            {
                string str = "";
                foreach (int k in groups[i])
                {
                    // An entry's scores start after those of all earlier entries, b of them each.
                    string entry= condition[k];
                    var length = Convert.ToInt32(entry.Split('-')[1]);
                    var start = condition.Take(k).Sum(x => Convert.ToInt32(x.Split('-')[1]));
                    for (int j = 0; j < length; j++)
                    {
                        var index = start + j;
                        // Positions count through Score in enumeration order, and positions past
                        // its end are skipped, so a short Score dictionary just yields shorter
                        // strings.
                        if (index < Score.Count)
                        {
                            string value;
                            if (!string.IsNullOrEmpty(Score.ElementAt(index).Value))
                            {
                                value = Score.ElementAt(index).Value;
                            }
                            else
                            {
                                value ="#";
                            }
                        
                            // A value longer than one character, such as "10" where one digit is
                            // expected, replaces the digit or '#' with '>'.
                            value = Score.ElementAt(index).Value.Length > 1 ? ">" : value;
                            str += value.Contains(">") ? ">" : value;
                        }

                    }
                }
                scores[i] = str;
            }
            for (int i = 0; i < scores.Length; i++)
            {
                var chars = scores[i].ToCharArray();
                // A group that is exactly ">" stays as it is; other strings containing '>' go
                // through the branches below like digits.
                if(scores[i] == ">")
                {

                }
                else if (chars.Where(x=>x!='#').ToArray().Length == 0)
                {
                    
                    // All blanks, or nothing read at all (an empty string), count as 0.
                    scores[i] = "0";

                }
                else if(chars.Where(x=>x=='#').ToArray().Length == 0)
                {
                    // Complete digits lose their leading zeros, so "07" becomes "7" and "00"
                    // becomes "0".
                    scores[i] = ReplaceLeft0(scores[i]);
                }
                else
                {
                    // Blanks at either end are ignored, so "#12#" reads as "12". A blank left
                    // between digits, as in "1#2", makes the whole group unreadable, and it
                    // becomes "#".
                    string str = TrimBlanks(scores[i]);
                    if (str.Contains("#"))
                    {
                        scores[i] = "#";
                    }
                    else
                    {
                        scores[i] = ReplaceLeft0(str);
                    }
                }
               
            }
            return scores;
        }

        /// <summary>
        /// Strips leading '#' first and then trailing '#'; both loops end on an empty string,
        /// because StartsWith and EndsWith return false for it.
        /// </summary>
        private string TrimBlanks(string src)
        {
            while (src.StartsWith("#"))
            {
                src = src.Substring(1, src.Length - 1);
            }
            while (src.EndsWith("#"))
            {
                src = src.Substring(0, src.Length - 1);
            }
            return src;
        }

        /// <summary>
        /// Strips every leading '0' and returns "0" when nothing is left, so a value made only of
        /// zeros still reads as zero.
        /// </summary>
        private string ReplaceLeft0(string src)
        {

            while (src.StartsWith("0"))
            {
                src = src.Substring(1, src.Length - 1);
            }
            if (!string.IsNullOrEmpty(src))
            {
                return src;
            }
            else
            {
                return "0";
            }

        }

        /// <summary>
        /// Both dictionaries start empty rather than null.
        /// </summary>
        private Dictionary<string, string> objective = new Dictionary<string, string>();
        private Dictionary<string, string> score = new Dictionary<string, string>();
    }
}
