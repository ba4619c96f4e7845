/*
 * Plain record that carries IDSubject together with IDLevel and IDLevelClass, the same keys the
 * level records hold; all values except the int AutoID are strings, and there is no logic.
 */
namespace Demo
{
    public class MasterSubjectModel
    {
        public int AutoID { get; set; }
        public string IDSubject { get; set; }
        public string IDLevel { get; set; }
        public string IDLevelClass { get; set; }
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
