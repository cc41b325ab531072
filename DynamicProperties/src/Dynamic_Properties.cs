/*
 * Builds sample objects for a property grid: a company holding a collection of employees, plus a
 * standalone person, all derived from DynamicTypeDescriptor. Company and Employee look up display
 * names and descriptions through Dictionary.Translate. When the lookup gives null, they fall back
 * to the base method's result. Employee carries a converter that makes designer serialization
 * rebuild it through its parameterless constructor. The collection is edited through a custom
 * editor whose form styles each row by age. Company.EndInit forwards to each employee, so
 * employees added during initialisation are finished together with their owner.
 */
using System;
using System.Drawing;
using System.Collections;
using System.Globalization;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing.Design;
using System.ComponentModel.Design;
using System.ComponentModel.Design.Serialization;
using System.Reflection;


using CustomControls;
using CustomControls.Globalization;
using CustomControls.Editors;
using CustomControls.BaseClasses;
using CustomControls.Win32Controls;
using CustomControls.ApplicationBlocks;
using CustomControls.HelperClasses;


namespace DynamicProperties
{
	/// <summary>
	/// Implements IComponent by hand: Dispose only raises Disposed, and Site is a plain stored
	/// field.
	/// </summary>
	public class Company: DynamicTypeDescriptor, IComponent
	{

		#region Dynamic Properties
		/// <summary>
		/// Created once with the object and exposed without a setter, so callers fill this same
		/// instance instead of replacing it.
		/// </summary>
		Employee_Collection _Employees = new Employee_Collection();
		string _CompanyName="Master";
		string _Address="12 Example Street";
		#endregion
	
		#region Don't touch this
		public event EventHandler Disposed;
		#endregion


		#region "ISite" members
		private System.ComponentModel.ISite _Site;
		#endregion

		#region "Constructors"

		public Company()
		{
		}

		#endregion


		#region "EndInit"
		/// <summary>
		/// Base initialisation runs first, then each employee already in the collection is
		/// finished; employees added after this call get no EndInit from here.
		/// </summary>
		public override void EndInit()
		{
			base.EndInit ();


			#region Dynamic Properties
			foreach(Employee e in Employees)
				e.EndInit();

			#endregion
		}
		#endregion

		#region "GetLocalizedName, GetLocalizedDescription"
		/// <summary>
		/// A null result from Dictionary.Translate means no entry for the name, and the base method
		/// then supplies it; on success the lookup runs twice.
		/// </summary>
		public override string GetLocalizedName(string Name)
		{
			#region Dynamic Properties
			if(Dictionary.Translate(Name)!=null)
				return Dictionary.Translate(Name);
			else
				return base.GetLocalizedName (Name);
			#endregion
		}
		public override string GetLocalizedDescription(string Description)
		{
			#region Dynamic Properties
			// Description keys carry the suffix "_Descr", so the name "Age" looks up "Age_Descr".
			// When that key is missing the base gives the property's own description.
			if(Dictionary.Translate(Description+"_Descr")!=null)
				return Dictionary.Translate(Description+"_Descr");
			else
				return base.GetLocalizedDescription (Description);
			#endregion
		}
		#endregion
		#region "Dynamic Properties"

		/// <summary>
		/// Content visibility makes the serializer write the items of the existing collection
		/// rather than assign a new one, which the missing setter requires.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[Category("Employees")]
		[Editor(typeof(Employees_CollectionEditor),typeof(UITypeEditor))]
		public Employee_Collection Employees
		{
			get
			{
				return _Employees;
			}
		}
		[Category("CompanyInfo")]
		public string CompanyName
		{
			get
			{
				return _CompanyName;
			}
			set
			{
				if(value!=_CompanyName)
				{
					_CompanyName = value;
				}
			}
		}
		[Category("CompanyInfo")]
		public string Address
		{
			get
			{
				return _Address;
			}
			set
			{
				if(value!=_Address)
				{
					_Address = value;
				}
			}
		}
		#endregion

		#region "Dispose"
		/// <summary>
		/// Only raises Disposed to its subscribers; no field is released or cleared.
		/// </summary>
		public virtual void Dispose()
		{
			#region Don't touch this
			if (Disposed != null)
			{
				Disposed(this, EventArgs.Empty);
			}
			#endregion
		}
		[Browsable(false)]
		public virtual System.ComponentModel.ISite Site
		{
			get
			{
				return _Site;
			}
			set
			{
				_Site = value;
			}
		}
		#endregion

	}

	#region Dynamic Properties
	[TypeConverter(typeof(Employee_Converter))]
	public class Employee: DynamicTypeDescriptor
	{
		string _Name=string.Empty;
		/// <summary>
		/// -1 marks an age not yet set; the editor form treats it as under 18.
		/// </summary>
		int _Age=-1;
		public Employee():base()
		{
			
		}
		public Employee(string Name, int Age):base()
		{
			this._Name = Name;
			this._Age = Age;
		}
		
		
		#region "GetLocalizedName, GetLocalizedDescription"
		public override string GetLocalizedName(string Name)
		{
			#region Dynamic Properties
			if(Dictionary.Translate(Name)!=null)
				return Dictionary.Translate(Name);
			else
				return base.GetLocalizedName (Name);
			#endregion
		}
		public override string GetLocalizedDescription(string Description)
		{
			#region Dynamic Properties
			// Same "_Descr" key lookup as Company, so both classes read one set of description
			// keys.
			if(Dictionary.Translate(Description+"_Descr")!=null)
				return Dictionary.Translate(Description+"_Descr");
			else
				return base.GetLocalizedDescription (Description);
			#endregion
		}
		#endregion
		
