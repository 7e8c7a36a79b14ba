/*
 * Holds one user record as strings plus a list of students. Its year, year_id, subject and
 * subject_id match the member names that BindSelectors in General shows and submits for the grade
 * and subject boxes. Because this is a struct, each copy gets its own fields but shares the same
 * student list.
 */
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Spirit.UI.Code
{
    public struct content
    {
        public string uid { get; set; } // 用户id    
        public string code { get; set; }
        public string school_id { get; set; }
        public string schoolname { get; set; }
        public string year_id { get; set; }
        public string year { get; set; }
        public string grade_id { get; set; }
        public string grade { get; set; }
        public string usergroup_id { get; set; }
        public string usergroup { get; set; }
        public string sex { get; set; }
        public string subject_id { get; set; }
        public string subject { get; set; }
        public string volume_id { get; set; }
        public string oauth_token { get; set; }
        public string auth_token_secret { get; set; }
        public string name { get; set; }
        public string schsystem_id { get; set; }

        public List<student> student;
    }
}
