namespace Siemens.Welrator.Evvaza.Communications._Enums
{
    /// <summary>
    /// The EventUpdateMode represents an indicator who fired the Event.
    /// </summary>
    enum EventUpdateMode
    {
        /// <summary>
        /// The source of the Event is the user interface (dialog).
        /// </summary>
        UserMode,
        /// <summary>
        /// The source of the event is the business logic.
        /// </summary>
        BuisnessLogicMode,
    }
}
