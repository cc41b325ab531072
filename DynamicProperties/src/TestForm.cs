/*
 * Runs a demo window: a property grid showing a prebuilt Company, a language list and three
 * buttons that change property commands at run time. InitializeComponent builds two employees, a
 * company and a person between BeginInit and EndInit calls and gives each its category and
 * property commands. Every handler changes the culture or a command, then calls pg.Refresh so the
 * grid rebuilds its rows.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Globalization;
using System.Threading;
using System.ComponentModel.Design;
using System.ComponentModel.Design.Serialization;
using CustomControls.Win32Controls;
using CustomControls.HelperClasses;

namespace DynamicProperties
{
	public class TestForm : System.Windows.Forms.Form
	{
		private Company company;
		private Person person;
		private FlatPropertyGrid pg;
		private DropDownListBox lb_Language;
		private ToggleButton btn_Address;
		private ToggleButton btn_CompanyName;
		private PushButton btn_Employees;
		private GroupBox gp_PropertyControl;
	
		private Container components = null;

		/// <summary>
		/// Items and the initial selection are set before the handler is attached, so startup does
		/// not run lb_SelectedIndex_Changed.
		/// </summary>
		public TestForm()
		{
			 
			InitializeComponent();

			lb_Language.List.Items.Add("English");
			lb_Language.List.Items.Add("Romanian");
			lb_Language.List.Items.Add("Portugues");
			lb_Language.List.SelectedIndex = 0;
			lb_Language.List.SelectedIndexChanged+=new EventHandler(lb_SelectedIndex_Changed);
		}


		protected override void Dispose(bool disposing)
		{
			if( disposing )
			{
				if(components!=null)
					components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Main
		[STAThread]
		public static void Main()
		{
			
			Application.Run(new TestForm());

		}
		#endregion


		/// <summary>
		/// Employees join the company before company EndInit runs, so Company.EndInit reaches both;
		/// the person is configured but never assigned to the grid.
		/// </summary>
		private void InitializeComponent()
		{
			Employee e1 = new Employee();
			Employee e2 = new Employee();
			person = new Person();
			company = new Company();
			pg = new FlatPropertyGrid();
			lb_Language = new DropDownListBox();
			btn_Address = new ToggleButton();
			btn_CompanyName = new ToggleButton();
			btn_Employees = new PushButton();
			gp_PropertyControl = new GroupBox();
			((ISupportInitialize)(person)).BeginInit();
			((ISupportInitialize)(company)).BeginInit();
			((ISupportInitialize)(lb_Language)).BeginInit();
			gp_PropertyControl.SuspendLayout();
			SuspendLayout();
			// 
			// person
			// 
			person.Age = -1;
			person.CategoryCommands.AddRange(new CustomControls.HelperClasses.CategoryCommand[]	{
				  new CustomControls.HelperClasses.CategoryCommand("Misc",true)});
			person.FullName = "";
			person.PropertyCommands.AddRange(new CustomControls.HelperClasses.PropertyCommand[]	{
				  new CustomControls.HelperClasses.PropertyCommand("Age",true,false),
				  new CustomControls.HelperClasses.PropertyCommand("FullName",true,false)});
			// 
			// company
			// 
			company.Address = "12 Example Street";
			company.CategoryCommands.AddRange(new CustomControls.HelperClasses.CategoryCommand[]	{
				  new CustomControls.HelperClasses.CategoryCommand("CompanyInfo",true),
				  new CustomControls.HelperClasses.CategoryCommand("Employees",true)});
			company.CompanyName = "Master";
			
			e1.Age = 18;
			e1.CategoryCommands.AddRange(new CustomControls.HelperClasses.CategoryCommand[]	{
				  new CustomControls.HelperClasses.CategoryCommand("EmployeeInfo",true)});
			e1.FullName = "Tom Sawyer ";
			e1.PropertyCommands.AddRange(new CustomControls.HelperClasses.PropertyCommand[]	{
				  new CustomControls.HelperClasses.PropertyCommand("Age",true,false),
				  new CustomControls.HelperClasses.PropertyCommand("FullName",true,false)});
			
			e2.Age = 16;
			e2.CategoryCommands.AddRange(new CustomControls.HelperClasses.CategoryCommand[]	{
				  new CustomControls.HelperClasses.CategoryCommand("EmployeeInfo",true)});
			e2.FullName = "Huckleberry Finn ";
			e2.PropertyCommands.AddRange(new CustomControls.HelperClasses.PropertyCommand[]	{
				  new CustomControls.HelperClasses.PropertyCommand("Age",true,true),
				  new CustomControls.HelperClasses.PropertyCommand("FullName",true,false)});
			
			company.Employees.AddRange(new Employee[] {e1, e2});
			company.PropertyCommands.AddRange(new CustomControls.HelperClasses.PropertyCommand[]	{
				  new CustomControls.HelperClasses.PropertyCommand("Address",true,false),
				  new CustomControls.HelperClasses.PropertyCommand("CompanyName",true,false),
				  new CustomControls.HelperClasses.PropertyCommand("Employees",true,true)});
			// 
			// pg
			// 
			pg.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Right;
			pg.CommandsVisibleIfAvailable = true;
			pg.LargeButtons = false;
			pg.LineColor = SystemColors.ScrollBar;
			pg.Location = new Point(224, 8);
			pg.Name = "pg";
			pg.SelectedObject = company;
			pg.Size = new Size(240, 288);
			pg.TabIndex = 5;
			pg.Text = "propertyGrid1";
			pg.ViewBackColor = SystemColors.Window;
			pg.ViewForeColor = SystemColors.WindowText;
			// 
			// lb_Language
			// 
			lb_Language.Location = new Point(16, 32);
			lb_Language.Name = "lb_Language";
			lb_Language.Size = new Size(112, 20);
			lb_Language.TabIndex = 1;
			// 
			// btn_Address
			// 
			btn_Address.Location = new Point(16, 64);
			btn_Address.Name = "btn_Address";
			btn_Address.Size = new Size(168, 24);
			btn_Address.TabIndex = 2;
			btn_Address.Text = "Toggle \"Address.ReadOnly\"";
			btn_Address.Click += new EventHandler(btn_Address_Click);
			// 
			// btn_CompanyName
			// 
			btn_CompanyName.Location = new Point(16, 96);
			btn_CompanyName.Name = "btn_CompanyName";
			btn_CompanyName.Size = new Size(168, 24);
			btn_CompanyName.TabIndex = 3;
			btn_CompanyName.Text = "Toggle \"CompanyName.Visible\"";
			btn_CompanyName.Click += new EventHandler(btn_CompanyName_Click);
			// 
			// btn_Employees
			// 
			btn_Employees.Location = new Point(16, 128);
			btn_Employees.Name = "btn_Employees";
			btn_Employees.Size = new Size(168, 24);
			btn_Employees.TabIndex = 4;
			btn_Employees.Text = "Toggle Employees[0]";
			btn_Employees.Click += new EventHandler(btn_Employees_Click);
			// 
			// gp_PropertyControl
			// 
			gp_PropertyControl.Controls.AddRange(new Control[] {
																   btn_CompanyName,
																   btn_Employees,
																   lb_Language,
																   btn_Address});
			gp_PropertyControl.Location = new Point(8, 32);
			gp_PropertyControl.Name = "gp_PropertyControl";
			gp_PropertyControl.Size = new Size(200, 168);
			gp_PropertyControl.TabIndex = 0;
			gp_PropertyControl.TabStop = false;
			gp_PropertyControl.Text = "Dynamic Property";
			// 
			// TestForm
			// 
			AutoScaleBaseSize = new Size(5, 13);
			ClientSize = new Size(472, 301);
			Controls.AddRange(new Control[] {
												gp_PropertyControl,
												pg});
			Name = "TestForm";
			Text = "TestForm";
			((ISupportInitialize)(person)).EndInit();
			((ISupportInitialize)(company)).EndInit();
			((ISupportInitialize)(lb_Language)).EndInit();
			gp_PropertyControl.ResumeLayout(false);
			ResumeLayout(false);

		}

		private void lb_SelectedIndex_Changed(object sender, EventArgs e)
		{
			if(lb_Language.List.SelectedItem!= null)
			{
				// Unmatched entries keep en-US. Example: "Romanian" sets ro-RO as the current
				// thread's CurrentCulture, leaving CurrentUICulture unchanged.
				string locale = "en-US";
				if(lb_Language.List.SelectedItem.ToString()=="English")
					locale = "en-US";
				else if(lb_Language.List.SelectedItem.ToString()=="Romanian")
					locale = "ro-RO";
				else if(lb_Language.List.SelectedItem.ToString()=="Portugues")
					locale = "pt-PT";
				
				Thread.CurrentThread.CurrentCulture = new CultureInfo(locale);
				
				pg.Refresh();
			}
		}

		/// <summary>
		/// A command is created only when none exists for the name, so later clicks flip the
		/// existing flag instead of adding duplicates.
		/// </summary>
		private void btn_Address_Click(object sender, EventArgs e)
		{
			if(company.PropertyCommands.Contains("Address"))
				company.PropertyCommands["Address"].ReadOnly = (!company.PropertyCommands["Address"].ReadOnly);
			else
				company.PropertyCommands.Add(new PropertyCommand("Address",true,true));
					
			pg.Refresh();
		}

		private void btn_CompanyName_Click(object sender, EventArgs e)
		{
			if(company.PropertyCommands.Contains("CompanyName"))
				company.PropertyCommands["CompanyName"].Visible=(!company.PropertyCommands["CompanyName"].Visible);
			else
				company.PropertyCommands.Add(new PropertyCommand("CompanyName",false,false));

			pg.Refresh();
		}

		private void btn_Employees_Click(object sender, EventArgs e)
		{
			Employee e1 = null;
			// The count check keeps an empty collection from throwing on index 0; only the first
			// employee changes, and the grid refreshes only in that case.
			if(company.Employees.Count >0)
			{
				e1 = company.Employees[0];


				if(e1.PropertyCommands.Contains("Age"))
					e1.PropertyCommands["Age"].ReadOnly = (!e1.PropertyCommands["Age"].ReadOnly);
				else
					e1.PropertyCommands.Add(new PropertyCommand("Age",true,true));

				if(e1.PropertyCommands.Contains("FullName"))
					e1.PropertyCommands["FullName"].Visible=(!e1.PropertyCommands["FullName"].Visible);
				else
					e1.PropertyCommands.Add(new PropertyCommand("FullName",false,false));

				pg.Refresh();

			}

		}

	}
}
