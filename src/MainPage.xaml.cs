/*
 * Builds a four-series bar chart that plots Value1 to Value4 per category, with each series naming
 * its own Y axis through AxisName. A button swaps the chart's data to a second list in which
 * Value3 is null everywhere. After each layout pass, if that second list is the source and all its
 * Value3 entries are null, the third series is hidden and its axis is collapsed.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Telerik.Windows.Controls.Charting;

namespace AdditionalAxes
{
	public partial class MainPage : UserControl
	{
        /// <summary>
        /// Holds rows Cat1 to Cat14 with Value1 to Value4 set to i, 2i, 3i and 4i; for example,
        /// Cat3 gives 3, 6, 9 and 12.
        /// </summary>
        List<ChartData> data = new List<ChartData>();
        /// <summary>
        /// Holds the same rows, except that Value3 is null in each one, which is the case the
        /// layout handler checks for.
        /// </summary>
        List<ChartData> data2 = new List<ChartData>();
		public MainPage()
		{
			InitializeComponent();

            // The loop runs i from 1 to 14, so each list gets 14 rows.
            for (int i = 1; i < 15; i++)
            {
                data.Add(
                 new ChartData() 
                 { 
                     Category = "Cat" + i.ToString(), 
                     Value1 = i,
                     Value2 = (i*2),
                     Value3 = (i*3),
                     Value4 = (i*4),
                 }
                );
            }
            for (int i = 1; i < 15; i++)
            {
                data2.Add(
                 new ChartData()
                 {
                     Category = "Cat" + i.ToString(),
                     Value1 = i,
                     Value2 = (i * 2),
                     Value3 = null,
                     Value4 = (i * 4)
                 }
                );
            }

            SeriesMapping seriesMapping1 = new SeriesMapping();
            seriesMapping1.SeriesDefinition = new BarSeriesDefinition(){AxisName = "additionalAxisY1"};
            seriesMapping1.ItemMappings.Add(new ItemMapping("Category", DataPointMember.XCategory));
            seriesMapping1.ItemMappings.Add(new ItemMapping("Value1", DataPointMember.YValue));
            radChart.SeriesMappings.Add(seriesMapping1);
            
            radChart.ItemsSource = data;

            SeriesMapping seriesMapping2 = new SeriesMapping();
            seriesMapping2.SeriesDefinition = new BarSeriesDefinition() { AxisName = "additionalAxisY2" };
            seriesMapping2.ItemMappings.Add(new ItemMapping("Category", DataPointMember.XCategory));
            seriesMapping2.ItemMappings.Add(new ItemMapping("Value2", DataPointMember.YValue));
            // The AxisY uses the same name as the series definition's AxisName, and that shared
            // name links this series to this axis.
            radChart.DefaultView.ChartArea.AdditionalYAxes.Add(new AxisY() { AxisName = "additionalAxisY2" });
            radChart.SeriesMappings.Add(seriesMapping2);

            SeriesMapping seriesMapping3 = new SeriesMapping();
            seriesMapping3.SeriesDefinition = new BarSeriesDefinition() { AxisName = "additionalAxisY3" };
            seriesMapping3.ItemMappings.Add(new ItemMapping("Category", DataPointMember.XCategory));
            seriesMapping3.ItemMappings.Add(new ItemMapping("Value3", DataPointMember.YValue));
            radChart.DefaultView.ChartArea.AdditionalYAxes.Add(new AxisY() { AxisName = "additionalAxisY3" });
            radChart.SeriesMappings.Add(seriesMapping3);

            SeriesMapping seriesMapping4 = new SeriesMapping();
            seriesMapping4.SeriesDefinition = new BarSeriesDefinition() { AxisName = "additionalAxisY4" };
            seriesMapping4.ItemMappings.Add(new ItemMapping("Category", DataPointMember.XCategory));
            seriesMapping4.ItemMappings.Add(new ItemMapping("Value4", DataPointMember.YValue));
            radChart.DefaultView.ChartArea.AdditionalYAxes.Add(new AxisY() { AxisName = "additionalAxisY4" });
            radChart.SeriesMappings.Add(seriesMapping4);

            // LayoutUpdated fires on every layout pass, so the check in the handler runs
            // repeatedly and not just once after the source changes.
            radChart.LayoutUpdated += new EventHandler(radChart_LayoutUpdated);
		}

        void radChart_LayoutUpdated(object sender, EventArgs e)
        {
            // This is a reference comparison, so the handler only acts after the button has made
            // data2 the source.
            if (this.radChart.ItemsSource == this.data2)
            {
                int i = 0;
                foreach (ChartData o in this.data2)
                {
                    if (!o.Value3.HasValue)
                    {
                        i++;
                    }
                }

                // With data2, all 14 entries are null, so i reaches Count. An empty list would
                // also pass this check, with 0 equal to 0.
                if (i == this.data2.Count)
                {
                    // Index 2 is seriesMapping3, the Value3 series, because the mappings were
                    // added in order.
                    this.radChart.SeriesMappings[2].SeriesDefinition.Visibility = SeriesVisibility.Hidden;
                    // AdditionalYAxes[1] is "additionalAxisY3", Value3's axis, because
                    // seriesMapping1 adds no axis to this collection.
                    this.radChart.DefaultView.ChartArea.AdditionalYAxes[1].Visibility = Visibility.Collapsed;
                }
            }
        }

        private void btnChangeSource_Click(object sender, RoutedEventArgs e)
        {
            // On the next layout pass, radChart_LayoutUpdated sees data2 as the source and hides
            // the Value3 series and its axis.
            this.radChart.ItemsSource = this.data2;
        }
	}

    /// <summary>
    /// ItemMappings bind this row type by property name, and its nullable values let a column be
    /// empty, as Value3 is in data2.
    /// </summary>
    public class ChartData
    {
        public ChartData()
		{
		}
        public string Category { get; set; }
		public double? Value1 { get; set; }
        public double? Value2 { get; set; }
        public double? Value3 { get; set; }
        public double? Value4 { get; set; }
    }
}
