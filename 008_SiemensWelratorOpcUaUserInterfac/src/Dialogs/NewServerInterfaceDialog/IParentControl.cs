/*
 * State shared across the new server interface dialog: the working context, the chosen server and
 * companion specification interface types, naming, imported file, comments, author, and flags for
 * add-and-new, detail view collapse and input validity.
 */
using Siemens.Automation.Basics;
using System;
using System.Windows.Forms;

namespace Siemens.Welrator.OpcUa.UserInterface.Dialogs.NewServerInterfaceDialog
{
  internal interface IParentControl
  {
    IWorkingContext WorkingContext { get; }

    BusinessLogic.ServerInterfaceTypes ServerInterfaceType { get; set; }

    BusinessLogic.ServerInterfaceTypes CompSpecInterfaceType { get; set; }

    string ServerInterfaceName { get; set; }

    string UserEnteredName { get; set; }

    string ImportedFile { get; set; }

    string Comments { get; set; }

    string Author { get; set; }

    /// <summary>
    /// Gets or sets the current selected icon button.
    /// </summary>
    /// <value>
    /// The current selected icon button.
    /// </value>
    object CurrentSelectedIconButton { get; set; }

    bool IsAddAndNewClicked { get; set; }

    bool IsDetailViewCollapsed { get; set; }

    bool AdditionalInfoIsValid { get; set; }

    bool ImportPathIsValid { get; set; }

    void SetName(string name);

    string GetName();

    /// <summary>
    /// Has the signature of an EventHandler, so it can be wired directly to control events.
    /// </summary>
    void EvaluateButtonState(object sender, EventArgs e);
  }
}
