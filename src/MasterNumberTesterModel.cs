/*
 * Plain record tying an IDNumberTester to an IDSubject with a Question string; it has no
 * StatusOpen or URLiCon field, and no logic.
 */
namespace Demo
{
    public class MasterNumberTesterModel
    {
        public int AutoID { get; set; }
        public string IDSubject { get; set; }
        public string IDNumberTester { get; set; }
        public string Question { get; set; }
        public string Status { get; set; }
        public string CreateDate { get; set; }
        public string EditDate { get; set; }
        public string CreateUser { get; set; }
        public string EditUser { get; set; }
        public string Remark { get; set; }
    }
}
