using Demo.Host;
using Xunit;

namespace Demo.Tests
{
    /// <summary>The jobs behind the expiry check, each opened on its own page.</summary>
    public class SubjectTests : AppTest
    {
        /// <summary>
        /// The alert shared by every entry the data marks as not yet open.
        /// </summary>
        const string Closed = "เมนูนี้ยังเปิดให้บริการ";

        [Fact]
        public void SponsorPageGivesWayToCharacterPage()
        {
            var phone = Phone.Start(() => new SponsorPage());
            // No tap is made: SponsorPage is expected to replace itself with CharacterPage on its
            // own.
            phone.WaitFor<CharacterPage>(6);
        }

        [Fact]
        public void CharacterPageOpensGroupsAndLogsOutOnlyWhenAccepted()
        {
            // A saved sign-in gives log out something to clear, and shows that cancelling leaves
            // it in place.
            SaveSignIn("student1", "pass1");
            var phone = Phone.Start(() => new CharacterPage());
            phone.Tap("Test2.json");
            phone.WaitFor<GroupPage>();
            phone.Tap("backbutton");
            phone.WaitFor<CharacterPage>();

            phone.Tap("ButtonLogOut.png");
            Alert(phone, "ออกจากระบบ", "คุณต้องการออกจากระบบหรือไม่", "ยกเลิก");
            Assert.IsType<CharacterPage>(phone.Shown);
            Assert.Equal("student1", Setting.UserName);

            phone.Tap("ButtonLogOut.png");
            // Accepting clears both saved values and is expected to remove CharacterPage from the
            // navigation stack, so going back cannot return to it.
            Alert(phone, "ออกจากระบบ", "คุณต้องการออกจากระบบหรือไม่", "ตกลง");
            phone.WaitFor<LoginPage>();
            Assert.Equal("", Setting.UserName);
            Assert.Equal("", Setting.Password);
            Assert.DoesNotContain(phone.App.MainPage.Navigation.NavigationStack, p => p is CharacterPage);
        }

        [Fact]
        public void GroupPageOpensClassLevelsOfTheTappedGroup()
        {
            var phone = Phone.Start(() => new GroupPage());
            // The groups load after the page opens; the math image appears, then exactly two group
            // images are expected.
            WaitText(phone, "ImageButton group-math.png");
            Assert.Equal(2, Count(phone, "ImageButton group-"));
            phone.Tap("group-thai.png");
            Alert(phone, "แจ้งเตือน", Closed, "Ok");
            Assert.IsType<GroupPage>(phone.Shown);
            phone.Tap("group-math.png");
            // The math group's id, "2", is what ClassLevelPage2 keeps in its private SubjectMainID
            // field.
            Assert.Equal("2", Field(phone.WaitFor<ClassLevelPage2>(), "SubjectMainID"));
        }

        [Fact]
        public void ClassLevelPageOpensOnlyAnOpenClass()
        {
            var phone = Phone.Start(() => new ClassLevelPage2("2"));
            // Class T4 is expected to be closed, and the alert is answered with its own cancel
            // button.
            phone.Tap("class-T4.png");
            Alert(phone, "แจ้งเตือน", Closed);
            Assert.IsType<ClassLevelPage2>(phone.Shown);

            // The open class passes both the group id and its own id "T3" on to the level page.
            phone.Tap("Item");
            var levels = phone.WaitFor<SelectSubjectPage2>();
            Assert.Equal("2", Field(levels, "SubjectMainID"));
            Assert.Equal("T3", Field(levels, "IDLevelClass"));
        }

        [Fact]
        public void SelectSubjectPage2ListsTheClassLevelsBehindTheAccessCheck()
        {
            SaveSignIn("student1", "pass1");
            var phone = Phone.Start(() => new SelectSubjectPage2("2", "T3"));
            WaitText(phone, "ImageButton level-T32.png");
            // Class T3 is expected to show two levels, and tapping one hits the always-refused
            // access check, so the page stays.
            Assert.Equal(2, Count(phone, "ImageButton level-"));
            phone.Tap("level-T32.png");
            Alert(phone, "แจ้งเตือน", "ไม่สามารถเข้าถึงระดับชั้นนี้ได้", "Ok");
            Assert.IsType<SelectSubjectPage2>(phone.Shown);
        }
    }
}
