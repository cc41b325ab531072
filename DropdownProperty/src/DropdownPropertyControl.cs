using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using System.Windows.Forms;
using System.ComponentModel;

namespace DropdownProperty
{
    public class DropdownPropertyControl : UserControl
    {

        private IContainer components = null;
        private string _SelectedOption = null;
        private int _NumberOfDynamicOptions;

        public DropdownPropertyControl()
        {
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        [System.Diagnostics.DebuggerStepThrough()]
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }

        [System.ComponentModel.Browsable(true), TypeConverter(typeof(OptionConverter))]
        public string OptionList
        {
            get
            {
                // Return current value of the _SelectedOption private variable, if it is
                // not null.  Otherwise, return the default value.
                // (Note:  Do not use the OptionList property in Get or Set procedures!)
                // The first option is the default. Until NumberOfDynamicOptions has been set, that
                // slot still holds null, so null is returned.
                if (_SelectedOption == null)
                {
                    return GlobalClass.OptionStringArray[0];
                }
                else
                {
                    return _SelectedOption;
                }
            }
            set
            {
                // Store new value in the _SelectedOption private variable.
                // (Note:  Do not use the OptionList property in Get or Set procedures!)
                _SelectedOption = value;
            }
        }

        // Method to determine when to persist (serialize) the value.
        // Called by VS.NET design environment to determine
        // whether value is different from the default
        // value for the property. If True, persists the value.
        // If False, no code is generated to store / persist the value.
        public bool ShouldSerializeOptionList()
        {
            // The comparison is case-sensitive. Any value that differs from the first option,
            // including one that differs only in case, is persisted.
            return (StringType.StrCmp(_SelectedOption, GlobalClass.OptionStringArray[0], false) != 0);
        }

        // Method to apply default property value.  Called by VS.NET design
        // environment when user chooses "Reset" from the property's context menu.
        public void ResetOptionList()
        {
            // This stores the current first option as an explicit value, so a later rebuild of the
            // options does not move the selection back to the new default.
            _SelectedOption = GlobalClass.OptionStringArray[0];
        }

        // Public property available at design time in the Properties window.
        //The property gets/sets the private member variable "_NumberOfDynamicOptions".
        public int NumberOfDynamicOptions
        {
            get
            {
                return _NumberOfDynamicOptions;
            }
            set
            {
                // Values are clamped rather than rejected. A value of -5 stores 0, and 150 stores
                // 100.
                if (value < 0)
                {
                    _NumberOfDynamicOptions = 0;
                }
                else if (value > 100)
                {
                    _NumberOfDynamicOptions = 100;
                }
                else
                {
                    _NumberOfDynamicOptions = value;
                }
                // The array is rebuilt on every set and is static, so changing the count on one
                // control replaces the options for every instance. It always holds count + 1
                // entries. For example, a count of 3 gives four options, indexed 0 to 3.
                GlobalClass.OptionStringArray = new string[_NumberOfDynamicOptions + 1];
                for (int i = 0; i <= _NumberOfDynamicOptions; i++)
                {
                    // Each entry is the index followed by the character with code 33 + i, so codes
                    // run from 33 up to 133.
                    GlobalClass.OptionStringArray[i] = i.ToString() + " " + Strings.Chr(33 + i).ToString();
                }
            }
        }
    }
}
