using Siemens.Automation.UI.Controls;
using System;

namespace Siemens.Welrator.OpcUa.UserInterface.ButtonPanel
{
    /// <summary>
    /// The button panel interface.
    /// </summary>
    internal interface IButtonPanel : IServiceProvider
    {
        /// <summary>
        /// Creates this instance.
        /// </summary>
        /// <returns>The button panel.</returns>
        Panel Create();

        /// <summary>
        /// Updates the URI.
        /// </summary>
        /// <param name="goingOnline">If set to <c>true</c> [going online].</param>
        void UpdateUri(bool goingOnline);

        /// <summary>
        /// Gets or sets the visibility.
        /// </summary>
        /// <value>
        /// The visibility.
        /// </value>
        bool Visible { get; set; }

        /// <summary>
        /// Gets or sets the enabled.
        /// </summary>
        /// <value>
        /// The enabled.
        /// </value>
        bool Enabled { get; set; }

        /// <summary>
        /// Keep IsOnline in step with the connection reported here.
        /// </summary>
        void SetOnlineStatus(bool isOnline);
        bool IsOnline { get; }
        /// <summary>
        /// Id of the core object the panel acts on.
        /// </summary>
        string CoreObjectId { get; }
        void Undo();
        string ServerAddress { get; }
        /// <summary>
        /// Typed service lookup next to the IServiceProvider form; returns a reference type or
        /// null.
        /// </summary>
        T GetService<T>() where T : class;
    }
}
