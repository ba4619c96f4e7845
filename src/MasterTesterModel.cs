/*
 * Plain record for one numbered entry under an IDNumberTester, with Number kept as a string and a
 * StatusCheck flag beside Status; no logic, and only AutoID is an int.
 */
namespace Demo
{
    public class MasterTesterModel
    {
        public int AutoID { get; set; }
        public string IDNumberTester { get; set; }
        public string Number { get; set; }
        public string Description { get; set; }
        public string StatusCheck { get; set; }
        public string Status { get; set; }
        public string CreateDate { get; set; }
        public string EditDate { get; set; }
        public string CreateUser { get; set; }
        public string EditUser { get; set; }
        public string Remark { get; set; }
    }
}
