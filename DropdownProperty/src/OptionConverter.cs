/*
 * Makes a string property a closed drop-down: the grid offers standard values and accepts only
 * those.
 */
using System.ComponentModel;

namespace DropdownProperty
{
    // Offers the options that NumberOfDynamicOptions last built as a drop-down list.
    public class OptionConverter : StringConverter
    {
        public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
        {
            return true;
        }

        public override bool GetStandardValuesExclusive(ITypeDescriptorContext context)
        {
            return true;
        }

        public override StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
        {
            // A new collection around the current shared array at each call, so a rebuilt list
            // shows at once.
            return new StandardValuesCollection(GlobalClass.OptionStringArray);
        }
    }
}
