/*
 * Runs the shown TestForm and checks what its controls do to the company in the grid named pg:
 * which properties a grid would list, their names, descriptions and read-only state, and the
 * employees' collection editor and converter. xUnit makes a new instance for each test, so each
 * test gets a fresh form that is disposed after it. The thread's culture is put back after each
 * test, so a culture changed in one test doesn't reach the next.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using CustomControls.Editors;
using CustomControls.Win32Controls;
using DynamicProperties;
using Xunit;

// TestForm as the program joins it: its controls by name, its company through the grid.
public class DynamicPropertiesTests : IDisposable
{
    TestForm form = new TestForm();
    CultureInfo culture = Thread.CurrentThread.CurrentCulture;

    public DynamicPropertiesTests()
    {
        // Showing the form raises its Load event and creates its handles, as running the program
        // would.
        form.Show();
    }

    public void Dispose()
    {
        form.Dispose();
        Thread.CurrentThread.CurrentCulture = culture;
    }

    /// <summary>
    /// Searches nested controls too; Single throws unless exactly one control has that name.
    /// </summary>
    T Find<T>(string name) where T : Control
    {
        return (T)form.Controls.Find(name, true).Single();
    }

    Company Company
    {
        // Read anew at each use, so this is whatever company the grid shows at that moment.
        get { return (Company)Find<PropertyGrid>("pg").SelectedObject; }
    }

    static PropertyDescriptorCollection Shown(object component)
    {
        // These are the properties a grid would list; Yes also matches properties with no
        // Browsable attribute, since that is its default.
        return TypeDescriptor.GetProperties(component, new Attribute[] { BrowsableAttribute.Yes });
    }

    [Fact]
    public void StartShowsTheCompanyInfoAndEmployeesOnly()
    {
        PropertyDescriptorCollection properties = Shown(Company);
        Assert.Equal(new[] { "Address", "CompanyName", "Employees" }, properties.Cast<PropertyDescriptor>().Select(p => p.Name).OrderBy(n => n));
        Assert.Equal("12 Example Street", properties["Address"].GetValue(Company));
        Assert.Equal("Master", properties["CompanyName"].GetValue(Company));
        Assert.Equal("CompanyInfo", properties["Address"].Category);
        Assert.Equal("Employees", properties["Employees"].Category);
        Assert.True(properties["Employees"].IsReadOnly);
        Assert.IsType<Employees_CollectionEditor>(properties["Employees"].GetEditor(typeof(System.Drawing.Design.UITypeEditor)));
    }

    [Fact]
    public void LanguageListTranslatesCaptionsAndDescriptions()
    {
        ComboBox list = Find<DropDownListBox>("lb_Language").List;
        // The second language gives the translated caption and description. Going back to the
        // first gives the plain name and an empty description, for employees too.
        list.SelectedIndex = 1;
        Assert.Equal("Adresă", Shown(Company)["Address"].DisplayName);
        Assert.Equal("Adresa companiei", Shown(Company)["Address"].Description);
        list.SelectedIndex = 0;
        Assert.Equal("Address", Shown(Company)["Address"].DisplayName);
        Assert.Equal("", Shown(Company)["Address"].Description);
        Assert.Equal("", Shown(Company.Employees[0])["Age"].Description);
    }

    [Fact]
    public void AddressButtonTogglesReadOnly()
    {
        // Each click flips the state, so a second click returns the property to how the form
        // started.
        Find<Button>("btn_Address").PerformClick();
        Assert.True(Shown(Company)["Address"].IsReadOnly);
        Find<Button>("btn_Address").PerformClick();
        Assert.False(Shown(Company)["Address"].IsReadOnly);
    }

    [Fact]
    public void CompanyNameButtonTogglesVisibility()
    {
        // A hidden property is missing from the list altogether, so the lookup gives null.
        Find<Button>("btn_CompanyName").PerformClick();
        Assert.Null(Shown(Company)["CompanyName"]);
        Find<Button>("btn_CompanyName").PerformClick();
        Assert.NotNull(Shown(Company)["CompanyName"]);
    }

    [Fact]
    public void EmployeesButtonTogglesTheFirstEmployee()
    {
        // Only the first employee changes, while the second still lists FullName, so the change is
        // per employee, not per type.
        Employee first = Company.Employees[0];
        Assert.False(Shown(first)["Age"].IsReadOnly);
        Find<Button>("btn_Employees").PerformClick();
        Assert.True(Shown(first)["Age"].IsReadOnly);
        Assert.Null(Shown(first)["FullName"]);
        Assert.NotNull(Shown(Company.Employees[1])["FullName"]);
        Find<Button>("btn_Employees").PerformClick();
        Assert.False(Shown(first)["Age"].IsReadOnly);
        Assert.NotNull(Shown(first)["FullName"]);
    }

    [Fact]
    public void CollectionEditorListsAddsAndRemovesEmployees()
    {
        Employee_Collection employees = Company.Employees;
        // The editor form is built and shown directly, without the grid's editor service.
        using (Employees_CollectionEditorForm editor = new Employees_CollectionEditorForm())
        {
            editor.Collection = employees;
            editor.Show();
            TreeView tree = editor.Controls.OfType<TreeView>().Single();
            TItem[] items = tree.Nodes.Cast<TItem>().ToArray();
            Assert.Equal(new[] { "Tom Sawyer ", "Huckleberry Finn " }, items.Select(i => i.Text));
            Assert.Equal(new[] { Color.Black, Color.Red }, items.Select(i => i.ForeColor));
            Assert.Equal(new[] { 11, 12 }, items.Select(i => i.ImageIndex));
            Button add = editor.Controls.OfType<Button>().Single(b => b.Text == "Add");
            Button remove = editor.Controls.OfType<Button>().Single(b => b.Text == "Remove");
            // Add appends a new employee to the collection itself and selects its node; the new
            // node is drawn red, like the second.
            add.PerformClick();
            Assert.Equal(3, employees.Count);
            Assert.Same(employees[2], tree.SelectedNode.Tag);
            Assert.Equal(Color.Red, tree.SelectedNode.ForeColor);
            tree.SelectedNode = tree.Nodes[0];
            // Removing the first node removes Tom from the collection, and the added employee is
            // left with an empty FullName.
            remove.PerformClick();
            Assert.Equal(new[] { "Huckleberry Finn ", "" }, employees.Cast<Employee>().Select(e => e.FullName));
            Assert.Equal(2, tree.Nodes.Count);
        }
    }

    [Fact]
    public void EmployeeConverterCreatesANewEmployee()
    {
        Employee first = Company.Employees[0];
        // IsComplete is false, so the descriptor alone doesn't hold the employee's values;
        // invoking it only makes a new Employee.
        InstanceDescriptor creation = (InstanceDescriptor)TypeDescriptor.GetConverter(first).ConvertTo(first, typeof(InstanceDescriptor));
        Assert.False(creation.IsComplete);
        Employee created = Assert.IsType<Employee>(creation.Invoke());
        Assert.NotSame(first, created);
    }
}
