// A stand-in for the CustomControls library: plain Windows Forms controls in place of its
// owner-drawn ones.
using System.ComponentModel;
using System.Windows.Forms;

namespace CustomControls.Win32Controls
{
	public class DropDownListBox : Control, ISupportInitialize
	{
		ComboBox _List = new ComboBox();

		public DropDownListBox()
		{
			_List.DropDownStyle = ComboBoxStyle.DropDownList;
			_List.Dock = DockStyle.Fill;
			Controls.Add(_List);
		}
		public ComboBox List
		{
			get
			{
				return _List;
			}
		}
		public void BeginInit()
		{
		}
		public void EndInit()
		{
		}
	}

	public class ToggleButton : Button
	{
	}

	public class PushButton : Button
	{
	}
}
