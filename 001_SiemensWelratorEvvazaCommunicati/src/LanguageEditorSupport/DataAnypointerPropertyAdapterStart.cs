using Siemens.Automation.Basics.DataBinding;
using Siemens.Welrator.PlcLanguages.TechnologicalService;
using Siemens.Welrator.Lang.Model;
using Siemens.Welrator.Lang.API;
using Siemens.Welrator.Lang.API.TypeSystem;
using Siemens.Automation.DomainServices.Interfaces.Xml.Ddt;
using System;
using System.Text.RegularExpressions;
using Siemens.Automation.UI.Controls;
using System.Linq;
using Siemens.Welrator.PlcLanguages.PLInterface;
using Siemens.Welrator.PlcLanguages.TagService;
using Siemens.Automation.ObjectFrame;
using System.Collections;
using Siemens.Automation.DomainServices;
using Siemens.Automation.DomainServices.Interfaces;
using System.Globalization;
using Siemens.Welrator.PlcLanguages.BlockLogic;
using Siemens.Welrator.Evvaza.Communications._Enums;

namespace Siemens.Welrator.Evvaza.Communications.LanguageEditorSupport
{
	/// <summary>
	/// Start address adapter. It accepts an absolute DB or I/M/E address, or a tag name, and
	/// resolves it to an absolute address.
	/// </summary>
	internal class DataAnypointerPropertyAdapterStart : DataAnypointerTextBoxPropertyAdapter, IDataAnyPointerPropertyAdapterStartValue
	{
		public DataAnypointerPropertyAdapterStart(IWizardPropertyPageSupport propertyPageSupport, string propID, DataAnypointerPropertyContainer container)
			: base(propertyPageSupport, propID, container)
		{
		}

		#region Fields

		private const string s_RegStrAdress = "((([1-9]+[0-9]*)+)|([0-9]))\\.[0-7]";
		private const string s_EAZMAdress = "[MIE] *((([1-9]+[0-9]*)+)|([0-9]))\\.[0-7]";
		private const string s_DBAdress = "((?<DBPrefix>(DB *(?<DBNb>([1-9]+[0-9]*))))\\.DBX *((([1-9]+[0-9]*)+)|([0-9]))\\.[0-7])";
		private const string c_OneIdent = "([^!-/:-@\\[-`\\{-¿0-9\\s]|\\$.|\\$$|_([^!-/:-@\\[-`\\{-¿\\s]|\\$.))(_?[^!-/:-@\\[-`\\{-¿\\s]|_?\\$.|_?\\$$)*";
        /// <summary>
        /// Cached result of GetAdress. Each setter of Value or PropertyValue resets it to null so
        /// that the next call resolves again.
        /// </summary>
        private string m_Address;
		private readonly Regex m_DBRegex = new Regex(s_DBAdress);
		private readonly Regex m_EAZMRegex = new Regex(s_EAZMAdress);
		private readonly Regex m_IdentRegex = new Regex(c_OneIdent);

		#endregion //Fields

		public override object PropertyValue
		{
			get
			{
				return base.PropertyValue;
			}
			set
			{
                m_Address = null;
				base.PropertyValue = value;
			}
		}

        /// <summary>
        /// Determines whether the specified value is an ident.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <returns>
        /// 	<c>true</c> if the specified value is ident; otherwise, <c>false</c>.
        /// </returns>
        protected bool IsIdent(object value)
		{
			string input = value == null ? string.Empty : value.ToString().ToUpper(CultureInfo.InvariantCulture);
			// An identifier that contains "P#" is a pointer literal, not a symbol, so it does not
			// count as an ident.
			return m_IdentRegex.Match(input).Success && !input.Contains("P#");
		}

        /// <summary>
        /// Gets or sets the value.
        /// </summary>
        /// <value></value>
        public override string Value
        {
            get
            {
                return base.Value;
            }
            set
            {
                m_Address = null;
                base.Value = value;
            }
        }

		#region IDataAnyPointerPropertyAdapterStartValue Members

        /// <summary>
        /// Return the address of the value (if it is a DB, a memory area or a tag); returns null, if it is something else
        /// </summary>
        /// <returns></returns>
        public string GetAdress()
        {
            //caching needed, because at the end of this method, successfull tag names will be overwritten by
            //the tag address, not to find the already found tag again, at another location again we need the
            //tag name or DB new.

            if (m_Address != null)
                return m_Address;

            // Prefers Value and falls back to PropertyValue when Value is null or empty.
            string val = this.Value;
            if (string.IsNullOrEmpty(val))
            {
                val = this.PropertyValue as string;
            }

            if (string.IsNullOrEmpty(val))
            {
                return string.Empty;
            }
            else
            {
                // A tag lookup comes first, so a tag name resolves to the tag's logical address
                // with any leading "%" removed.
                m_Address = GetEAZMTagAdress(val);
                if (m_Address != null)
                {
                    return m_Address;
                }

                int dbNumber;
                // IsDBAddress removes a leading "%" from val, so both checks below see the address
                // without it. Example: "%DB5.DBX 2.3" is cached as "DB5.DBX 2.3".
                if (this.IsDBAddress(ref val, out dbNumber))
                {
                    m_Address = val;
                }

                var eazmMatch = m_EAZMRegex.Match(val);
                if (eazmMatch.Success)
                {
                    m_Address = val;
                }

                // Null when the value is neither a known tag nor a DB or I/M/E address.
                return m_Address;
            }
        }

