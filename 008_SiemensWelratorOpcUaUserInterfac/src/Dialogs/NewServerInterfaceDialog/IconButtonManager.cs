using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using JetBrains.Annotations;
using Siemens.Automation.Basics;
using Siemens.Automation.Features;
using Siemens.Welrator.OpcUa.BusinessLogic.Wrapper;
using Siemens.Welrator.OpcUa.Resources;
using Siemens.Automation.Basics.Goto;

namespace Siemens.Welrator.OpcUa.UserInterface.Dialogs.NewServerInterfaceDialog
{
    /// <summary>
    ///     This class helps in managing the IconButtons as a group.
    ///     Whenever a new button is added, add its name to IconButtonsNames
    ///     and add its text to IconButtons Text
    /// </summary>
    internal class IconButtonManager : IObservable<string>, IObserver<string>, IDisposable
    {
        /// <summary>
        ///     List of Observers that was subscribed to IconButtons
        /// </summary>
        private readonly List<IObserver<string>> m_Observers = new List<IObserver<string>>();

        /// <summary>
        ///     Parent Panel for the IconButtons
        /// </summary>
        private readonly IParentControl m_ParentControl;

        /// <summary>
        ///     List of Disposables that may need to be disposed
        /// </summary>
        private readonly List<IDisposable> m_Disposables = new List<IDisposable>();

        /// <summary>
        ///     List of IconButtons
        /// </summary>
        private readonly Dictionary<string, ServerInterfaceIconButton> m_InterfaceIconButtons =
            new Dictionary<string, ServerInterfaceIconButton>();

        /// <summary>
        ///     Constructor for IconButtonManager
        /// </summary>
        /// <param name="resourceManager"></param>
        /// <param name="parent"></param>
        public IconButtonManager([NotNull] ComponentResourceManager resourceManager, [NotNull] IParentControl parent)
        {
            // The parent is stored before Create runs so that later activation and notifications
            // always have a panel to update.
            m_ParentControl = parent;
            Create(resourceManager);
        }

        /// <summary>
        ///     Creates the IconButtons for Server Interface Type Dialog
        /// </summary>
        /// <param name="resourceManager"></param>
        public void Create([NotNull] ComponentResourceManager resourceManager)
        {
            string[] iconButtonNames = NewServerInterfaceDialogConstants.IconButtonsNames;
            Dictionary<string, MultiLanguageString> iconButtonsText = NewServerInterfaceDialogConstants.IconButtonTexts;

            foreach (string iconButtonName in iconButtonNames)
            {
                //#OptInFeature
                if (FeatureSet.Current?.IsEnabled("OpcUa-WELRATOR-Interfaces-UI") != true &&
                    iconButtonName == "iconicButtonSI")
                {
                    continue;
                }

                // Skipping names already present lets Create be called again without duplicating
                // buttons or subscriptions.
                if (m_InterfaceIconButtons.ContainsKey(iconButtonName))
                {
                    continue;
                }

                // Every name in IconButtonsNames needs an entry in IconButtonTexts, otherwise this
                // lookup throws KeyNotFoundException.
                ServerInterfaceIconButton interfaceIconButton = new ServerInterfaceIconButton(
                    resourceManager, iconButtonName, iconButtonsText[iconButtonName]);

                // The subscription handle is kept so Dispose can detach this manager from every
                // button it created.
                IDisposable disposable = interfaceIconButton.Subscribe(this);
                m_Disposables.Add(disposable);

                m_InterfaceIconButtons.Add(iconButtonName, interfaceIconButton);
            }
        }

        /// <summary>
        ///     Search the list of IconButton by name
        /// </summary>
        /// <param name="name">IconButton name</param>
        /// <returns></returns>
        public ServerInterfaceIconButton Find(string name)
        {
            // Returns null for unknown names, including the button left out when the feature is
            // off.
            return !m_InterfaceIconButtons.ContainsKey(name) ? null : m_InterfaceIconButtons[name];
        }

        /// <summary>
        ///     Load the bitmap to the IconButton designated by the IconButton name.
        /// </summary>
        /// <param name="button">IconButton name</param>
        /// <param name="bitmap">Bitmap</param>
        public void LoadBitmap(string button, string bitmap)
        {
            Find(button)?.LoadBitmaps(bitmap);
        }

