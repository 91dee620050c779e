namespace Siemens.Welrator.Evvaza.Communications.PGWizard.Controls
{
    using Siemens.Automation.Basics;
    using Siemens.Automation.CommonServices;
    using Siemens.Automation.UI.Controls;    
    using System;
    using System.Drawing;

    /// <summary>
    /// Shows the active icon while enabled and a greyed copy from the icon service while disabled,
    /// always in icon-only mode.
    /// </summary>
    internal class AutoGreyScaledButton : Button
    {
        private Image m_ActiveButtonImage;
        private Image m_InactiveButtonImage;
        private IIconService m_IconService;

        /// <summary>
        /// Default constructor for AutoGrayScaledButton.
        /// </summary>
        public AutoGreyScaledButton()
        {
        }

        /// <summary>
        /// Constructor with an image resource for the active state; the inactive image is derived by the icon service.
        /// </summary>
        /// <param name="imageResource">Image resource for active state</param>
        /// <param name="iconService">Service to get the inactive image</param>
        public AutoGreyScaledButton(ImageResource imageResource, IIconService iconService)
        {
            // Both arguments are checked first, because SetImageResource uses the icon service
            // straight away.
            if (imageResource == null)
            {
                throw new ArgumentNullException("imageResource", "activeImage must be a valid object reference.");
            }

            if (iconService == null)
            {
                throw new ArgumentNullException("iconService", "iconService must be a valid object reference.");
            }

            this.m_IconService = iconService;

            this.SetImageResource(imageResource);
        }

        /// <summary>
        /// Set the image resource of this button.
        /// </summary>
        /// <param name="buttonImageResource">Image resource to set</param>
        public void SetImageResource(ImageResource buttonImageResource)
        {
            // The images are created once here at 16 by 16, so toggling Enabled needs no new
            // lookup. Without an icon service no inactive image is derived.
            this.m_ActiveButtonImage = buttonImageResource.Bitmap(new Size(16, 16));
            this.m_InactiveButtonImage = this.m_IconService != null
                ? this.m_IconService.Inactive(buttonImageResource).Bitmap(new Size(16, 16))
                : null;

            this.UpdateIcon();
        }

        protected override void OnEnabledChanged(EventArgs e)
        {
            base.OnEnabledChanged(e);
            this.UpdateIcon();
        }

        private void UpdateIcon()
        {
            if (this.Enabled)
            {
                if (this.m_ActiveButtonImage != null)
                {
                    // A new bitmap copy is assigned each time, so IconNormal never holds the
                    // cached source image itself.
                    this.IconNormal = new Bitmap(this.m_ActiveButtonImage);
                    this.ShowIcon = ShowIcon.IconOnly;
                }
            }
            else
            {
                if (this.m_InactiveButtonImage != null)
                {
                    this.IconNormal = new Bitmap(this.m_InactiveButtonImage);
                    this.ShowIcon = ShowIcon.IconOnly;
                }
            }
        }
    }   
}
