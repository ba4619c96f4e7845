using MediaManager;
using MediaManager.Player;
using Demo.Host;
using Xunit;

namespace Demo.Tests
{
    /// <summary>The lessons and tests of a subject, each opened on its own page.</summary>
    public class LessonTests : AppTest
    {
        [Fact]
        public void LessonOrExamOpensLessonsAndBothTests()
        {
            // SetSubjectDetailPage's private Type field shows which button opened it: pre.png
            // gives "B" and post.png gives "A", and the quiz title shown later depends on that
            // letter.
            var phone = Phone.Start(() => new LessonORExamPage("T312"));
            phone.Tap("leason1.png");
            phone.WaitFor<ListLessonPage>();
            // Going back returns to LessonORExamPage, so the next tap lands on its buttons and not
            // on the page just opened.
            phone.Tap("backbutton");
            phone.Tap("pre.png");
            Assert.Equal("B", Field(phone.WaitFor<SetSubjectDetailPage>(), "Type"));
            phone.Tap("backbutton");
            phone.Tap("post.png");
            Assert.Equal("A", Field(phone.WaitFor<SetSubjectDetailPage>(), "Type"));

            // For T311 each tap is expected to bring an alert instead of a new page; after both
            // alerts are answered, the same page is still shown.
            phone = Phone.Start(() => new LessonORExamPage("T311"));
            phone.Tap("leason1.png");
            Alert(phone, "แจ้งเตือน", "ไม่พบเนื้อหาบทเรียนนี้ กรุณาติดต่อ ผู้ดูแลระบบ", "Ok");
            phone.Tap("post.png");
            // The message has two spaces after its first word, and Assert.Equal needs them to
            // match exactly.
            Alert(phone, "แจ้งเตือน", "ไม่พบชุดวิชา  กรุณาติดต่อ ผู้ดูแลระบบ", "Ok");
            Assert.IsType<LessonORExamPage>(phone.Shown);
        }

        [Fact]
        public void ListLessonPageOpensTheTappedLesson()
        {
            var phone = Phone.Start(() => new ListLessonPage("T312"));
            // The lesson list is loaded from the server after the page opens, so counting before
            // this text appears could see no buttons.
            WaitText(phone, "Button อสมการ");
            // Count matches lines starting with "Button ", so T312 must show exactly two lessons.
            Assert.Equal(2, Count(phone, "Button "));
            phone.Tap("Button อสมการ");
            phone.WaitFor<PlayVideoPage>();
            // IDSubject and IDVideo are read as statics of PlayVideoPage, not from the page
            // instance WaitFor returned.
            Assert.Equal("T312", PlayVideoPage.IDSubject);
            Assert.Equal("T312-2", PlayVideoPage.IDVideo);
        }

        [Fact]
        public void PlayVideoPagePlaysOnlyAnOpenLesson()
        {
            var phone = Phone.Start(() => new PlayVideoPage("T312", "T312-1"));
            // Playback starts some time after the page opens, so the state is waited for instead
            // of asserted at once.
            phone.WaitUntil(() => CrossMediaManager.Current.State == MediaPlayerState.Playing, "the video to play");
            phone.Tap("backbutton");
            phone.WaitUntil(() => !(phone.Shown is PlayVideoPage), "the page to close");
            Assert.Equal(MediaPlayerState.Stopped, CrossMediaManager.Current.State);

            // A closed lesson and an id with no lesson take the same path: the alert is answered
            // with its own cancel button, the page closes itself, and the player is never left
            // playing.
            foreach (var closedOrMissing in new[] { "T312-2", "T312-9" })
            {
                phone = Phone.Start(() => new PlayVideoPage("T312", closedOrMissing));
                Alert(phone, "แจ้งเตือน", "ไม่สามารถดูบทเรียนได้");
                phone.WaitUntil(() => !(phone.Shown is PlayVideoPage), "the page to close");
                Assert.Equal(MediaPlayerState.Stopped, CrossMediaManager.Current.State);
            }
        }

