using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using JetBrains.Annotations;
using Siemens.Automation.Features;
using Siemens.Automation.UI.Controls;
using Siemens.Welrator.OpcUa.BusinessLogic;
using Siemens.Welrator.OpcUa.UserInterface.Utilities;
using ComboBox = Siemens.Automation.UI.Controls.ComboBox;
using GroupBox = Siemens.Automation.UI.Controls.GroupBox;
using TextBox = Siemens.Automation.UI.Controls.TextBox;
using UserControl = Siemens.Automation.UI.Controls.UserControl;
using Siemens.Automation.Basics.Goto;

namespace Siemens.Welrator.OpcUa.UserInterface.Dialogs.NewServerInterfaceDialog
{
    /// <summary>
    /// This class holds the details controls.
    /// Each of the controls is added to the visual studio designer (=> resource renaming, translating).
    /// Upon initialization, all controls are hidden.
    /// If show is called, the detail control specified will be displayed.
    /// </summary>
    internal class DetailsControlManager
    {
        /// <summary>
        /// Used both as the resource key and as the control name, so the two must stay the same.
        /// </summary>
        private const string s_GroupBoxTypeDetails = "groupBoxTypeDetails";

        private readonly GroupBox m_GroupBoxTypeDetails = new GroupBox();

        private readonly IParentControl m_ParentControl;

        /// <summary>
        /// Taken from the companion specification control and passed on so that both detail
        /// controls and the name box get the same extra width.
        /// </summary>
        public int AdditionalWidthForTranslation { get; set; }

        public DetailsControlManager([NotNull] ComponentResourceManager resources, [NotNull] IParentControl parentControl)
        {
            m_ParentControl = parentControl;

            resources.ApplyResources(m_GroupBoxTypeDetails, s_GroupBoxTypeDetails);
            m_GroupBoxTypeDetails.Name = s_GroupBoxTypeDetails;

            var typeCompanionSpecification = new TypeCompanionSpecification(parentControl);
            AdditionalWidthForTranslation = typeCompanionSpecification.AdditionalWidthForTranslation;
            var typeWelratorInterface = new TypeWelratorInterface(parentControl, AdditionalWidthForTranslation);

            m_GroupBoxTypeDetails.Controls.Add(typeCompanionSpecification);
            m_GroupBoxTypeDetails.Controls.Add(typeWelratorInterface);
        }

        [NotNull]
        public GroupBox Host => m_GroupBoxTypeDetails;

        /// <summary>
        /// Hides all detail controls.
        /// </summary>
        public void HideAll()
        {
            // Only user controls are detail controls; any other child of the group box keeps its
            // visibility.
            IEnumerable<UserControl> details = m_GroupBoxTypeDetails?.Controls.OfType<UserControl>();
            
            if (details == null)
            {
                return;
            }

            foreach (var control in details)
            {
                control.Visible = false;
            }
        }

        /// <summary>
        /// Finds the specified control and returns it.
        /// </summary>
        /// <param name="detailControl">The name of the control (should be type name).</param>
        /// <returns>Desired ITypeDetailsControl.</returns>
        [CanBeNull]
        public ITypeDetailsControl Find([NotNull] string detailControl)
        {
            var controls = m_GroupBoxTypeDetails?.Controls.OfType<UserControl>();

            // The cast throws if a user control with this name does not implement
            // ITypeDetailsControl.
            return controls?.Where(control => control.Name == detailControl).Cast<ITypeDetailsControl>().FirstOrDefault();
        }

        /// <summary>
        /// Shows the specified control.
        /// </summary>
        /// <param name="detailControl">The name of the control (should be type name).</param>
        public void Show([NotNull] string detailControl)
        {
            // Everything is hidden first so that at most one details control is visible; an
            // unknown name leaves none visible.
            HideAll();
            Find(detailControl)?.Show();
        }

        /// <summary>
        /// Pre-fill import-fields in Details-View
        /// </summary>
        /// <param name="path">Last used file path</param>
        public void UpdateImportField(string path)
        {
            if (Find("TypeCompanionSpecification") is TypeCompanionSpecification typeCompanionSpecificationControl)
            {
                // Indexing with 0 throws when no control with this name exists, instead of
                // skipping it.
                if (typeCompanionSpecificationControl.Controls.Find("m_ImportFileTextBox", true)[0] is TextBox
                    importFileTextBox)
                {
                    typeCompanionSpecificationControl.ImportedFilePath = path;
                    importFileTextBox.Text = path;
                    // Also sets the parent's ImportedFile, so the OK button state and the import
                    // step see the restored path.
                    m_ParentControl.ImportedFile = path;
                }
            }
        }

        /// <summary>
        /// Pre-select the companion specification type in Details-View
        /// </summary>
        /// <param name="type">Last used companion specification type</param>
        public void UpdateCompanionSpecTypeSelection(string type)
        {
            if (Find("TypeCompanionSpecification") is TypeCompanionSpecification typeCompanionSpecificationControl)
            {
                if (typeCompanionSpecificationControl.Controls.Find("m_TypeComboBox", true)[0] is ComboBox comboBox)
                {
                    ServerInterfaceTypes serverInterfaceType;
                    if (FeatureSet.Current?.IsEnabled("OpcUa-Companion-Specification-Interfaces-UI") ?? false)
                    {
                        // A null type throws here; any value other than the remote namespace name
                        // selects the reference interface.
                        if (type.Equals(ServerInterfaceTypes.RemoteInterfaceNamespace.ToString()))
                        {
                            comboBox.SelectedIndex = 0;
                            serverInterfaceType = ServerInterfaceTypes.RemoteInterfaceNamespace;
                        }
                        else
                        {
                            comboBox.SelectedIndex = 1;
                            serverInterfaceType = ServerInterfaceTypes.ReferenceServerInterface;
                        }
                    }
                    else
                    {
                        // With the feature off, index 0 is selected but paired with the reference
                        // type, unlike the branch above.
                        comboBox.SelectedIndex = 0;
                        serverInterfaceType = ServerInterfaceTypes.ReferenceServerInterface;
                    }
                    
                    m_ParentControl.CompSpecInterfaceType = serverInterfaceType;
                }
            }
        }
    }
}
