// A stand-in for the CustomControls library: the commands that show, hide or lock a
// property, or show or hide a category, by name.
using System.Collections.Generic;

namespace CustomControls.HelperClasses
{
	public class PropertyCommand
	{
		public PropertyCommand(string name, bool visible, bool readOnly)
		{
			Name = name;
			Visible = visible;
			ReadOnly = readOnly;
		}
		public string Name { get; private set; }
		public bool Visible { get; set; }
		public bool ReadOnly { get; set; }
	}

	public class CategoryCommand
	{
		public CategoryCommand(string name, bool visible)
		{
			Name = name;
			Visible = visible;
		}
		public string Name { get; private set; }
		public bool Visible { get; set; }
	}

	public class PropertyCommandCollection : List<PropertyCommand>
	{
		public bool Contains(string name)
		{
			return this[name]!=null;
		}
		// The command for the named property, or null where it has none.
		public PropertyCommand this[string name]
		{
			get
			{
				return Find(c => c.Name == name);
			}
		}
	}

	public class CategoryCommandCollection : List<CategoryCommand>
	{
	}
}
