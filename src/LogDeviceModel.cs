/*
 * Holds one record of user name, device, pay id, token, status and audit fields with no logic;
 * every property, AutoID and the dates included, is a string, so any parsing falls to callers.
 */
namespace Demo
{
    public class LogDeviceModel
    {
        public string AutoID { get; set; }
        public string UserName { get; set; }
        public string Devicebrand { get; set; }
        public string Device { get; set; }
        public string PayId { get; set; }
        public string Token { get; set; }
        public string Status { get; set; }
        public string CreateDate { get; set; }
        public string EditDate { get; set; }
        public string CreateUser { get; set; }
        public string EditUser { get; set; }
        public string Remark { get; set; }

    }
}