        [Fact]
        public void ExamSetsOpenOnlyASetWithQuestions()
        {
            var phone = Phone.Start(() => new SetSubjectDetailPage("T312", "B"));
            // EX2 is expected to have no questions, so it gives the closed-menu alert, while EX1
            // opens the quiz.
            phone.Tap("exam-EX2.png");
            Alert(phone, "แจ้งเตือน", "เมนูนี้ยังเปิดให้บริการ", "Ok");
            phone.Tap("exam-EX1.png");
            phone.WaitFor<QuizTestPage>();
            // This title only appears for type "B", so it shows the letter reached QuizTestPage.
            WaitText(phone, "Label บททดสอบก่อนเรียน");
        }

        [Fact]
        public void QuizAsksEveryQuestionAndGivesTheScore()
        {
            var phone = Phone.Start(() => new SetSubjectDetailPage("T312", "A"));
            phone.Tap("exam-EX1.png");
            // The counter reads question number over total: 1/2 means two questions in this set.
            WaitText(phone, "Label ข้อ 1/2");
            Assert.Contains(phone.Lines(), l => l.Text == "Label บททดสอบหลังเรียน");
            Assert.Contains(phone.Lines(), l => l.Text == "Label x + 2 = 5, x = ?");
            phone.Tap("Button 2. 3");
            // Tapping an answer moves straight to the next question; waiting for one of its answer
            // buttons ensures its label is on screen before it is read.
            WaitText(phone, "Button 3. 16");
            Assert.Contains(phone.Lines(), l => l.Text == "Label ข้อ 2/2");
            Assert.Equal(3, Count(phone, "Button "));
            phone.Tap("Button 2. 6");

            // The two taps are expected to give one right answer out of two, so the score reads
            // 1/2. Only "00:00:0" is checked because the elapsed seconds vary, and that prefix
            // means the run took under ten seconds.
            var alert = phone.WaitAlert();
            Assert.Equal("ผลการทดสอบ", alert.Title);
            Assert.StartsWith("คะแนน 1/2\nเวลา 00:00:0", alert.Message);
            phone.Answer("OK");
            phone.WaitFor<SetSubjectDetailPage>();
        }

        [Fact]
        public void PublicPagesOpenSubjectsAndPlayLessons()
        {
            var phone = Phone.Start(() => new SelectSubjectPage("T3"));
            phone.Tap("level-T31.png");
            Alert(phone, "แจ้งเตือน", "ไม่สามารถเข้าถึงระดับชั้นนี้ได้", "Ok");

            // T32's subject T321 is expected to be closed, while T312 under T31 opens
            // LessonORExamPage for that subject.
            phone = Phone.Start(() => new SetSubjectPage("T32"));
            phone.Tap("subject-T321.png");
            Alert(phone, "แจ้งเตือน", "เมนูนี้ยังเปิดให้บริการ", "Ok");
            phone = Phone.Start(() => new SetSubjectPage("T31"));
            phone.Tap("subject-T312.png");
            Assert.Equal("T312", Field(phone.WaitFor<LessonORExamPage>(), "IDSubject"));

            phone = Phone.Start(() => new LessonPage("T312"));
            phone.Tap("Item");
            phone.WaitUntil(() => CrossMediaManager.Current.State == MediaPlayerState.Playing, "the lesson to play");
            phone.Tap("backbutton");
            phone.WaitUntil(() => !(phone.Shown is LessonPage), "the page to close");
            Assert.Equal(MediaPlayerState.Stopped, CrossMediaManager.Current.State);

            // ChooseQuizPage is a separate entry to the quizzes, and its tapped image opens the
            // detail page.
            phone = Phone.Start(() => new ChooseQuizPage());
            phone.Tap("media13.png");
            phone.WaitFor<ChooseQuizDetailPage>();
        }
    }
}
