using System;
using System.Windows;

namespace AdditionalAxes
{
    // The half of App that the Silverlight build generates from App.xaml.
    public partial class App : Application
    {
        public void InitializeComponent()
        {
            Application.LoadComponent(this, new Uri("/AdditionalAxes;component/App.xaml", UriKind.Relative));
        }
    }
}
