using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using System.Diagnostics.CodeAnalysis;

namespace IBM.WSRR.VSPackage
{
    /// <summary>
    /// Interaction logic for MyControl.xaml
    /// </summary>
    public partial class MyControl : UserControl
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="MyControl"/> class.
        /// </summary>
        public MyControl()
        {
            // InitializeComponent is generated from the XAML and connects button1_Click, so it has
            // to run before the control can handle any clicks.
            this.InitializeComponent();
        }

        /// <summary>
        /// Handles click on the button by displaying a message box.
        /// </summary>
        /// <param name="sender">The event sender.</param>
        /// <param name="e">The event args.</param>
        [SuppressMessage("Microsoft.Globalization", "CA1300:SpecifyMessageBoxOptions", Justification = "Sample code")]
        private void button1_Click(object sender, RoutedEventArgs e)
        {
	    
        // The caption stays fixed; only the text from ToString() changes, so the message shows
        // which control instance handled the click.
        MessageBox.Show(
            string.Format(CultureInfo.CurrentUICulture,
                "We are inside {0}.button1_Click()", 
                this.ToString()),
                "IBM Service Registry Visual Studio Plugin");
        }
    }
}
