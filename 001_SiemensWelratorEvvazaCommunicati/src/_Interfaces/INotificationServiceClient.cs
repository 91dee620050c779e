using System;
using Siemens.Automation.ObjectFrame;
using Siemens.Automation.ObjectFrame.Meta;
using Siemens.Welrator.Evvaza.Communications.NotificationService;

namespace Siemens.Welrator.Evvaza.Communications._Interfaces
{
    /// <summary>
    /// The interface for the NotificationServiceClient.
    /// For Singleton-Implementation.
    /// </summary>
    internal interface INotificationServiceClient
    {
        /// <summary>
        /// Add a Notification
        /// </summary>
        /// <param name="coreObject">The CoreObject</param>
        /// <param name="delegateMethod">The Method that should be called on Events.</param>
        void Add(ICoreObject coreObject, EventHandler<NotificationEventArgs> delegateMethod);

        /// <summary>
        /// Remove a Notification
        /// </summary>
        /// <param name="coreObject">The CoreObject</param>
        /// <param name="delegateMethod">The Method that should be called on Events.</param>
        /// <returns>Was remove successfull</returns>
        bool Remove(ICoreObject coreObject, EventHandler<NotificationEventArgs> delegateMethod);

        /// <summary>
        /// Add a Notification
        /// </summary>
        /// <param name="typeId">The Id of the Type that should be watched for change events.</param>
        /// <param name="delegateMethod">The Method that should be called on Events.</param>
        void Add(TypeId typeId, EventHandler<NotificationEventArgs> delegateMethod);

        /// <summary>
        /// Remove a Notification
        /// </summary>
        /// <param name="typeId">The Id of the Type that should not be watched for change events.</param>
        /// <param name="delegateMethod">The Method that should be called on Events.</param>
        /// <returns>Was remove successfull</returns>
        bool Remove(TypeId typeId, EventHandler<NotificationEventArgs> delegateMethod);
    }
}
