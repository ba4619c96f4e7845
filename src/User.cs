/*
 * Holds a user name in memory only; it starts null.
 */
namespace Demo
{
    internal static class User
    {
        public static string UserName { get; set; }
    }
}
