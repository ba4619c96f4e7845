/*
 * Plain record for one lesson; PlayVideoPage picks the entry whose IDLesson matches its video id,
 * plays it only when StatusOpen is "1", and takes URLVideo from it, so these three fields drive
 * playback.
 */
namespace Demo
{
    public class MasterLessonModel
    {
        public int AutoID { get; set; }
        public string IDLesson { get; set; }
        public string IDSubject { get; set; }
        public string Description { get; set; }
        public string URLiCon { get; set; }
        public string URLVideo { get; set; }       
        public string StatusOpen { get; set; }
        public string Status { get; set; }
        public string CreateDate { get; set; }
        public string EditDate { get; set; }
        public string CreateUser { get; set; }
        public string EditUser { get; set; }
        public string Remark { get; set; }
    }
}
