// Stand-in for XCharts' XCharts.LineChart (with the project's own GetIndexAction member): a line chart component that
// keeps the series, points and x-axis labels the improvement dialogs add; ToString draws it as text.
using System;
using System.Collections.Generic;
using System.Text;
using UnityEngine;

namespace XCharts
{
    public class LineChart : MonoBehaviour
    {
        // The project's addition: maps a value to the level where it is plotted on the y axis.
        public Func<float, float> GetIndexAction;
        public List<XAxis> xAxes = new List<XAxis> { new XAxis() };
        public Series series = new Series();
        public Legend legend = new Legend();

        // Removes every serie with its data.
        public void RemoveData()
        {
            series.list.Clear();
        }

        public Serie AddSerie(SerieType type, string serieName = null, bool show = true, bool addToHead = false)
        {
            Serie serie = new Serie { type = type, name = serieName, show = show };
            if (addToHead) series.list.Insert(0, serie);
            else series.list.Add(serie);
            return serie;
        }

        public void AddXAxisData(string category, int xAxisIndex = 0)
        {
            xAxes[xAxisIndex].data.Add(category);
        }

        // Adds a point to the serie: its data is { x index, value }.
        public SerieData AddData(int serieIndex, float data, string dataName = null)
        {
            Serie serie = series.GetSerie(serieIndex);
            if (serie == null) return null;
            SerieData serieData = new SerieData { name = dataName };
            serieData.data.Add(serie.data.Count);
            serieData.data.Add(data);
            serie.data.Add(serieData);
            return serieData;
        }

        public override string ToString()
        {
            List<string> labels = xAxes[0].data;
            StringBuilder text = new StringBuilder("LineChart x: " + string.Join(", ", labels));
            foreach (Serie serie in series.list)
            {
                text.Append(" | ").Append(serie.name).Append(" (").Append(serie.lineType).Append(serie.show ? "" : ", hidden").Append("):");
                foreach (SerieData point in serie.data)
                {
                    int x = (int)point.data[0];
                    float value = point.data[1];
                    text.Append(' ').Append(x < labels.Count ? labels[x] : x.ToString()).Append('=').Append(value);
                    if (GetIndexAction != null) text.Append(" (level ").Append(GetIndexAction(value)).Append(')');
                }
            }
            if (legend.show) text.Append(" | legend").Append(legend.location == null ? "" : " at " + legend.location);
            return text.ToString();
        }
    }
}
