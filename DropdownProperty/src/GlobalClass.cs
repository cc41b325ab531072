/*
 * Holds the static option array that the dropdown control replaces when its option count changes,
 * and reads its default from.
 */
using System.Windows.Forms;

namespace DropdownProperty
{
    internal class GlobalClass
    {
        public GlobalClass()
        {
        }

        /// <summary>
        /// Starts with one null slot, so the default option stays null until replaced.
        /// </summary>
        internal static string[] OptionStringArray = new string[1];
    }
}
