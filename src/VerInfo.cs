using System;
using System.Windows.Forms;

namespace AutoNumLock
{
    public partial class VerInfo : Form
    {
        public VerInfo()
        {
            InitializeComponent();
            labelProduct.Text = Application.ProductName;
            labelVersion.Text = "バージョン " + Application.ProductVersion;
        }
    }
}
