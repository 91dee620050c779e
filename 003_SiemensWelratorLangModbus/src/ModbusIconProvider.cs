/*
 * Supplies the task-card icon for Modbus entries by loading ICO_ModbusSmall from the resources and
 * passing it to the base Init.
 */
namespace Siemens.Welrator.Lang.Modbus
{
    #region Using Directives

    using System.Resources;
    using Tech.Framework.SPL;

    #endregion Using Directives

    /// <summary>
    /// The icon provider for the Modbus technology entries in the task card.
    /// </summary>
    internal class ModbusIconProvider : PnvIconProvider
    {
        #region Constructors

        public ModbusIconProvider()
        {
            var rm = new ResourceManager(typeof(Resource));
            object icon = null;

            // The first lookup goes by name through a ResourceManager, and the typed Resource
            // property is tried only if that lookup throws.
            try
            {
                icon = rm.GetObject($"ICO_ModbusSmall");
            }
            catch
            {
                if (icon == null)
                {
                    try
                    {
                        icon = Resource.ICO_ModbusSmall;
                    }
                    catch
                    {
                        icon = null;
                    }
                }
            }

            // If both attempts fail, or the lookup returns null without throwing, null is passed
            // to Init.
            Init((System.Drawing.Icon)icon);
        }

        #endregion Constructors
    }
}
