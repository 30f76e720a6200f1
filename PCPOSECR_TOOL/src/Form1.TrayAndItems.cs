/*
 * Hides the form and drops it from the taskbar once it is minimized, and RestoreFromTray undoes
 * both; two plain data holders for combo entries and sale lines follow.
 */
using System;
using System.Windows.Forms;

namespace PCPOSECR_TOOL
{
    partial class Form1
    {
        /// <summary>
        /// Showing first, then setting Normal, brings back the hidden, minimized form
        /// HideWhenMinimized leaves.
        /// </summary>
        private void RestoreFromTray(object sender, EventArgs e)
        {
            Show();
            WindowState = FormWindowState.Normal;
            ShowInTaskbar = true;
        }

        private void HideWhenMinimized(object sender, EventArgs e)
        {
            if (WindowState == FormWindowState.Minimized)
            {
                Hide();
                ShowInTaskbar = false;
            }
        }


        public class ComboboxItem
        {
          public string Text { get; set; }
          public string Value { get; set; }
        }


        #region Private Data
        
        /// <summary>
        /// Quantity starts as "1" and Department as "01" unless set.
        /// </summary>
        public class SaleItem
        {
            public string Name { get; set; }
            public string Amount { get; set; }
            public string Quantity { get; set; } = "1";
            public string Department { get; set; } = "01";
        }
        #endregion
    }
}
