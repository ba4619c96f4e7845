/*
 * Plain record keyed by SubjectMainID, with description, icon URL, StatusOpen and Status flags and
 * audit fields; every value except the int AutoID is a string, and there is no logic.
 */
namespace Demo
{
    public class MasterSubjectMainModel
    {
        public int AutoID { get; set; }
        public string SubjectMainID { get; set; }
        public string Description { get; set; }
        public string URLiCon { get; set; }
        public string StatusOpen { get; set; }
        public string Status { get; set; }
        public string CreateDate { get; set; }
        public string EditDate { get; set; }
        public string CreateUser { get; set; }
        public string EditUser { get; set; }
        public string Remark { get; set; }
    }
}
