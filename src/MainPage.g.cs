using System;
using System.Windows;
using System.Windows.Controls;
using Telerik.Windows.Controls;

namespace AdditionalAxes
{
    // The half of MainPage that the Silverlight build generates from MainPage.xaml.
    public partial class MainPage : UserControl
    {
        internal Grid LayoutRoot;
        internal Button btnChangeSource;
        internal RadChart radChart;

        public void InitializeComponent()
        {
            Application.LoadComponent(this, new Uri("/AdditionalAxes;component/MainPage.xaml", UriKind.Relative));
            this.LayoutRoot = (Grid)this.FindName("LayoutRoot");
            this.btnChangeSource = (Button)this.FindName("btnChangeSource");
            this.radChart = (RadChart)this.FindName("radChart");
        }
    }
}
