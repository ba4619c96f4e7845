/*
 * Plain record pairing an IDExamID with an IDSubject, plus description, icon URL, StatusOpen and
 * Status flags and audit fields; no logic, and every value except the int AutoID is a string.
 */
namespace Demo
{
    public class MasterExamSetModel
    {
        public int AutoID { get; set; }
        public string IDExamID { get; set; }
        public string IDSubject { get; set; }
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
