// Stand-in for XCharts' XCharts.XAxis, Legend and Location: the x axis with its category labels, and the legend's
// visibility and place.
using System.Collections.Generic;

namespace XCharts
{
    public class XAxis
    {
        public int splitNumber;
        public List<string> data = new List<string>();

        public void ClearData()
        {
            data.Clear();
        }
    }

    public class Legend
    {
        public bool show;
        public Location location;
    }

    public class Location
    {
        public string align;
        public float bottom;

        public static Location defaultBottom => new Location { align = "bottom" };

        public override string ToString()
        {
            return align + " (bottom " + bottom + ")";
        }
    }
}

// Stand-in for XCharts' XCharts.Runtime namespace, which the project names only in a using directive.
namespace XCharts.Runtime
{
    internal static class NamespaceMarker
    {
    }
}
