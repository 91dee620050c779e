// Part of the stand-in for the host framework.

namespace Siemens.Automation.UI.Controls
{
    public enum ComboBoxDropDownListWidth
    {
        Auto,
        AutoSize,
        AutoWidth,
        DropDownListWidthIsOwnerWidth,
        DropDownListWidth_AdaptToCombobox,
        FormWidth,
        MinCbxEditor,
        Wide,
        Normal,
        OccupyComplete,
        Standard,
        ComboBoxWithTwoLanes,
        LargeSize,
        MaxiumWidth,
        Medium,
        Width3,
        WidthOfTheComboBox,
        Width_Based_On_Longest_ListItem
    }
}
