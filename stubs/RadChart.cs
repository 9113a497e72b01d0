// Stand-in for the chart control that MainPage uses: only the members that src calls, drawing each
// series as a line of text that names its Y axis and lists its points.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using Telerik.Windows.Controls.Charting;

namespace Telerik.Windows.Controls
{
    public class RadChart : Control
    {
        public IEnumerable ItemsSource { get; set; }
        public List<SeriesMapping> SeriesMappings { get; } = new List<SeriesMapping>();
        public ChartView DefaultView { get; } = new ChartView();

        /// <summary>
        /// Telerik's RadChart renders its series as chart graphics; this stub instead writes one
        /// text line per series mapping, naming the additional Y axis whose AxisName matches the
        /// series' or else the chart's own Y axis, then either "hidden" or each item's
        /// category=value pair, skipping items whose value is null.
        /// </summary>
        internal override void Draw(TextWriter output)
        {
            foreach (SeriesMapping mapping in this.SeriesMappings)
            {
                BarSeriesDefinition series = mapping.SeriesDefinition;
                AxisY axis = this.DefaultView.ChartArea.AdditionalYAxes.Find(a => a.AxisName == series.AxisName);
                output.Write(mapping.FieldName(DataPointMember.YValue) + " on " + (axis == null ? "the chart's Y axis" : axis.AxisName + " (" + axis.Visibility + ")") + ":");
                if (series.Visibility == SeriesVisibility.Hidden)
                {
                    output.Write(" hidden");
                }
                else
                {
                    foreach (object item in this.ItemsSource ?? new object[0])
                    {
                        object value = mapping.Read(item, DataPointMember.YValue);
                        if (value != null)
                        {
                            output.Write(" " + mapping.Read(item, DataPointMember.XCategory) + "=" + value);
                        }
                    }
                }
                output.WriteLine();
            }
        }
    }
}

namespace Telerik.Windows.Controls.Charting
{
    public enum DataPointMember { XCategory, YValue }

    public enum SeriesVisibility { Visible, Hidden }

    public class ChartView
    {
        public ChartArea ChartArea { get; } = new ChartArea();
    }

    public class ChartArea
    {
        public List<AxisY> AdditionalYAxes { get; } = new List<AxisY>();
    }

    public class AxisY : Control
    {
        public string AxisName { get; set; }
    }

    public class BarSeriesDefinition
    {
        public string AxisName { get; set; }
        public SeriesVisibility Visibility { get; set; }
    }

    public class ItemMapping
    {
        public ItemMapping(string fieldName, DataPointMember dataPointMember)
        {
            this.FieldName = fieldName;
            this.DataPointMember = dataPointMember;
        }

        public string FieldName { get; private set; }
        public DataPointMember DataPointMember { get; private set; }
    }

    public class SeriesMapping
    {
        public BarSeriesDefinition SeriesDefinition { get; set; }
        public List<ItemMapping> ItemMappings { get; } = new List<ItemMapping>();

        internal string FieldName(DataPointMember member)
        {
            return this.ItemMappings.Find(m => m.DataPointMember == member).FieldName;
        }

        // Reads the item's field that the member is mapped to.
        internal object Read(object item, DataPointMember member)
        {
            return item.GetType().GetProperty(this.FieldName(member)).GetValue(item);
        }
    }
}
