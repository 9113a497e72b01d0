// Stand-in for the Silverlight plug-in and its web page: the members that src calls, a XAML
// loader, and a host that draws the page as text.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Controls;
using System.Xml.Linq;

namespace System.Windows
{
    public enum Visibility { Visible, Collapsed }

    public class StartupEventArgs : EventArgs { }

    public class RoutedEventArgs : EventArgs { }

    public class ApplicationUnhandledExceptionEventArgs : EventArgs
    {
        public Exception ExceptionObject { get; set; }
        public bool Handled { get; set; }
    }

    public class Application
    {
        public event EventHandler<StartupEventArgs> Startup;
        public event EventHandler Exit;
        public event EventHandler<ApplicationUnhandledExceptionEventArgs> UnhandledException;
        public UIElement RootVisual { get; set; }

        internal void OnStartup() { this.Startup?.Invoke(this, new StartupEventArgs()); }
        internal void OnExit() { this.Exit?.Invoke(this, EventArgs.Empty); }
        internal void OnUnhandledException(ApplicationUnhandledExceptionEventArgs e) { this.UnhandledException?.Invoke(this, e); }

        // Builds the component's XAML, embedded under its file name, onto the component.
        public static void LoadComponent(object component, Uri resourceLocator)
        {
            string name = resourceLocator.OriginalString.Split(";component/")[1];
            using (Stream stream = component.GetType().Assembly.GetManifestResourceStream(name))
            {
                Load(XElement.Load(stream), component, component);
            }
        }

        static void Load(XElement xaml, object element, object component)
        {
            foreach (XAttribute attribute in xaml.Attributes())
            {
                // x:Name sets Name; attached properties such as Grid.Row and x:Class find no member
                // here and are skipped.
                string name = attribute.Name.LocalName;
                PropertyInfo property = element.GetType().GetProperty(name);
                EventInfo handler = element.GetType().GetEvent(name);
                if (property != null)
                {
                    property.SetValue(element, attribute.Value);
                }
                else if (handler != null)
                {
                    handler.AddEventHandler(element, Delegate.CreateDelegate(handler.EventHandlerType, component, attribute.Value));
                }
            }
            // Property elements such as Grid.RowDefinitions are layout that nothing draws here.
            foreach (XElement child in xaml.Elements().Where(e => !e.Name.LocalName.Contains('.')))
            {
                string space = child.Name.NamespaceName;
                space = space.StartsWith("clr-namespace:") ? space.Substring(14).Split(';')[0] : "System.Windows.Controls";
                UIElement item = (UIElement)Activator.CreateInstance(Type.GetType(space + "." + child.Name.LocalName, true));
                Load(child, item, component);
                if (element is Grid grid)
                {
                    grid.Children.Add(item);
                }
                else
                {
                    ((UserControl)element).Content = item;
                }
            }
        }
    }

    public class UIElement
    {
        public Visibility Visibility { get; set; }

        // The elements inside this one, for the layout pass, FindName and drawing.
        internal virtual IEnumerable<UIElement> Items { get { return new UIElement[0]; } }

        /// <summary>
        /// Silverlight neither renders nor lays out a Collapsed element; this stub draws every
        /// child whatever its Visibility.
        /// </summary>
        internal virtual void Draw(TextWriter output)
        {
            foreach (UIElement item in this.Items)
            {
                item.Draw(output);
            }
        }
    }

    public class FrameworkElement : UIElement
    {
        public event EventHandler LayoutUpdated;
        public string Name { get; set; }

        /// <summary>
        /// Silverlight resolves names through the XAML namescope; this stub walks the tree instead,
        /// checking its own Name first and then each child's subtree depth-first, and returns null
        /// when nothing matches.
        /// </summary>
        public object FindName(string name)
        {
            return this.Name == name ? this : this.Items.OfType<FrameworkElement>().Select(e => e.FindName(name)).FirstOrDefault(e => e != null);
        }

