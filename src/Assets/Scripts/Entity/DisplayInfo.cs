/*
 * Groups a signed userid with three strings as auto-properties, and the strings stay null until
 * set.
 */
namespace Scripts.Entity
{
    public class DisplayInfo
    {
        public int userid { get; set; }
        public string argstr { get; set; }
        public string gaborarg { get; set; }
        public string gaborfilterarg { get; set; }
    }
}
