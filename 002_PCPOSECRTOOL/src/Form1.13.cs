using System.Management;
using System.Windows.Forms;
using System.IO.Ports;


using BRIMEBEX;

namespace PCPOSECR_TOOL
{
    public partial class Form1 : Form
    {
    }
}
