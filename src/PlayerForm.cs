/*
 * Declares an empty Windows Forms window with no controls or behavior of its own.
 */
using System.Windows.Forms;

public class PlayerForm : Form
{
}
