/*
 * Signs in against the SchoolServer process started by ServerFixture, then checks the teacher data
 * and exam list, and the answer-sheet template that InitialPersonList loads. The "db" collection
 * makes xunit run these tests one after another with the other database tests.
 */
using System.Data;
using System.Linq;
using Newtonsoft.Json;
using Spirit.Core;
using Spirit.DAL;
using Spirit.UI.Code;
using Xunit;

namespace Spirit.Tests
{
    [Collection("db")]
    public class SignInTests : IClassFixture<ServerFixture>
    {
        [Fact]
        public void SignInLoadsExamsAndSavesTheMissingTemplateOnce()
        {
            TempDAL tempDal = new TempDAL();
            // Removes any local 数学答题卡 template first, so the run starts without it.
            foreach (DataRow row in tempDal.TempInfo().Select("name='数学答题卡'"))
                tempDal.TempDel(row["id"].ToString());

            Assert.Equal("", General.Login("teacher", "123456"));
            Assert.Equal("王老师", General.TeacherJions.content.name);
            Assert.Equal(3, General.TeacherJions.content.student.Count);

            General.InitialPersonList();
            // Called twice; the Single calls below then show that the second call added no
            // duplicate exam or template.
            General.InitialPersonList();
            Assert.Equal("期中考试", General.NameTestList.content.Single().name);
            Temp card = General.Temp.Single(x => x.Name == "数学答题卡");
            // Context is decrypted with Des.DecryptString into the Paper's JSON, and each card
            // field must echo the matching paper or page value.
            Paper paper = JsonConvert.DeserializeObject<Paper>(Des.DecryptString(card.Context));
            Page page = paper.Pages["A1"];
            Assert.Equal(paper.Length, card.Size);
            Assert.Equal(paper.PageCount.ToString(), card.Count);
            Assert.Equal(page.TestLength.ToString(), card.MaxNumLength);
            Assert.Equal(page.ObjectiveLength.ToString(), card.MaxObjectLength);
            Assert.Equal(page.OptionLength, card.ObjectiveItemLength);
            Assert.Equal("A", card.pageType);
            Assert.Equal(paper.ScoreGroupCount.ToString(), card.ScoreCount);
        }

        [Fact]
        public void WrongPasswordGivesErrorCodeAndMessage()
        {
            Assert.Equal("用户名或密码错误", General.Login("teacher", "wrong"));
            // A failed login leaves errorCode "1" in TeacherJions.
            Assert.Equal("1", General.TeacherJions.errorCode);
        }
    }
}
