namespace Siemens.Welrator.Evvaza.Communications
{
    /// <summary>Node types of interfaces the wizard lists, as the NodeType attribute of a node gives them.</summary>
    internal enum WizardListElementType
    {
        InterfaceRTF = 3
    }
}
