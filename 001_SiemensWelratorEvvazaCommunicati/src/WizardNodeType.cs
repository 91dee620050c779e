namespace Siemens.Welrator.Evvaza.Communications
{
    /// <summary>
    /// Node types the wizard asks for, as the NodeType attribute of a node gives them; Any selects
    /// nodes of every type.
    /// </summary>
    internal enum WizardNodeType
    {
        Any = 0,
        Local = 1,
        Broadcast = 2
    }
}