        internal void Layout()
        {
            this.LayoutUpdated?.Invoke(this, EventArgs.Empty);
            foreach (FrameworkElement item in this.Items.OfType<FrameworkElement>())
            {
                item.Layout();
            }
        }
    }

    public class Dispatcher
    {
        internal Queue<Action> Posted = new Queue<Action>();

        /// <summary>
        /// Silverlight's dispatcher runs the action on the UI thread's message loop and returns an
        /// operation; this stub only queues it, and Host runs the queue after the event and again
        /// after the layout pass.
        /// </summary>
        public void BeginInvoke(Action a)
        {
            this.Posted.Enqueue(a);
        }
    }

    public class Deployment
    {
        public static Deployment Current { get; } = new Deployment();
        public Dispatcher Dispatcher { get; } = new Dispatcher();
    }

    // Starts the application and clicks the buttons named on standard input; after each event it
    // runs what was posted, lays out and draws the page.
    public class Host
    {
        TextWriter output;

        public Host(TextWriter output)
        {
            this.output = output;
            this.App = (Application)Activator.CreateInstance(typeof(Host).Assembly.GetTypes().Single(t => t.IsSubclassOf(typeof(Application))));
            this.Run(this.App.OnStartup);
        }

        public Application App { get; }

        public static void Main()
        {
            Host host = new Host(Console.Out);
            for (string name; (name = Console.ReadLine()) != null; )
            {
                host.Click(name);
            }
            host.Run(host.App.OnExit);
        }

        public void Click(string name)
        {
            Button button = ((FrameworkElement)this.App.RootVisual).FindName(name) as Button;
            if (button == null)
            {
                this.output.WriteLine(name + " is no button");
                return;
            }
            this.Run(button.OnClick);
        }

        void Run(Action raise)
        {
            this.Guard(raise);
            this.RunPosted();
            this.Guard(((FrameworkElement)this.App.RootVisual).Layout);
            this.RunPosted();
            this.App.RootVisual.Draw(this.output);
            this.output.WriteLine();
        }

        void RunPosted()
        {
            Queue<Action> posted = Deployment.Current.Dispatcher.Posted;
            while (posted.Count > 0)
            {
                this.Guard(posted.Dequeue());
            }
        }

        // An exception goes to UnhandledException and is rethrown when left unhandled.
        void Guard(Action action)
        {
            try
            {
                action();
            }
            catch (Exception exception)
            {
                ApplicationUnhandledExceptionEventArgs e = new ApplicationUnhandledExceptionEventArgs() { ExceptionObject = exception };
                this.App.OnUnhandledException(e);
                if (!e.Handled)
                {
                    // Where Silverlight reports an exception left unhandled to the hosting page's
                    // error handler, this stub rethrows it out of the Host call that raised the
                    // event.
                    throw;
                }
            }
        }
    }
}

namespace System.Windows.Controls
{
    public class Control : FrameworkElement { }

    public class UserControl : Control
    {
        public UIElement Content { get; set; }

        internal override IEnumerable<UIElement> Items { get { return new[] { this.Content }; } }
    }

    public class Grid : FrameworkElement
    {
        public List<UIElement> Children { get; } = new List<UIElement>();

        internal override IEnumerable<UIElement> Items { get { return this.Children; } }
    }

    public class Button : Control
    {
        public event EventHandler<RoutedEventArgs> Click;
        public object Content { get; set; }

        internal void OnClick() { this.Click?.Invoke(this, new RoutedEventArgs()); }

        internal override void Draw(TextWriter output)
        {
            output.WriteLine("[" + this.Content + "]");
        }
    }
}

namespace System.Windows.Browser
{
    public static class HtmlPage
    {
        public static HtmlWindow Window { get; } = new HtmlWindow();
    }

    public class HtmlWindow
    {
        // No script engine here: the script goes to standard error, where a browser shows what a
        // script throws.
        public object Eval(string code)
        {
            Console.Error.WriteLine(code);
            return null;
        }
    }
}

namespace System.Windows.Ink { }
namespace System.Windows.Media.Animation { }
namespace System.Windows.Documents { }
