using System.Collections.Generic;
using Siemens.Welrator.Lang.IdentManager.DOLExternal.Ident;
using Siemens.Welrator.PlcLanguages.TechnologicalService;

namespace Siemens.Welrator.Evvaza.Communications
{
    /// <summary>
    /// The syntax check of the CONNECT and ID pins (or the pins a support names) of a communication
    /// call: hands the actual parameters of these pins to every registered editor support, which passes
    /// them on to its wizard.
    /// </summary>
    internal class WizardLibElementSpecificSyntaxCheck : ILibElementSpecificSyntaxCheck
    {
        private static readonly List<IWizardLibElementSpecificSyntaxCheckCallBack> s_EditorSupports = new List<IWizardLibElementSpecificSyntaxCheckCallBack>();

        private IDictionary<string, int> m_PinsToBeChecked = new Dictionary<string, int>();

        /// <summary>The pins to check by name, with their one-based position in the call.</summary>
        internal IDictionary<string, int> PinsToBeChecked => m_PinsToBeChecked;

        internal static void RegisterEditorSupport(IWizardLibElementSpecificSyntaxCheckCallBack editorSupport)
        {
            lock (s_EditorSupports)
            {
                if (editorSupport != null && !s_EditorSupports.Contains(editorSupport))
                {
                    s_EditorSupports.Add(editorSupport);
                }
            }
        }

        internal static void UnregisterEditorSupport(IWizardLibElementSpecificSyntaxCheckCallBack editorSupport)
        {
            lock (s_EditorSupports)
            {
                s_EditorSupports.Remove(editorSupport);
            }
        }

        /// <summary>The pins to check by name, with their one-based position in the call.</summary>
        internal void SetListOfPinsToBeChecked(IDictionary<string, int> pinsToBeChecked)
        {
            m_PinsToBeChecked = pinsToBeChecked ?? new Dictionary<string, int>();
        }

        /// <summary>
        /// Collects the actual parameters of the pins to check and calls back the registered editor
        /// supports with them. False when a pin to check has no actual parameter.
        /// </summary>
        public bool CheckCall(IInstruction instruction, IList<IIdent> actualParameters)
        {
            var idents = new Dictionary<string, IIdent>();
            bool complete = true;
            foreach (KeyValuePair<string, int> pin in m_PinsToBeChecked)
            {
                if (actualParameters != null && pin.Value >= 1 && pin.Value <= actualParameters.Count && actualParameters[pin.Value - 1] != null)
                {
                    idents[pin.Key] = actualParameters[pin.Value - 1];
                }
                else
                {
                    complete = false;
                }
            }

            IWizardLibElementSpecificSyntaxCheckCallBack[] editorSupports;
            lock (s_EditorSupports)
            {
                editorSupports = s_EditorSupports.ToArray();
            }
            foreach (IWizardLibElementSpecificSyntaxCheckCallBack editorSupport in editorSupports)
            {
                editorSupport.WizardLibElementSpecificSyntaxCheckCallBack(idents);
            }
            return complete;
        }
    }
}
