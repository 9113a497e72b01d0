/*
 * Starts the sample through the text Host and checks the drawn chart lines: at startup each series
 * lists its category points on its named axis or the chart's own Y axis, and clicking
 * btnChangeSource shows Value3 hidden on a collapsed axis while Value4 keeps its points. The last
 * test adds a throwing click handler and captures standard error with Console.SetError to check
 * the page script that the exception produces.
 */
using System;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using Xunit;

namespace AdditionalAxes.Tests
{
    public class AppTests
    {
        StringWriter output = new StringWriter();

        [Fact]
        public void StartDrawsEachSeriesOnItsAxis()
        {
            new Host(this.output);

            Assert.Contains("Value1 on the chart's Y axis: Cat1=1 Cat2=2", this.output.ToString());
            Assert.Contains("Value3 on additionalAxisY3 (Visible): Cat1=3 Cat2=6", this.output.ToString());
            Assert.Contains("Value4 on additionalAxisY4 (Visible): Cat1=4 Cat2=8", this.output.ToString());
        }

        [Fact]
        public void ChangeSourceHidesValue3AndItsAxis()
        {
            Host host = new Host(this.output);
            // Clearing drops the startup drawing, where Value3 still lists its points, so the
            // assertions only see what was drawn after the click.
            this.output.GetStringBuilder().Clear();

            host.Click("btnChangeSource");

            Assert.Contains("Value3 on additionalAxisY3 (Collapsed): hidden", this.output.ToString());
            Assert.Contains("Value4 on additionalAxisY4 (Visible): Cat1=4 Cat2=8", this.output.ToString());
        }

        [Fact]
        public void ExceptionInAnEventReachesThePageScript()
        {
            Host host = new Host(this.output);
            Button button = (Button)((FrameworkElement)host.App.RootVisual).FindName("btnChangeSource");
            button.Click += (sender, e) => { throw new InvalidOperationException("no \"source\""); };
            StringWriter script = new StringWriter();
            Console.SetError(script);

            host.Click("btnChangeSource");

            Assert.StartsWith("throw new Error(\"Unhandled Error in Silverlight Application no 'source'", script.ToString());
        }
    }
}
