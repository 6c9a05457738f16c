using System;
using System.Reflection;
using System.Windows.Forms;

namespace evtalio
{
    /// <summary>
    /// Shows product, version, copyright and description from the assembly attributes.
    /// </summary>
    partial class AboutBox1 : Form
    {
        public AboutBox1()
        {
            InitializeComponent();
            string product = AssemblyAttribute<AssemblyProductAttribute>(a => a.Product);
            this.Text = "About " + product;
            this.labelProductName.Text = product;
            this.labelVersion.Text = "Version " + Assembly.GetExecutingAssembly().GetName().Version.ToString();
            this.labelCopyright.Text = AssemblyAttribute<AssemblyCopyrightAttribute>(a => a.Copyright);
            this.textBoxDescription.Text = AssemblyAttribute<AssemblyDescriptionAttribute>(a => a.Description);
        }

        /// <summary>
        /// Returns the text of the attribute, or "" when the assembly has none.
        /// </summary>
        private static string AssemblyAttribute<T>(Func<T, string> text) where T : Attribute
        {
            object[] attributes = Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(T), false);
            return attributes.Length == 0 ? "" : text((T)attributes[0]);
        }
    }
}
