// Part of the stand-in for the host framework.

namespace Siemens.Automation.UI.Controls.PropertyViewControl
{
    public enum ControlType
    {
        None,
        CustomLayout,
        Label,
        ComboBox,
        DescriptiveLabel,
        ControlFacade,
        CheckBox,
        GraphicsContainer,
        TextBox,
        DataAccessComboBox,
        ComboBoxDialog,
        LABEL,
        TEXTBOX,
        CHECKBOX,
        COMBOBOX,
        GRID
    }
}