		[Category("EmployeeInfo")]
		public string FullName
		{
			get
			{
				return _Name;
			}
			set
			{
				if(value!=_Name)
				{
					_Name = value;
				}
			}
		}
		[Category("EmployeeInfo")]
		public int Age
		{
			get
			{
				return _Age;
			}
			set
			{
				if(value!=_Age)
				{
					_Age = value;
				}
			}
		}
		
		
	}

	/// <summary>
	/// For InstanceDescriptor targets it names the parameterless constructor with isComplete false,
	/// so the serializer emits a plain construction and then writes the property values separately.
	/// Other targets go to ExpandableObjectConverter, which shows the employee's properties as
	/// child rows.
	/// </summary>
	internal class Employee_Converter:ExpandableObjectConverter 
	{
		public override bool CanConvertTo(ITypeDescriptorContext context, 
			Type destType) 
		{
			if (destType == typeof(InstanceDescriptor)) 
			{
				return true;
			}

			return base.CanConvertTo(context, destType);
		}

		public override object ConvertTo(ITypeDescriptorContext context, 
			CultureInfo info, object value, Type destType) 
		{
			if (destType == typeof(InstanceDescriptor)) 
			{
				// The empty type array selects the public parameterless constructor; the value
				// argument is ignored, so every employee is described the same way.
				System.Reflection.ConstructorInfo ci 
					= typeof(Employee).GetConstructor(
					new Type[]{});

				return new InstanceDescriptor(ci, null, false);		    
			}

			return base.ConvertTo(context, info, value, destType);
		}
	}

	#region Collection
	/// <summary>
	/// Members act directly on InnerList, so the CollectionBase OnInsert and OnRemove hooks are not
	/// called. ArrayList rules apply: removing an absent item does nothing, RemoveAt and the
	/// indexer throw outside 0..Count-1, and AddRange throws on a null array.
	/// </summary>
	public class Employee_Collection: CollectionBase
	{
		public Employee_Collection(): base()
		{
			
		}
		public int Add(Employee e)
		{
			return InnerList.Add(e);
		}
		public void AddRange(Employee[] es)
		{
			InnerList.AddRange(es);
		}
		
		public void Remove(Employee e)
		{
			InnerList.Remove(e);
		}
		public void RemoveAt(int index)
		{
			InnerList.RemoveAt(index);
		}
		public bool Contains(Employee e)
		{
			return InnerList.Contains(e);
		}
		public Employee this[int index] 
		{
			get
			{
				return ((Employee)(InnerList[index]));
			}
			set
			{
				InnerList[index] = value;
			}
		}
		
	}
	#endregion

	#region Collection Editor
	public class Employees_CollectionEditorForm:CustomCollectionEditorForm
	{
		public Employees_CollectionEditorForm():base()
		{
			ImageList = ImageRes.ImageList;
		}
		/// <summary>
		/// Objects that are not Employee leave the item unchanged. Example: Age 16 gives red text
		/// with image 12, Age 18 gives black text with image 11, and the default -1 counts as under
		/// 18.
		/// </summary>
		protected override void SetProperties(TItem titem, object reffObject)
		{
			if(reffObject is Employee)
			{
				Employee e = (Employee) reffObject;
				titem.Text = e.FullName;
				if(e.Age<18)
				{
					titem.ForeColor = Color.Red;
					titem.ImageIndex = 12;
					titem.SelectedImageIndex = 12;
				}
				else
				{
					titem.ForeColor = Color.Black;
					titem.ImageIndex = 11;
					titem.SelectedImageIndex = 11;
				}
			}


		}
	}
	public class Employees_CollectionEditor: CustomCollectionEditor
	{

		/// <summary>
		/// Returns the Employees-specific form, which supplies each row's text, colour and image.
		/// </summary>
		protected override CustomCollectionEditorForm CreateForm()
		{
			return new Employees_CollectionEditorForm();
		}
	}

	#endregion

	#region FlatPropertyGrid class
	/// <summary>
	/// Only switches the toolbar to flat drawing; everything else is the stock PropertyGrid.
	/// </summary>
	public class FlatPropertyGrid : System.Windows.Forms.PropertyGrid
	{
		public FlatPropertyGrid()
		{
			this.DrawFlatToolbar = true;
		}
	}
	#endregion


	/// <summary>
	/// Uses the same IComponent handling as Company but has no localisation overrides and no
	/// Category attributes, so its properties use the default name, description and category.
	/// </summary>
	public class Person: DynamicTypeDescriptor, IComponent
	{

		#region Dynamic Properties
		string _Name=string.Empty;
		int _Age=-1;

		#endregion


		public string FullName
		{
			get
			{
				return _Name;
			}
			set
			{
				if(value!=_Name)
				{
					_Name = value;
				}
			}
		}
		public int Age
		{
			get
			{
				return _Age;
			}
			set
			{
				if(value!=_Age)
				{
					_Age = value;
				}
			}
		}


		#region Don't touch this
		public event EventHandler Disposed;
		#endregion


		#region "ISite" members
		private System.ComponentModel.ISite _Site;
		#endregion

		#region "Constructors"

		public Person()
		{
		}

		#endregion



		#region "Dispose"
		public virtual void Dispose()
		{
			#region Don't touch this
			if (Disposed != null)
			{
				Disposed(this, EventArgs.Empty);
			}
			#endregion
		}
		[Browsable(false)]
		public virtual System.ComponentModel.ISite Site
		{
			get
			{
				return _Site;
			}
			set
			{
				_Site = value;
			}
		}
		#endregion

	}
	#endregion

}
