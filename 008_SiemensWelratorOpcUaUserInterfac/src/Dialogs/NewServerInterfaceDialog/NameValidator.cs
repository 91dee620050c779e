/*
 * Compares a candidate name with the Name of each object in a collection. Validation uses the
 * collection given to the constructor, while name generation uses the collection passed to that
 * call. The checks run in order (empty, characters, uniqueness), so the first failure sets the
 * error type. Objects whose Name is null are skipped.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Siemens.Automation.ObjectFrame;
using Siemens.Welrator.OpcUa.BusinessLogic;
using Siemens.Welrator.OpcUa.BusinessLogic.Base;

namespace Siemens.Welrator.OpcUa.UserInterface.Dialogs.NewServerInterfaceDialog
{
    /// <summary>
    /// Checks the name of a new server interface against the existing ones of the controller:
    /// it must not be empty, must hold no invalid character and must be unique (ignoring case).
    /// </summary>
    internal class NameValidator
    {
        private const string s_DefaultName = "ServerInterface";
        /// <summary>
        /// Besides quotes, slashes and wildcard signs, the set holds '.', tab, CR and LF, so
        /// "Iface.1" fails with SyntaxError.
        /// </summary>
        private static readonly char[] s_InvalidCharacters = { '"', '\\', '/', ':', '*', '?', '<', '>', '|', '.', '\t', '\r', '\n' };

        private readonly IOpcUaService m_OpcUaService;
        private readonly ICoreObjectCollection m_ExistingServerInterfaces;

        public NameValidator(IOpcUaService opcUaService, ICoreObjectCollection existingServerInterfaces)
        {
            m_OpcUaService = opcUaService;
            m_ExistingServerInterfaces = existingServerInterfaces;
        }

        public bool IsValidServerInterfaceName(string name, out ErrorType errorType)
        {
            // A name of only whitespace, such as "   ", gives IsEmpty rather than SyntaxError,
            // because this check runs first.
            if (string.IsNullOrWhiteSpace(name))
            {
                errorType = ErrorType.IsEmpty;
                return false;
            }
            if (name.IndexOfAny(s_InvalidCharacters) >= 0)
            {
                errorType = ErrorType.SyntaxError;
                return false;
            }
            // The comparison ignores case, so "serverinterface_1" clashes with
            // "ServerInterface_1". A null collection yields no names, so any well-formed name
            // passes.
            if (ExistingNames(m_ExistingServerInterfaces).Contains(name, StringComparer.OrdinalIgnoreCase))
            {
                errorType = ErrorType.NameIsNotUnique;
                return false;
            }
            errorType = ErrorType.None;
            return true;
        }

        /// <summary>
        /// The default name with the first number not taken: "ServerInterface_1", "_2", ...
        /// </summary>
        public string GetUniqueServerInterfaceName(ICoreObjectCollection existingServerInterfaces)
        {
            // Counts up from 1 until a suffix is free. With "ServerInterface_1" and
            // "serverinterface_2" present, it returns "ServerInterface_3". A bare
            // "ServerInterface" never blocks a number.
            var names = new HashSet<string>(ExistingNames(existingServerInterfaces), StringComparer.OrdinalIgnoreCase);
            int number = 1;
            while (names.Contains(s_DefaultName + "_" + number))
            {
                number++;
            }
            return s_DefaultName + "_" + number;
        }

        private static IEnumerable<string> ExistingNames(ICoreObjectCollection serverInterfaces)
        {
            // A null collection gives an empty sequence. Cast throws if an element is not an
            // ICoreObject.
            return serverInterfaces?.Cast<ICoreObject>().Select(o => o.Name).Where(n => n != null) ?? Enumerable.Empty<string>();
        }
    }
}
