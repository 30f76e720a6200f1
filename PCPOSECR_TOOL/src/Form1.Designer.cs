using System.Windows.Forms;

namespace PCPOSECR_TOOL
{
    partial class Form1
    {
        /// <summary>
        /// Gerekli tasarımcı değişkeni.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
    }
}
