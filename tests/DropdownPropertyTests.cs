/*
 * Drives OptionList through TypeDescriptor, as a property grid does. Its converter's list follows
 * NumberOfDynamicOptions, and reset and serialization follow the first option. The converter is
 * fetched once yet sees each rebuild, since it reads the shared array at every call.
 */
using System.ComponentModel;
using System.Linq;
using DropdownProperty;
using Xunit;

// GlobalClass.OptionStringArray is static and shared, so the tests that set it stay in this class.
public class DropdownPropertyTests
{
    static PropertyDescriptor OptionList(DropdownPropertyControl control)
    {
        return TypeDescriptor.GetProperties(control)["OptionList"];
    }

    [Fact]
    public void NumberOfDynamicOptionsRebuildsTheClampedDropDownList()
    {
        DropdownPropertyControl control = new DropdownPropertyControl();
        TypeConverter converter = OptionList(control).Converter;
        control.NumberOfDynamicOptions = 3;
        Assert.True(converter.GetStandardValuesSupported() && converter.GetStandardValuesExclusive());
        // Three gives four entries, one for each of 0 to 3, so the list holds the count plus one.
        Assert.Equal(new[] { "0 !", "1 \"", "2 #", "3 $" }, converter.GetStandardValues().Cast<string>());
        // -5 is clamped to 0, leaving one entry; later 150 is clamped to 100, leaving 101.
        control.NumberOfDynamicOptions = -5;
        Assert.Equal(0, control.NumberOfDynamicOptions);
        Assert.Single(converter.GetStandardValues());
        control.NumberOfDynamicOptions = 150;
        Assert.Equal(100, control.NumberOfDynamicOptions);
        Assert.Equal(101, converter.GetStandardValues().Count);
    }

    [Fact]
    public void OptionListDefaultsToTheFirstOptionAndSerializesOnlyAnother()
    {
        DropdownPropertyControl control = new DropdownPropertyControl();
        PropertyDescriptor property = OptionList(control);
        control.NumberOfDynamicOptions = 2;
        Assert.Equal("0 !", property.GetValue(control));
        property.SetValue(control, "2 #");
        Assert.Equal("2 #", control.OptionList);
        // Reset goes back to the first option, which counts as the default and isn't serialized,
        // unlike any other option.
        property.ResetValue(control);
        Assert.Equal("0 !", control.OptionList);
        Assert.False(property.ShouldSerializeValue(control));
        property.SetValue(control, "1 \"");
        Assert.True(property.ShouldSerializeValue(control));
    }
}