		/// <summary>
		/// Gets a value indicating whether the Value represents a data block address.
		/// </summary>
		/// <value>
		/// 	<c>true</c> if this instance is data block; otherwise, <c>false</c>.
		/// </value>
		public bool IsDBAdress
		{
			get
			{
				int dbNumber;
				string val = this.Value;
				return this.IsDBAddress(ref val, out dbNumber);
			}
		}

		/// <summary>
		/// Is the address absolute or symbolic from an optimized DB?
		/// </summary>
		public bool IsAdressOrNameForOptimizedDB
		{
			get
			{
				string address = this.Value;
				if (string.IsNullOrEmpty(address))
				{
					return false;
				}

				int dbNumber;
				IBlockService blockService = m_PropertyContainer.BlockService;
				if (!IsDBAddress(ref address, out dbNumber))
				{
					return false;
				}

				// Exactly one DB with this number must exist in the target; none or several count
				// as not optimized.
				ICoreObject[] coreObjs = blockService.FindBlockByAddress(m_PropertyContainer.EnvironmentTarget, BlockClass.DB, dbNumber);

				if (coreObjs.Length != 1) return false;

				IBusinessLogicConnector businessLogicConnector = coreObjs[0] as IBusinessLogicConnector;
				if (businessLogicConnector == null)
				{
					return false;
				}

				IDataBlock db = businessLogicConnector.GetBusinessLogic("PlcLanguages.BlockLogic.BlockService") as IDataBlock;
				return db != null && db.GetBlockAttribute(BlockAttribute.Optimized);
			}
		}

		/// <summary>
		/// Whether the address is symbolic.
		/// Also returns true for plc-Tags
		/// </summary>
		public bool IsSymbolic
		{
			get
			{
				string address = this.Value;
				int iDB;
				return !this.IsDBAddress(ref address, out iDB);
			}
		}

		/// <summary>
		/// Check address for a DB-address and retrieve DB-number, if necessary.
		/// </summary>
		/// <param name="dbNumber">DB-Number, if available, else -1</param>
		/// <param name="address">adress</param>
		/// <returns>true is address is valid</returns>
		private bool IsDBAddress(ref string address, out int dbNumber)
		{
			if (address == null)
			{
				dbNumber = -1;
				return false;
			}
				

			if (address.StartsWith("%"))
			{
				address = address.Substring(1);
			}
			Match match = m_DBRegex.Match(address);
			if (match.Success)
			{
				Group group = match.Groups["DBNb"];
				if (group != null && group.Success)
				{
					// The DBNb group only matches digits starting with 1–9, so a failed parse is
					// possible only on int overflow.
					dbNumber = int.Parse(group.Value);
					return true;
				}
			}

			dbNumber = -1;
			return false;
		}

		private string GetEAZMTagAdress(string tag)
		{
            if (tag == null)
                return null;
                
            // Removes one surrounding double quote on each side, so a quoted "Motor" is looked up
            // as Motor.
            CleanName(ref tag);

			IList retVal = this.m_PropertyContainer.TagService.FindControllerTargetTagsByName(tag, m_PropertyContainer.EnvironmentTarget);

			if (retVal.Count == 0)
			{
				return null;
			}

			// When several tags share the name, the first one found is used.
			IBLTag varTag = (IBLTag)retVal[0];
			string address = varTag.LogicalAddress;

			if (address != null && address.StartsWith("%"))
			{
				address = address.Substring(1);
			}
            return address;
		}

		private static void CleanName(ref string name)
		{
			if (name.StartsWith("\""))
			{
				name = name.Substring(1);
			}

			if (name.EndsWith("\""))
			{
				name = name.Substring(0, name.Length - 1);
			}
		}

		/// <summary>
		/// Gets a value indicating whether the Value contains a identifier.
		/// </summary>
		/// <value>
		/// 	<c>true</c> if [contains ident]; otherwise, <c>false</c>.
		/// </value>
		public bool ContainsIdent
		{
			get
			{
				object value = this.Value;
				return base.ValidateValue(value) && this.IsIdent(value);
			}
		}
		#endregion //IDataAnyPointerPropertyAdapterStartValue Members

        #region IServiceProvider Members

        /// <summary>
        /// Gets the service object of the specified type.
        /// </summary>
        /// <param name="serviceType">Specifies the type of service object to get.</param>
        /// <returns>
        /// Returns IAutoCompletionSolutionProvider if so requested, else null.
        /// </returns>
        public override object GetService(Type serviceType)
        {
            if (serviceType == typeof(IAutoCompletionSolutionProvider))
            {
                string strKeyWord = String.Empty;
                // m_PropID here holds the prefixed form. Only Start.DATA requests the "DATA"
                // keyword set; all others use the default set.
                if (this.m_PropID == "TechFunc|Start.DATA")
                {
                    strKeyWord = "DATA";
                }
                IIntellisenseSupport intellisenseSupport = this.m_PropertyContainer.PropertyPageSupport.GetIntellisenseSupport(strKeyWord);
                if (intellisenseSupport != null)
                {
                    // The ADDR1–ADDR4 start fields get no completion provider even when
                    // intellisense support exists.
                    if (
                        (this.m_PropID == "TechFunc|Start.ADDR1") ||
                        (this.m_PropID == "TechFunc|Start.ADDR2") ||
                        (this.m_PropID == "TechFunc|Start.ADDR3") ||
                        (this.m_PropID == "TechFunc|Start.ADDR4")
                    )
                    {
                        return null;
                    }
                    else
                    {
                        return intellisenseSupport.SolutionProvider;
                    }
                }
            }
            return base.GetService(serviceType);
        }
        #endregion

    }
}
