/*
 * Holds one student record: identifiers, name, sex, and grade and year values, all kept as
 * strings.
 */
namespace Spirit.UI.Code
{
    public class student
    {
        public string uid { get; set; }

        public string code { get; set; }

        public string name { get; set; }

        public string sex { get; set; }

        public string grade_id { get; set; }

        public string year_id { get; set; }

        public string year { get; set; }

        public string grade { get; set; }
    }
}
