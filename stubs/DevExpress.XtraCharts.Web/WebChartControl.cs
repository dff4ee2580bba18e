// Stand-in for the DevExpress chart control (DevExpress.XtraCharts.Web, commercial, not served):
// only the types and members Dashboard_Quavilor.aspx.cs calls. It is a renderer, so it stays plain:
// WebChartControl renders an HTML table, a header of the diagram's axis titles when they are set,
// then one row per point of its series: the argument and the value formatted by PointOptions.Pattern.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace DevExpress.Utils
{
    public enum DefaultBoolean { True, False, Default }
}

namespace DevExpress.XtraCharts
{
    public enum ViewType { Bar }
    public enum ScaleType { Qualitative, Numerical }
    public enum PointView { Values }
    public enum SeriesPointKey { Argument }
    public enum FillMode { Solid, Gradient }

    public class SeriesPoint
    {
        public SeriesPoint(object argument, params object[] values)
        {
            Argument = Convert.ToString(argument);
            Values = values;
        }
        public string Argument { get; private set; }
        public object[] Values { get; private set; }
    }

    public class PointOptions
    {
        public PointView PointView { get; set; }
        public string Pattern { get; set; }
    }

    public class FillStyle
    {
        public FillMode FillMode { get; set; }
    }

    public class SeriesLabel
    {
        public bool Visible { get; set; }
        public FillStyle FillStyle { get; } = new FillStyle();
    }

    public class BarSeriesView
    {
        public double BarWidth { get; set; }
        public bool ColorEach { get; set; }
    }

    public class Series
    {
        /// <summary>
        /// The viewType argument is ignored and the view is always a BarSeriesView in this stub,
        /// whereas DevExpress creates the view that matches the given type.
        /// </summary>
        public Series(string name, ViewType viewType)
        {
            Name = name;
            View = new BarSeriesView();
        }
        public string Name { get; private set; }
        public object View { get; private set; }
        /// <summary>
        /// This stub only stores DataSource and never reads it, so only Points is rendered, unlike
        /// DevExpress, which builds points from a bound source.
        /// </summary>
        public object DataSource { get; set; }
        public ScaleType ArgumentScaleType { get; set; }
        public ScaleType ValueScaleType { get; set; }
        public List<SeriesPoint> Points { get; } = new List<SeriesPoint>();
        public PointOptions PointOptions { get; } = new PointOptions();
        public Utils.DefaultBoolean LabelsVisibility { get; set; }
        public SeriesPointKey? SeriesPointsSortingKey { get; set; }
        public SeriesLabel Label { get; } = new SeriesLabel();

        internal string Format(object value)
        {
            if (string.IsNullOrEmpty(PointOptions.Pattern))
                return Convert.ToString(value, CultureInfo.InvariantCulture);
            // Only {V...} placeholders are filled here, by turning them into {0...}, so "{V:N0}"
            // becomes "{0:N0}"; DevExpress also fills others, such as {A} for the argument.
            return string.Format(CultureInfo.InvariantCulture, PointOptions.Pattern.Replace("{V", "{0"), value);
        }
    }

    public class GridLines
    {
        public bool Visible { get; set; }
        public bool MinorVisible { get; set; }
    }

    public class AxisTitle
    {
        public System.Drawing.StringAlignment Alignment { get; set; }
        public string Text { get; set; }
    }

    public class Axis
    {
        public GridLines GridLines { get; } = new GridLines();
        public AxisTitle Title { get; } = new AxisTitle();
    }

    public class XYDiagram
    {
        public Axis AxisX { get; } = new Axis();
        public Axis AxisY { get; } = new Axis();
    }

    public class Legend
    {
        public bool Visible { get; set; }
    }
}

namespace DevExpress.XtraCharts.Web
{
    public class WebChartControl : WebControl
    {
        public List<Series> Series { get; } = new List<Series>();
        public Legend Legend { get; } = new Legend();
        public object Diagram { get; } = new XYDiagram();

        protected override HtmlTextWriterTag TagKey
        {
            get { return HtmlTextWriterTag.Table; }
        }

        protected override void RenderContents(HtmlTextWriter writer)
        {
            XYDiagram diagram = (XYDiagram)Diagram;
            if (diagram.AxisX.Title.Text != null || diagram.AxisY.Title.Text != null)
                RenderRow(writer, HtmlTextWriterTag.Th, diagram.AxisX.Title.Text, diagram.AxisY.Title.Text);
            foreach (Series series in Series)
            {
                IEnumerable<SeriesPoint> points = series.Points;
                if (series.SeriesPointsSortingKey == SeriesPointKey.Argument)
                    points = points.OrderBy(p => p.Argument, StringComparer.Ordinal);
                foreach (SeriesPoint point in points)
                    RenderRow(writer, HtmlTextWriterTag.Td, point.Argument, series.Format(point.Values[0]));
            }
        }

        private static void RenderRow(HtmlTextWriter writer, HtmlTextWriterTag cellTag, string argument, string value)
        {
            writer.RenderBeginTag(HtmlTextWriterTag.Tr);
            writer.RenderBeginTag(cellTag);
            writer.WriteEncodedText(argument ?? "");
            writer.RenderEndTag();
            writer.RenderBeginTag(cellTag);
            writer.WriteEncodedText(value ?? "");
            writer.RenderEndTag();
            writer.RenderEndTag();
        }
    }
}
