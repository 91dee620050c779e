/*
 * An IconicButton in switch mode that sends its own Name to every subscribed observer when
 * clicked; IconButtonManager subscribes to each button this way and reacts by selecting it. The
 * four constructors differ only in whether they apply designer resources and whether they load
 * icons, and each one calls Initialize. LoadBitmaps maps an interface type name to an icon from
 * the resources, scales it to 48 by 48 pixels and uses that image for all five button states.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using JetBrains.Annotations;
using Siemens.Automation.Basics;
using Siemens.Automation.Features;
using Siemens.Automation.UI.Controls;
using Siemens.Welrator.OpcUa.BusinessLogic.Wrapper;
using Siemens.Welrator.OpcUa.Resources;
using Siemens.Automation.Basics.Goto;

namespace Siemens.Welrator.OpcUa.UserInterface.Dialogs.NewServerInterfaceDialog
{
    /// <summary>
    ///     Represents the ServerInterfaceIconButton.
    /// </summary>
    internal sealed class ServerInterfaceIconButton : IconicButton, IObservable<string>
    {
        /// <summary>
        /// These are constants because GetResource uses them as case labels, so the bitmap name
        /// passed to LoadBitmaps is an interface type string, not a button name.
        /// </summary>
        private const string s_CompanionSpec = NewServerInterfaceDialogConstants.s_TypeCompanionSpecification;
        private const string s_WelratorInterface = NewServerInterfaceDialogConstants.s_TypeWelratorInterface;

        private readonly List<IObserver<string>> m_Observers = new List<IObserver<string>>();

        public ServerInterfaceIconButton([NotNull] string controlName, [NotNull] MultiLanguageString buttonText)
        {
            Name = controlName;
            MultiLanguageText = buttonText;

            Initialize();
        }

        public ServerInterfaceIconButton(
            [NotNull] ComponentResourceManager resource,
            [NotNull] string controlName,
            [NotNull] MultiLanguageString buttonText)
        {
            Name = controlName;
            MultiLanguageText = buttonText;

            // Resources are applied before the lines below, so the Location override and
            // Initialize's layout, switch mode and alignment replace any values set by the
            // resources.
            resource.ApplyResources(this, controlName);

            //#OptInFeature
            if (FeatureSet.Current?.IsEnabled("OpcUa-WELRATOR-Interfaces-UI") != true &&
                controlName == "iconicButtonCS")
            {
                // When the feature is off, IconButtonManager skips the iconicButtonSI button, and
                // this moves the remaining button away from its resource-defined position.
                Location = new Point(19, 13);
            }

            Initialize();
        }

        public ServerInterfaceIconButton(
            [NotNull] string bitmapName,
            [NotNull] string controlName,
            [NotNull] MultiLanguageString buttonText)
        {
            Name = controlName;
            MultiLanguageText = buttonText;

            // Initialize runs before LoadBitmaps here, as in the last constructor, so the icons
            // are set on an already configured button.
            Initialize();
            LoadBitmaps(bitmapName);
        }

        public ServerInterfaceIconButton(
            [NotNull] ComponentResourceManager resource,
            [NotNull] string bitmapName,
            [NotNull] string controlName,
            [NotNull] MultiLanguageString buttonText)
        {
            Name = controlName;
            MultiLanguageText = buttonText;

            resource.ApplyResources(this, controlName);

            Initialize();
            LoadBitmaps(bitmapName);
        }

        /// <summary>
        ///     Load Bitmaps into the IconButtons
        /// </summary>
        /// <param name="bitmapName"></param>
        public void LoadBitmaps(string bitmapName)
        {
            // Each call builds its own Bitmap, so the five states hold separate instances of the
            // same image; a null from GetBitmap leaves that state without an icon.
            IconDefault = GetBitmap(bitmapName);
            IconDisabled = GetBitmap(bitmapName);
            IconDown = GetBitmap(bitmapName);
            IconNormal = GetBitmap(bitmapName);
            IconOver = GetBitmap(bitmapName);
        }

        /// <summary>
        ///     Basic Initialization for Buttons
        /// </summary>
        private void Initialize()
        {
            ButtonLayout = IconicButtonLayout.TextOptionalIconLeft;
            // Switch mode lets the button keep the SwitchState that IconButtonManager turns on for
            // the selected button and off for all the others.
            SwitchMode = true;
            TextAlign = ContentAlignment.MiddleCenter;
        }

        /// <summary>
        ///     Loads the Bitmaps into the IconButtons.
        /// </summary>
        /// <param name="iconname">Icon Name</param>
        /// <returns>Bitmap</returns>
        private Bitmap GetBitmap(string iconname)
        {
            Bitmap bitmap = null;

            // GetResource falls back to a default icon, so resource is null only if the resource
            // property itself returns null.
            object resource = GetResource(iconname);

            if (resource != null)
            {
                // The cast assumes the resource is an Icon. The source and the resized icon are
                // both disposed once ToBitmap has copied the image into a new Bitmap, which the
                // caller then owns.
                using (Icon icon = (Icon)resource)
                {
                    // Icon(Icon, Size) picks the image in the icon closest to 48 by 48 pixels.
                    using (Icon resizedIcon = new Icon(icon, new Size(48, 48)))
                    {
                        bitmap = resizedIcon.ToBitmap();
                    }
                }
            }

            return bitmap;
        }

        /// <summary>
        ///     Return object (resource) of type Icon based on the name.
        /// </summary>
        /// <param name="resourceName">Name of the Resource</param>
        /// <returns>Icon type object</returns>
        private object GetResource(string resourceName)
        {
            object resource = null;

            switch (resourceName)
            {
                case s_CompanionSpec:
                {
                    resource = Resources.BusinessLogic.ICO_PE_OPC_UA_ServerInterface;
                    break;
                }

                case s_WelratorInterface:
                {
                    resource = Resources.BusinessLogic.ICO_PE_OPC_UA_ServerInterface2;
                    break;
                }

                // Any unknown name, including a button name such as iconicButtonCS, gets the same
                // icon as the companion specification type.
                default:
                {
                    resource = Resources.BusinessLogic.ICO_PE_OPC_UA_ServerInterface;
                    break;
                }
            }

            return resource;
        }

        /// <summary>
        ///     When a button is clicked, it notifies the observers.
        /// </summary>
        /// <param name="e"></param>
        protected override void OnClick(EventArgs e)
        {
            // The base click handling runs first, and then the observers are notified. For
            // IconButtonManager, that notification clears every switch state, sets this button's
            // state and updates the parent dialog.
            base.OnClick(e);

            foreach (IObserver<string> observer in m_Observers)
            {
                // Observers receive the control Name, which IconButtonManager looks up in
                // PanelName; names missing from that map are ignored there.
                observer.OnNext(Name);
            }
        }

        /// <summary>
        ///     When the something subscribes to the button object, add the observer to the list.
        /// </summary>
        /// <param name="observer"></param>
        /// <returns>An object of type IDisposable that can un-subscribe.</returns>
        public IDisposable Subscribe(IObserver<string> observer)
        {
            // Subscribing the same observer twice adds it twice, so it is notified twice per click
            // until both subscriptions are disposed.
            m_Observers.Add(observer);

            // Disposing the wrapper removes this observer from the list, which is how
            // IconButtonManager.Dispose unsubscribes from each button.
            return new DisposeWrapper(() => m_Observers.Remove(observer));
        }
    }
}
