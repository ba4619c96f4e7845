/*
 * Carries a login record's fields with no logic; AutoID is an int while status and dates stay
 * strings.
 */
namespace Demo
{
    public class LoginModel
    {
        public int AutoID { get; set; }
        public string UserName { get; set; }
        public string Password { get; set; }
        public string Status { get; set; }
        public string CreateDate { get; set; }
        public string EditDate { get; set; }
        public string Remark { get; set; }
    }
}
