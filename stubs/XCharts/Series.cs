// Stand-in for XCharts' XCharts.Series, Serie, SerieData, SerieType and LineType: the data a chart holds.
using System.Collections.Generic;

namespace XCharts
{
    public enum SerieType
    {
        Line
    }

    public enum LineType
    {
        Normal,
        Smooth
    }

    public class Series
    {
        public List<Serie> list = new List<Serie>();

        public Serie GetSerie(int index)
        {
            return index >= 0 && index < list.Count ? list[index] : null;
        }

        // The value of the serie's point at dataIndex, 0 when there is none.
        public float GetCurrData(int serieIndex, int dataIndex)
        {
            Serie serie = GetSerie(serieIndex);
            if (serie == null || dataIndex < 0 || dataIndex >= serie.data.Count) return 0;
            return serie.data[dataIndex].data[1];
        }
    }

    public class Serie
    {
        public SerieType type;
        public string name;
        public bool show = true;
        public LineType lineType;
        public List<SerieData> data = new List<SerieData>();
    }

    public class SerieData
    {
        public string name;
        public List<float> data = new List<float>();
    }
}
