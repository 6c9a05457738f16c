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
            Assembly assembly = Assembly.GetExecutingAssembly();
            this.Text = "About " + AssemblyProduct;
            this.labelProductName.Text = AssemblyProduct;
            this.labelVersion.Text = "Version " + assembly.GetName().Version.ToString();
            this.labelCopyright.Text = GetAttribute<AssemblyCopyrightAttribute>() == null ? "" : GetAttribute<AssemblyCopyrightAttribute>().Copyright;
            this.textBoxDescription.Text = GetAttribute<AssemblyDescriptionAttribute>() == null ? "" : GetAttribute<AssemblyDescriptionAttribute>().Description;
        }

        public string AssemblyProduct
        {
            get
            {
                AssemblyProductAttribute product = GetAttribute<AssemblyProductAttribute>();
                return product == null ? "" : product.Product;
            }
        }

        private static T GetAttribute<T>() where T : System.Attribute
        {
            object[] attributes = Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(T), false);
            return attributes.Length == 0 ? null : (T)attributes[0];
        }
    }
}
