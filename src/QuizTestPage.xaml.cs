/*
 * Shows one question of an exam and chains to the next. On creation it fetches the exam's whole
 * question list, takes the entry at index Number, then fetches that question's choices and adds
 * one button per choice. A tap scores the choice, adds this page's time, and either pushes a fresh
 * page for the next index or shows the totals. Each page refetches the list, so Count is taken
 * again on every question.
 */
using System;
using System.Collections.Generic;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Demo
{
    /// <summary>
    /// One question of an exam set. Each answered question opens the next one in its place,
    /// carrying the score and the time spent so far; the last one shows the result.
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class QuizTestPage : ContentPage
    {
        string IDExam, Type;
        TimeSpan Time;
        double Score;
        int Number;
        int Count;
        /// <summary>
        /// Set when the page object is built, so a question's time includes the loading of its
        /// data.
        /// </summary>
        DateTime Shown = DateTime.Now;

        public QuizTestPage(string idExam, string type, TimeSpan time, double score, int number)
        {
            InitializeComponent();
            IDExam = idExam;
            Type = type;
            Time = time;
            Score = score;
            Number = number;
            // "B" is the pre-test, "A" the post-test, as LessonORExamPage passes them.
            TestType.Text = type == "B" ? "บททดสอบก่อนเรียน" : "บททดสอบหลังเรียน";
            GetData();
        }

        private async void GetData()
        {
            List<MasterNumberTesterModel> questions = await NetworkServices.GetMasterNumberTester(IDExam);
            Count = questions.Count;
            // An empty list, or a Number at or past Count, throws here.
            MasterNumberTesterModel question = questions[Number];
            // The position is 1-based: Number 0 of 10 questions shows 1/10.
            Place.Text = "ข้อ " + (Number + 1) + "/" + Count;
            Question.Text = question.Question;
            foreach (MasterTesterModel choice in await NetworkServices.GetMasterTester(question.IDNumberTester))
            {
                // The choice rides on the button so the shared Choice_Clicked handler can tell
                // which one was tapped.
                Button button = new Button
                {
                    Text = choice.Number + ". " + choice.Description,
                    CommandParameter = choice,
                    BackgroundColor = Color.FromHex("#FFAC5E"),
                    TextColor = Color.White,
                    FontSize = 18
                };
                button.Clicked += Choice_Clicked;
                Choices.Children.Add(button);
            }
        }

        private async void Choice_Clicked(object sender, EventArgs e)
        {
            MasterTesterModel choice = (MasterTesterModel)((Button)sender).CommandParameter;
            if (choice.StatusCheck == "1")
            {
                Score += 1;
            }
            // For example, 00:01:10 carried in plus 25 s on this page gives 00:01:35.
            Time += DateTime.Now - Shown;
            // With Count 10, Number 8 pushes Number 9, and Number 9 shows the result.
            if (Number + 1 < Count)
            {
                // The next page is pushed before this one is removed, so this page is no longer on
                // top when it leaves the stack.
                await Navigation.PushAsync(new QuizTestPage(IDExam, Type, Time, Score, Number + 1));
                Navigation.RemovePage(this);
            }
            else
            {
                // The hh\:mm\:ss format shows 95 s as 00:01:35 and leaves out whole days.
                await DisplayAlert("ผลการทดสอบ", "คะแนน " + Score + "/" + Count + "\nเวลา " + Time.ToString(@"hh\:mm\:ss"), "OK");
                Navigation.RemovePage(this);
            }
        }

        private void Back_Clicked(object sender, EventArgs e)
        {
            Navigation.RemovePage(this);
        }
    }
}