        /// <summary>
        ///     Activates the IconButton, which in turn affects the behavior of the server interface dialog
        /// </summary>
        /// <param name="button">IconButton Name</param>
        public void Activate(string button)
        {
            ServerInterfaceIconButton interfaceIconButton = Find(button);

            if (interfaceIconButton == null)
            {
                return;
            }

            // Activate sets the state without clearing the other buttons and without notifying
            // observers, unlike a click through OnNext.
            interfaceIconButton.SwitchState = true;
            UpdateParentControlProperties(button);
        }

        /// <summary>
        ///     Sets the switchstate as false for all the IconButtons.
        /// </summary>
        private void SetSwitchStateFalseForAllButtons()
        {
            foreach (KeyValuePair<string, ServerInterfaceIconButton> pair in m_InterfaceIconButtons)
            {
                pair.Value.SwitchState = false;
            }
        }

        /// <summary>
        ///     Sets the switch state of a particular IconButton to the given value.
        /// </summary>
        /// <param name="button">IconButton Name</param>
        /// <param name="switchState"></param>
        private void SetSwitchState(string button, bool switchState)
        {
            if (!m_InterfaceIconButtons.ContainsKey(button))
            {
                return;
            }

            m_InterfaceIconButtons[button].SwitchState = switchState;
        }

        /// <summary>
        ///     Each IconButton has a corresponding panel which is activated when the button is clicked.
        /// </summary>
        /// <param name="selectedButton">IconButton Name</param>
        private void UpdateParentControlProperties(string selectedButton)
        {
            m_ParentControl.CurrentSelectedIconButton = selectedButton;
            m_ParentControl.SetName(m_ParentControl.ServerInterfaceName);

            // Both lookups throw if the button name has no panel or the panel has no interface
            // type, so the two tables must stay in step.
            string panelName = NewServerInterfaceDialogConstants.PanelName[selectedButton];
            m_ParentControl.ServerInterfaceType =
                NewServerInterfaceDialogConstants.ServerInterfaceTypesDict[panelName];
            // Passing null sender and arguments reuses the parent's event handler to recompute
            // button enablement.
            m_ParentControl.EvaluateButtonState(null, null);
        }

        /// <summary>
        ///     Whenever someone subscripes to this class, the subscriber is put in the list of observers
        /// </summary>
        /// <param name="observer">Object that is subscribing</param>
        /// <returns>Disposable object, which on disposing removes the object from the list of observers</returns>
        public IDisposable Subscribe(IObserver<string> observer)
        {
            m_Observers.Add(observer);

            return new DisposeWrapper(() => m_Observers.Remove(observer));
        }

        /// <summary>
        ///     Whenever an IconButton is changed, this gets notified and
        ///     further notifies the other observers with the notification
        /// </summary>
        /// <param name="selectedButton">IconButton Name</param>
        public void OnNext(string selectedButton)
        {
            // Names without a panel are ignored before any state changes, so an unknown
            // notification leaves the selection untouched.
            if (!NewServerInterfaceDialogConstants.PanelName.ContainsKey(selectedButton))
            {
                return;
            }

            // All buttons are cleared first so that exactly one stays switched on after the click.
            SetSwitchStateFalseForAllButtons();

            string panelName = NewServerInterfaceDialogConstants.PanelName[selectedButton];

            SetSwitchState(selectedButton, true);
            UpdateParentControlProperties(selectedButton);

            // Observers receive the panel name, not the button name, for example
            // "TypeCompanionSpecification" for "iconicButtonCS".
            foreach (IObserver<string> observer in m_Observers)
            {
                observer.OnNext(panelName);
            }
        }

        /// <summary>
        ///     Called when the observer notification leads to some exception
        /// </summary>
        /// <param name="error"></param>
        public void OnError(Exception error)
        {
        }

        /// <summary>
        ///     Called when the observer notification is completed
        /// </summary>
        public void OnCompleted()
        {
        }

        /// <summary>
        ///     Disposes the disposables do the necessary clean up
        /// </summary>
        public void Dispose()
        {
            // Only the button subscriptions are released here; observers subscribed to this
            // manager are not removed.
            foreach (IDisposable disposable in m_Disposables)
            {
                disposable.Dispose();
            }

            m_Disposables.Clear();
        }
    }
}
