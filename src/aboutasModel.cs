/*
 * Holds two text strings and a status, all strings, without logic.
 */
namespace Demo
{
    public class aboutasModel
    {
        public string AutoID { get; set; }
        public string Text1 { get; set; }
        public string Text2 { get; set; }
        public string Status { get; set; } 
    }
}
