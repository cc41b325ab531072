using System.Windows.Forms;
using DropdownProperty;

namespace Example
{
    // A form with a DropdownPropertyControl and a PropertyGrid showing it, as a designer would.
    public static class Program
    {
        [System.STAThread]
        public static void Main()
        {
            DropdownPropertyControl control = new DropdownPropertyControl();
            control.NumberOfDynamicOptions = 5;
            PropertyGrid grid = new PropertyGrid();
            grid.Dock = DockStyle.Fill;
            grid.SelectedObject = control;
            Form form = new Form();
            form.Text = "DropdownProperty example";
            form.Controls.Add(grid);
            form.Controls.Add(control);
            Application.Run(form);
        }
    }
}
