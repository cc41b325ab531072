// A stand-in for the CustomControls library: the base that shows an object's properties
// as its PropertyCommands, CategoryCommands and localized names say.
using System;
using System.ComponentModel;
using CustomControls.HelperClasses;

namespace CustomControls.BaseClasses
{
	public class DynamicTypeDescriptor : ICustomTypeDescriptor, ISupportInitialize
	{
		PropertyCommandCollection _PropertyCommands = new PropertyCommandCollection();
		CategoryCommandCollection _CategoryCommands = new CategoryCommandCollection();

		[Browsable(false)]
		public PropertyCommandCollection PropertyCommands
		{
			get
			{
				return _PropertyCommands;
			}
		}
		[Browsable(false)]
		public CategoryCommandCollection CategoryCommands
		{
			get
			{
				return _CategoryCommands;
			}
		}

		public virtual void BeginInit()
		{
		}
		public virtual void EndInit()
		{
		}

		public virtual string GetLocalizedName(string name)
		{
			return name;
		}
		// The description that the property itself declares.
		public virtual string GetLocalizedDescription(string name)
		{
			return TypeDescriptor.GetProperties(this, true)[name].Description;
		}

		// Worked out anew at each call, so a changed command or culture shows on the next refresh.
		public PropertyDescriptorCollection GetProperties(Attribute[] attributes)
		{
			PropertyDescriptorCollection properties = new PropertyDescriptorCollection(null);
			foreach(PropertyDescriptor pd in TypeDescriptor.GetProperties(this, attributes, true))
			{
				PropertyCommand pc = PropertyCommands[pd.Name];
				CategoryCommand cc = CategoryCommands.Find(c => c.Name == pd.Category);
				if((pc!=null && !pc.Visible) || (cc!=null && !cc.Visible))
					continue;
				properties.Add(TypeDescriptor.CreateProperty(GetType(), pd,
					new DisplayNameAttribute(GetLocalizedName(pd.Name)),
					new DescriptionAttribute(GetLocalizedDescription(pd.Name)),
					new ReadOnlyAttribute(pc!=null ? pc.ReadOnly : pd.IsReadOnly)));
			}
			return properties;
		}
		public PropertyDescriptorCollection GetProperties()
		{
			return GetProperties(null);
		}

		public AttributeCollection GetAttributes()
		{
			return TypeDescriptor.GetAttributes(this, true);
		}
		public string GetClassName()
		{
			return TypeDescriptor.GetClassName(this, true);
		}
		public string GetComponentName()
		{
			return TypeDescriptor.GetComponentName(this, true);
		}
		public TypeConverter GetConverter()
		{
			return TypeDescriptor.GetConverter(this, true);
		}
		public EventDescriptor GetDefaultEvent()
		{
			return TypeDescriptor.GetDefaultEvent(this, true);
		}
		public PropertyDescriptor GetDefaultProperty()
		{
			return TypeDescriptor.GetDefaultProperty(this, true);
		}
		public object GetEditor(Type editorBaseType)
		{
			return TypeDescriptor.GetEditor(this, editorBaseType, true);
		}
		public EventDescriptorCollection GetEvents()
		{
			return TypeDescriptor.GetEvents(this, true);
		}
		public EventDescriptorCollection GetEvents(Attribute[] attributes)
		{
			return TypeDescriptor.GetEvents(this, attributes, true);
		}
		public object GetPropertyOwner(PropertyDescriptor pd)
		{
			return this;
		}
	}
}
