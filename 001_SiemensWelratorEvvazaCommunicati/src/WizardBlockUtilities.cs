/*
 * Static helpers that read and write connection data blocks in a PLC program through the core
 * object model. They collect the instance DBs of several connection types, read member values by
 * name or access path, build and match ANY-pointer strings, and classify or set a DB's subtype
 * from its type-object id. Value reads go one of two ways: lookups on IMemberDataView with
 * AccessPath values from BuildAccessPath, or a recursive name scan of IMemberStructuralView with
 * start values switched on. GetDBNameForAnyPointer parses the three-part string that
 * GetConnectAnyPointer builds. GetDbType strips the namespaced subtype that SetDbSubtype writes.
 * Guarded early returns yield an empty string, null, false or an empty list when an input, service
 * or attribute is missing.
 */
using System;
using Siemens.Welrator.HwConfiguration.Meta.Attributes;
using Siemens.Welrator.Lang.Model.Blocks;
using System.Collections.Generic;
using System.Globalization;
using Siemens.Automation.Basics.DataBinding;
using Siemens.Automation.ObjectFrame;
using Siemens.Welrator.Evvaza.Communications._Constants;
using Siemens.Welrator.PlcLanguages.Public.BlockInterface;
using System.Linq;
using Siemens.Welrator.Evvaza.Communications.WizardBase;

namespace Siemens.Welrator.Evvaza.Communications
{
    /// <summary>
    /// Helper class for Wizard Block utilities
    /// </summary>
    public static class WizardBlockUtilities
    {
        #region network relevant creation

        /// <summary>
        /// Gets udts which are relevant for a network
        /// </summary>
        /// <param name="target"></param>
        /// <param name="blockService"></param>
        /// <returns></returns>
        internal static List<ICoreObject> GetRelevantUdts(ICoreObject target, WizardBlockService blockService)
        {
            // The list is created first so that every early exit still hands back an empty,
            // non-null list rather than null.
            List<ICoreObject> relevantUdtCollection = new List<ICoreObject>();

            if (blockService == null)
            {
                return relevantUdtCollection;
            }
            if (target == null)
            {
                return relevantUdtCollection;
            }
            // Collecting global udt instance dbs
            using (ICoreObjectCollection globalUdtInstanceDbCollection =
                blockService.GetUdtInstanceDbs(target, "Global_DB"))
            {
                // A null collection for one type is skipped so the types queried after it are
                // still gathered; each collection is disposed by its using block once its items
                // have been copied into the list.
                if (globalUdtInstanceDbCollection != null)
                {
                    relevantUdtCollection.AddRange(globalUdtInstanceDbCollection.Cast<ICoreObject>());
                }
            }

            // Collecting local udt instance dbs
            using (ICoreObjectCollection localIPv4UdtInstanceDbCollection =
                blockService.GetUdtInstanceDbs(target, "TCON_IP_v4"))
            {
                if (localIPv4UdtInstanceDbCollection != null)
                {
                    relevantUdtCollection.AddRange(localIPv4UdtInstanceDbCollection.Cast<ICoreObject>());
                }
            }

            // Collecting local RFC udt instance dbs
            using (ICoreObjectCollection localRFCUdtInstanceDbCollection =
                blockService.GetUdtInstanceDbs(target, "TCON_IP_RFC"))
            {
                if (localRFCUdtInstanceDbCollection != null)
                {
                    relevantUdtCollection.AddRange(localRFCUdtInstanceDbCollection.Cast<ICoreObject>());
                }
            }

            // Collecting param udt instance dbs
            using (ICoreObjectCollection paramUdtInstanceDbCollection =
                blockService.GetUdtInstanceDbs(target, "TCON_Param"))
            {
                if (paramUdtInstanceDbCollection != null)
                {
                    relevantUdtCollection.AddRange(paramUdtInstanceDbCollection.Cast<ICoreObject>());
                }
            }

            // Collecting par udt instance dbs
            using (ICoreObjectCollection parUdtInstanceDbCollection =
                blockService.GetUdtInstanceDbs(target, "TCON_Par"))
            {
                // Because this is the last type queried, returning here gives the same result as
                // falling through; the using block still disposes the collection on the early
                // return.
                if (parUdtInstanceDbCollection == null)
                {
                    return relevantUdtCollection;
                }
                relevantUdtCollection.AddRange(parUdtInstanceDbCollection.Cast<ICoreObject>());
            }
            return relevantUdtCollection;
        }

        /// <summary>
        /// Gets the instance db name
        /// </summary>
        /// <param name="udtDb"><seealso cref="ICoreObject"/> instance db</param>
        /// <returns></returns>
        internal static string GetUdtDbName(ICoreObject udtDb)
        {
            // Returns null, not an empty string, when there is no object or no core attribute set,
            // so callers must null-check the name.
            if (udtDb == null)
            {
                return null;
            }
            ICoreAttributes coreAttributes =
                udtDb.GetAttributeSet(typeof(ICoreAttributes)) as ICoreAttributes;
            if (coreAttributes == null)
            {
                return null;
            }

            return coreAttributes.Name;
        }

        /// <summary>
        /// return value of the parameter named 'parameterName' from a graph of DB
        /// </summary>
        /// <param name="coreObjectDb"></param>
        /// <param name="parameterName"></param>
        internal static string GetValueFromStandardDb(ICoreObject coreObjectDb, string parameterName)
        {
            // An empty child name and indices of -1 make BuildAccessPath produce a single-segment
            // path with no array index.
            return GetValueFromStandardDb(coreObjectDb, parameterName, string.Empty, -1, -1);
        }

        /// <summary>
        /// return value of the parameter named 'parameterName' from a graph of DB
        /// </summary>
        /// <param name="coreObjectDb"></param>
        /// <param name="parameterName">For multi-dim arrays: outer dimension</param>
        /// <param name="childName">For multi-dim arrays: inner dimension</param>
        /// <param name="arrayIndex">For multi-dim arrays: for outer dimension </param>
        /// <param name="childArrayIndex">For multi-dim arrays: for inner dimension</param>
        /// <returns></returns>
        internal static string GetValueFromStandardDb(ICoreObject coreObjectDb, string parameterName, string childName, int arrayIndex, int childArrayIndex)
        {
            // A deleted object is treated like a missing one, so its members are never looked up.
            if (coreObjectDb == null || coreObjectDb.IsDeleted || parameterName == null)
            {
                return string.Empty;
            }
            var memberDataView = coreObjectDb.GetService<IMemberDataView>();
            if (memberDataView == null)
            {
                return string.Empty;
            }

            // Indices here are zero-based and BuildAccessPath adds 1; for example ("Param",
            // "Child", -1, 2) builds the path Param then Child[3].
            var accessPath = BuildAccessPath(parameterName, childName, arrayIndex, childArrayIndex);
            var result = memberDataView.Lookup(accessPath);
            if (result.State != AccessLookupResult.Valid)
            {
                // If the direct path is not valid, the same member is looked for one level down
                // under ConnectionData; the outer array index stays on the first segment, so
                // ("Param", "Child", -1, 2) becomes ConnectionData, Param, Child[3].
                accessPath = BuildAccessPath("ConnectionData", parameterName, childName, arrayIndex, -1, childArrayIndex);
                result = memberDataView.Lookup(accessPath);
                if (result.State != AccessLookupResult.Valid)
                {
                    return string.Empty;
                }
            }
            // The value comes from the snapshot source, unlike GetValueFromGlobalDb, which reads
            // start values.
            return result.Member.GetValue(ValueSource.Snapshot);
        }

        /// <summary>
        /// return value of the parameter named 'parameterName' from a graph of DB
        /// </summary>
        /// <param name="coreObjectDb">GlobalConnectionDB</param>
        /// <param name="parameterName"></param>
        /// <returns></returns>
        internal static string GetValueFromGlobalDb(ICoreObject coreObjectDb, string parameterName)
        {
            // An array index of -1 asks for the whole member: its display value, or all its
            // children's start values joined with dots.
            return GetValueFromGlobalDb(coreObjectDb, parameterName, -1, -1);
        }

        /// <summary>
        /// return value of the parameter named 'parameterName' from a graph of DB
        /// </summary>
        /// <param name="coreObjectDb">GlobalConnectionDB</param>
        /// <param name="parameterName">For multi-dim arrays: outer dimension</param>
        /// <param name="arrayIndex">For multi-dim arrays: for outer dimension</param>
        /// <param name="childArrayIndex">For multi-dim arrays: for inner dimension</param>
        /// <returns></returns>
        internal static string GetValueFromGlobalDb(ICoreObject coreObjectDb, string parameterName, int arrayIndex, int childArrayIndex)
        {
            if (coreObjectDb == null || coreObjectDb.IsDeleted || parameterName == null)
            {
                return string.Empty;
            }

            IMemberStructuralView dbInterfaceAccessor =
                coreObjectDb.GetBlockInterfaceService<IMemberStructuralView>();
            if (dbInterfaceAccessor == null)
            {
                return string.Empty;
            }
            bool found = false;
            IMember targetMember = null;

            // Start-value elements are switched on in the structural view before any member is
            // scanned or read.
            dbInterfaceAccessor.SwitchViewElements(ViewElements.StartValue, true);

            // Loop through all members
            foreach (IMember member in MemberUtilities.RecursiveAll<IMember>(dbInterfaceAccessor, null))
            {
                // The match ignores case through invariant upper-casing and stops at the first hit
                // in recursive order, so a nested member can be returned if it shares the name.
                if (member.Name.ToUpper(CultureInfo.InvariantCulture) != parameterName.ToUpper(CultureInfo.InvariantCulture))
                {
                    continue;
                }
                targetMember = member;
                found = true;
                break;
            }

            if (!found)
            {
                return string.Empty;
            }

            // Just the value of main member (Bool, array[*] of Bool...) are needed in this function.
            string retVal = targetMember.DisplayValue;
            // Scalar members and arrays such as an array of Bool usually carry a display value,
            // and that value is returned as is.
            if (retVal != null)
            {
                return retVal;
            }

            IPropertyContainer iMemberPropertyContainer = null;
            // A fresh data view with no extra elements is created, and the same member is found
            // again by its id to reach its children.
            IMemberRoot root = ((IMemberBase)targetMember).MemberView.CreateDataView(ViewElements.None);
            IMember findMember = root.Find(((IMemberBase)targetMember).MemberID);

            // A member with no children yields null here, while the earlier failures yield an
            // empty string.
            if (findMember == null || findMember.ChildrenCount <= 0)
            {
                return null;
            }
            // Here arrayIndex is used as a zero-based position in Children, with no +1 as in
            // BuildAccessPath; an index at or past ChildrenCount returns null.
            if (arrayIndex >= 0)
            {
                if (findMember.ChildrenCount <= arrayIndex)
                {
                    // Incorrect parameter given.
                    return null;
                }
                // member is an array, return the value of the indicated children member
                if (findMember.Children != null)
                {
                    var iMember = findMember.Children[arrayIndex];
                    if (iMember != null)
                        iMemberPropertyContainer = (IPropertyContainer)iMember.GetService(typeof(IPropertyContainer));
                }
                if (iMemberPropertyContainer != null)
                {
                    // The start value is read through the property container's StartValue entry
                    // and converted with ToString.
                    retVal = iMemberPropertyContainer["PlcLanguages.BlockInterfaceService.StartValue"].PropertyValue.ToString();
                }
            }
            else
            {
                string childVal = string.Empty;
                // member is a struct, return its children values in a single string
                for (int i = 0; i < findMember.ChildrenCount; i++)
                {
                    // get start value, not snapshot value
                    if (findMember.Children != null)
                    {
                        var iMember = findMember.Children[i];
                        if (iMember != null)
                            iMemberPropertyContainer = (IPropertyContainer)iMember.GetService(typeof(IPropertyContainer));
                    }
                    if (iMemberPropertyContainer != null &&
                        iMemberPropertyContainer["PlcLanguages.BlockInterfaceService.StartValue"].PropertyValue != null)
                    {
                        childVal += iMemberPropertyContainer["PlcLanguages.BlockInterfaceService.StartValue"].PropertyValue;
                    }
                    // The separator is appended whether or not a value was added, so children
                    // holding 1, no value and 3 give "1..3".
                    if (findMember.Children != null && i + 1 != findMember.Children.Count)
                    {
                        childVal += ".";
                    }
                }
                return childVal;
            }
            return retVal;
        }

        #endregion

        /// <summary>
        /// Finds the name of the TCON_Par instance DB whose generated ANY pointer matches
        /// dbAnyPointer in its first two dot-separated parts; returns an empty string when nothing
        /// matches or an input is missing.
        /// </summary>
        internal static string GetDBNameForAnyPointer(WizardBlockService blockService, ICoreObject localTarget, string dbAnyPointer)
        {
            if (blockService == null || localTarget == null || string.IsNullOrEmpty(dbAnyPointer))
            {
                return string.Empty;
            }

            // P#DBx0.0 BYTE 64
            var anyElements = dbAnyPointer.Split('.');
            // A pointer such as "P#DB5.DBX0.0 BYTE 64" splits on dots into "P#DB5", "DBX0" and "0
            // BYTE 64"; any other part count cannot be compared and is rejected.
            if (anyElements.Length != 3)
            {
                return string.Empty;
            }

            // Only DBs of the TCON_Par type are searched.
            using (ICoreObjectCollection localconnCollection =
            blockService.GetUdtInstanceDbs(localTarget, "TCON_Par"))
            {
                if (localconnCollection == null)
                {
                    return string.Empty;
                }
                foreach (ICoreObject localConnDb in localconnCollection)
                {
                    // P#DBx0.0 BYTE 64
                    var connectPointerElements = GetConnectAnyPointer(localConnDb).Split('.');
                    // A DB whose pointer cannot be built, such as a non-DB block that yields an
                    // empty string, gives one part and is skipped.
                    if (connectPointerElements.Length != 3)
                    {
                        continue;
                    }
                    // P#DBx0.0 BYTE 64
                    if (
                        string.Compare(
                            anyElements[0].ToUpper(CultureInfo.InvariantCulture),
                            connectPointerElements[0].ToUpper(CultureInfo.InvariantCulture), StringComparison.Ordinal) != 0
                        ||
                        string.Compare(
                            anyElements[1].ToUpper(CultureInfo.InvariantCulture),
                            connectPointerElements[1].ToUpper(CultureInfo.InvariantCulture), StringComparison.Ordinal) != 0
                        )
                    {
                        continue;
                    }

                    // Only the DB number part and the DBX offset part are compared, both
                    // case-insensitively, so "P#DB5.DBX0.0 BYTE 64" matches the "P#DB5.dbx0.0 BYTE
                    // 64" built for DB 5. The third part is not compared, and the first matching
                    // DB that has a core attribute set wins.
                    ICoreAttributes coreAttribute = localConnDb.GetAttributeSet(typeof(ICoreAttributes)) as ICoreAttributes;
                    if (coreAttribute != null)
                    {
                        return coreAttribute.Name;
                    }
                }
            }
            return string.Empty;
        }

        /// <summary>
        /// Builds the ANY-pointer string for a DB from its block language and number, always with
        /// offset 0.0 and length BYTE 64; returns an empty string when the object, its source
        /// attributes or a DB language is missing.
        /// </summary>
        internal static string GetConnectAnyPointer(ICoreObject localUdt)
        {
            if (localUdt == null)
            {
                return string.Empty;
            }

            var generaldocAttr = (IGeneralBlockSourceData)localUdt.GetAttributeSet(typeof(IGeneralBlockSourceData));
            if (generaldocAttr == null)
            {
                return string.Empty;
            }

            // The language enum is turned into text and accepted only as "DB" or "db"; that same
            // text becomes the pointer prefix.
            var blocklanguage = generaldocAttr.BlockLanguage.ToString();
            var blocknumber = generaldocAttr.Number;
            if (blocklanguage != "DB" && blocklanguage != "db")
            {
                return string.Empty;
            }

            // For a DB numbered 12 the result is "P#DB12.dbx0.0 BYTE 64".
            return
                "P#" + blocklanguage +
                blocknumber.ToString(CultureInfo.InvariantCulture) + ".dbx0.0 BYTE 64";
        }

        /// <summary>
        /// Returns a short connection type name for a DB: either the last segment of its subtype,
        /// or a name chosen from its type-object id when the subtype is plain or global.
        /// </summary>
        internal static string GetDbType(ICoreObject dbCoreObject)
        {
            if (dbCoreObject == null)
            {
                return string.Empty;
            }

            // If no type-object attributes are found this stays "DB", which matches no case below
            // and so falls to the default of each switch.
            string dbTypeObjectId = "DB";
            var dbSubtype = WizardUtilities.GetSubTypeAsString(dbCoreObject);

            // Removing Namespace, if any
            if (dbSubtype.Length != 0 && dbSubtype.Contains("."))
            {
                // The namespace is removed after the last dot, so "DB.TO.COMM.TCON_IP_v4" becomes
                // "TCON_IP_v4".
                dbSubtype = dbSubtype.Substring(dbSubtype.LastIndexOf(".", StringComparison.Ordinal) + 1);
            }

            // A plain "DB" or "TCON_Global" subtype says nothing about the connection type, so the
            // type-object id decides it and any unmatched id gives "Unknown".
            if (dbSubtype == "DB" || dbSubtype == "TCON_Global")
            {
                ICoreTypeObjectAttributes coreTypeObjectAttributes = null;
                var typeObjectAttributes = dbCoreObject.GetAttributeSet(typeof(ICoreTypeObjectAttributes), false);
                if (typeObjectAttributes != null)
                {
                    coreTypeObjectAttributes = (ICoreTypeObjectAttributes)typeObjectAttributes;
                }

                if (coreTypeObjectAttributes != null)
                {
                    dbTypeObjectId = coreTypeObjectAttributes.TypeObjectId.ToString().ToUpper(CultureInfo.InvariantCulture);
                }

                // The id is upper-cased first so it compares against the upper-case literals
                // below.
                switch (dbTypeObjectId)
                {
                    case "B8D6AFD0-9E46-432C-B322-FFE2A692A401":
                        {
                            dbSubtype = "TCON_IP_v4";
                            break;
                        }
                    case "CCF43043-7595-48F5-8AF0-2B0FD11D846C":
                        {
                            dbSubtype = "TCON_IP_RFC";
                            break;
                        }
                    case "1AA538C3-78C4-451B-8B89-F52F7530E13F":
                        {
                            dbSubtype = "TCON_Par";
                            break;
                        }
                    case "D04F4E22-2189-4BEB-B955-CA2DF566BCB6":
                        {
                            dbSubtype = "TCON_Param";
                            break;
                        }
                    case "4DF15ADB-D912-4A3D-9BC9-629ACB6F7215":
                        {
                            dbSubtype = "TCON_Configured";
                            break;
                        }
                    case "00000000-0000-0000-0000-000000000000":
                        {
                            dbSubtype = WizardBlockService.GetDbMember(dbCoreObject, "ConnectionData").TypeName;
                            break;
                        }
                    default:
                        {
                            dbSubtype = "Unknown";
                            break;
                        }
                }
            }
            else
            {
                // A subtype that already names a type is still checked against the same known ids;
                // a matching id overrides the stripped name.
                ICoreTypeObjectAttributes coreTypeObjectAttributes = null;
                var typeObjectAttributes = dbCoreObject.GetAttributeSet(typeof(ICoreTypeObjectAttributes), false);
                if (typeObjectAttributes != null)
                {
                    coreTypeObjectAttributes = (ICoreTypeObjectAttributes)typeObjectAttributes;
                }
                if (coreTypeObjectAttributes != null)
                {
                    dbTypeObjectId = coreTypeObjectAttributes.TypeObjectId.ToString().ToUpper(CultureInfo.InvariantCulture);
                }

                switch (dbTypeObjectId)
                {
                    case "B8D6AFD0-9E46-432C-B322-FFE2A692A401":
                        {
                            dbSubtype = "TCON_IP_v4";
                            break;
                        }
                    case "CCF43043-7595-48F5-8AF0-2B0FD11D846C":
                        {
                            dbSubtype = "TCON_IP_RFC";
                            break;
                        }
                    case "1AA538C3-78C4-451B-8B89-F52F7530E13F":
                        {
                            dbSubtype = "TCON_Par";
                            break;
                        }
                    case "D04F4E22-2189-4BEB-B955-CA2DF566BCB6":
                        {
                            dbSubtype = "TCON_Param";
                            break;
                        }
                    case "4DF15ADB-D912-4A3D-9BC9-629ACB6F7215":
                        {
                            dbSubtype = "TCON_Configured";
                            break;
                        }
                    case "00000000-0000-0000-0000-000000000000":
                        {
                            dbSubtype = "TCON_IP_v4";
                            break;
                        }
                    default:
                        {
                            // An unmatched id keeps the stripped subtype, so "DB.TO.COMM.TCON_PAR"
                            // from SetDbSubtype comes back as "TCON_PAR" unless its id matches a
                            // case.
                            break;
                        }
                }

                // An empty subtype still reaches the caller as "Unknown" rather than an empty
                // string.
                if (dbSubtype.Length == 0)
                {
                    dbSubtype = "Unknown";
                }
            }
            return dbSubtype;
        }

        /// <summary>
        /// Writes a namespaced "DB.TO.COMM." subtype into the DB's core attributes, chosen by its
        /// type-object id; an unmatched id leaves the subtype as it was.
        /// </summary>
        internal static void SetDbSubtype(ICoreObject dbCoreObject)
        {
            if (dbCoreObject == null)
            {
                return;
            }
            var coreAttributes =
                (ICoreAttributes)dbCoreObject.GetAttributeSet(typeof(ICoreAttributes));
            if (coreAttributes == null)
            {
                return;
            }

            // The id is upper-cased so it compares with the literals in the cases.
            var typeObjectGuid = ((ICoreTypeObjectAttributes)dbCoreObject.GetAttributeSet(typeof(ICoreTypeObjectAttributes))).TypeObjectId.ToString().ToUpper(CultureInfo.InvariantCulture);
            switch (typeObjectGuid)
            {
                case "B8D6AFD0-9E46-432C-B322-FFE2A692A401":
                    {
                        coreAttributes.Subtype = "DB.TO.COMM.TCON_IP_v4";
                        break;
                    }
                case "CCF43043-7595-48F5-8AF0-2B0FD11D846C":
                    {
                        coreAttributes.Subtype = "DB.TO.COMM.TCON_IP_RFC";
                        break;
                    }
                case "4DF15ADB-D912-4A3D-9BC9-629ACB6F7215":
                    {
                        coreAttributes.Subtype = "DB.TO.COMM.TCON_Configured";
                        break;
                    }
                case "95AF0EB7-DDD6-4BCE-A0E1-26AF326FBA7A":
                    { 
                        // FDL subtype 
                        coreAttributes.Subtype = "DB.TO.COMM.TCON_FDL";
                        break;
                    }
                case "0000-0000": // ISOnativeDB UDT GUID
                    { 
                        coreAttributes.Subtype = "DB.TO.COMM.TCON_ISOnative";
                        break;
                    }
                case "00000000-0000-0000-0000-000000000000":
                    { 
                        coreAttributes.Subtype = "DB.TO.COMM.TCON_Global";
                        break;
                    }
                case "1AA538C3-78C4-451B-8B89-F52F7530E13F":
                    { 
                        coreAttributes.Subtype = "DB.TO.COMM.TCON_PAR";
                        break;
                    }
                case "D04F4E22-2189-4BEB-B955-CA2DF566BCB6": 
                    {
                        coreAttributes.Subtype = "DB.TO.COMM.TCON_Param";
                        break;
                    }
                default: 
                    {
                        break;
                    }
            }
        }

        /// <summary>
        /// Checks whether the subtype should be updated for this DB.
        /// The subtype has to be set when it is the plain "DB" subtype
        /// or when it carries a namespace that is not a DB namespace.
        /// </summary>
        /// <param name="dbCoreObject"></param>
        /// <param name="subType"></param>
        /// <returns></returns>
        internal static bool IsSubtypeSetNeeded(ICoreObject dbCoreObject, out string subType)
        {
            // subType starts as "DB" so the out value is defined even when the method returns
            // early.
            bool subtypeUpdateRequired = false;
            subType = "DB";

            var coreAttributes =
                (ICoreAttributes)dbCoreObject.GetAttributeSet(typeof(ICoreAttributes));
            if (coreAttributes == null)
            {
                return false;
            }

            bool trimNamespace = false;

            subType = coreAttributes.Subtype;
            if (subType.Length != 0 && subType.Contains("."))
            {
                // A dotted subtype is flagged for update when it does not carry a "DB." namespace;
                // "Other.TCON_X" gives true, while "DB.TO.COMM.TCON_IP_v4" gives false.
                trimNamespace = !subType.Contains("DB.");

                // Removing Namespace, if any
                subType = subType.Substring(subType.LastIndexOf(".", StringComparison.Ordinal) + 1);
            }
            // After stripping, subType holds only the last segment, for example "TCON_X" or
            // "TCON_IP_v4", whatever the result.
            if (subType == "DB" || trimNamespace)
            {
                subtypeUpdateRequired = true;
            }
            return subtypeUpdateRequired;
        }

        /// <summary>
        /// Type any pointer is like
        /// P#D04F4E22-2189-4BEB-B955-CA2DF566BCB6
        /// </summary>
        /// <param name="connectValue"></param>
        /// <returns></returns>
        internal static bool IsConnectValueAnyPointer(string connectValue)
        {
            // Null or empty input is rejected before the shared pattern is applied.
            if (string.IsNullOrEmpty(connectValue))
            {
                return false;
            }

            // The pattern is the shared s_Regex from WizardStringConstants; a match anywhere in
            // the string counts as success.
            return WizardStringConstants.s_Regex.Match(connectValue).Success;
        }

        /// <summary>
        /// Changes the GlobalConnDb:
        /// 1: Add a node
        /// 2: Change section member
        /// </summary>
        /// <param name="globalConnDb"></param>
        /// <param name="action"></param>
        /// <param name="propertyValue"></param>
        /// <param name="withCommand"></param>
        /// <param name="attributeType"></param>
        /// <param name="specialAttribute"></param>
        internal static void ChangeGlobalDb(ICoreObject globalConnDb, int action,
            object propertyValue, bool withCommand, Type attributeType, string specialAttribute = "")
        {
            // action selects the change: 1 adds a child under the first root node, 2 writes a
            // value into the member carried by propertyValue; any other value changes nothing.
            if (globalConnDb == null)
            {
                return;
            }

            // The string form is used only by action 1, as the value for the new node's creation
            // parameters.
            string propValStr = propertyValue.ToString();

            switch (action)
            {
                // Add Node
                case 1:
                    {
                        IMemberStructuralView view = globalConnDb.GetBlockInterfaceService<IMemberStructuralView>();
                        if (view == null)
                        {
                            break;
                        }

                        // specialAttribute goes in as the first creation parameter and the
                        // property value string as the second.
                        CreationParameters parms = new CreationParameters(specialAttribute, propValStr);

                        // Bulk mode groups the change; a break inside the using block still
                        // disposes it, so an empty view leaves no bulk scope open.
                        using (view.UseBulkMode())
                        {
                            if (view.Children.Count <= 0)
                            {
                                break;
                            }
                            // The new node is always added under the first root child, never under
                            // a nested member.
                            var rootNode = view.Children[0];
                            if (rootNode != null)
                            {
                                rootNode.AddChild(parms);
                            }
                        }
                        break;
                    }
                // Set section member
                case 2:
                    {
                        // For this action propertyValue must be a NamedValueMamber whose Value is
                        // the IMember to change; ExtendedValue1 holds the new data and
                        // ExtendedValue2 the array position.
                        NamedValueMamber memberValue = (NamedValueMamber)propertyValue;
                        IMember targetMember = (IMember)memberValue.Value;
                        var targetMemberData = memberValue.ExtendedValue1;
                        // Without new data nothing is written.
                        if (targetMemberData == null)
                        {
                            break;
                        }
                        var iMemberTypeName = targetMember.TypeName;
                        switch (iMemberTypeName)
                        {
                            // Scalar-like types take the new value as display text.
                            case "Bool":
                            case "CONN_OUC":
                            case "Byte":
                            case "UInt":
                                targetMember.DisplayValue = targetMemberData.ToString();
                                break;
                            case "Array[1..4] of USInt":
                            case "array [1..4] of USInt":
                            case "Array[1..4] of Byte":
                            case "array [1..4] of Byte":
                                // For four-element arrays only one element is written;
                                // ExtendedValue2 gives its zero-based position, so 2 targets the
                                // third child.
                                var indexPosition = memberValue.ExtendedValue2;
                                if (indexPosition == null)
                                {
                                    break;
                                }
                                int intIndexPosition = Convert.ToInt32(indexPosition);
                                // A data view with no extra elements is built and the member found
                                // again by id to reach its children, as in GetValueFromGlobalDb.
                                var root = targetMember.MemberView.CreateDataView(ViewElements.None);
                                var findMember = root.Find(targetMember.MemberID);
                                if (findMember == null || findMember.ChildrenCount <= intIndexPosition || findMember.Children == null)
                                {
                                    break;
                                }
                                var iMember = findMember.Children[intIndexPosition];
                                if (iMember == null)
                                {
                                    break;
                                }
                                var iMemberPropertyContainer =
                                    (IPropertyContainer)iMember.GetService(typeof(IPropertyContainer));
                                if (iMemberPropertyContainer == null)
                                {
                                    break;
                                }
                                // The element's start value is set to the raw object, not its
                                // string form.
                                iMemberPropertyContainer["PlcLanguages.BlockInterfaceService.StartValue"]
                                    .PropertyValue = targetMemberData;
                                break;
                            // IP_V4 members are left untouched, and type names that match no case
                            // fall through without a change.
                            case "IP_V4":
                                break;
                            case "HW_ANY":
                                targetMember.DisplayValue = targetMemberData.ToString();
                                break;
                        }
                        break;
                    }
            }
        }
        
        /// <summary>
        /// Builds the access path to a member
        /// </summary>
        /// <param name="name">byNameAccess</param>
        /// <param name="childName">childNameAccess</param>
        /// <param name="arrayIndex">byIndexAccess</param>
        /// <param name="childArrayIndex"></param>
        /// <returns></returns>
        internal static AccessPath BuildAccessPath(string name, string childName, int arrayIndex, int childArrayIndex)
        {
            // The second name segment is left empty, so only name and the optional child segment
            // appear in the path.
            return BuildAccessPath(name, string.Empty, childName, arrayIndex, -1, childArrayIndex);
        }

        /// <summary>
        /// Builds a path of up to three segments: name, then name2 if it is not empty, then
        /// childName if it is not empty. Callers pass zero-based indices and each is stored
        /// one-based, so arrayIndex 0 becomes index 1.
        /// </summary>
        internal static AccessPath BuildAccessPath(string name, string name2, string childName, int arrayIndex, int arrayIndex2, int childArrayIndex)
        {
            var accessPath = new AccessPath();
            // Any negative arrayIndex or arrayIndex2 adds the segment without an index.
            if (arrayIndex >= 0)
            {
                accessPath.Add(name, arrayIndex + 1);
            }
            else
            {
                accessPath.Add(name);
            }

            if (!string.IsNullOrEmpty(name2))
            {
                if (arrayIndex2 >= 0)
                {
                    accessPath.Add(name2, arrayIndex2 + 1);
                }
                else
                {
                    accessPath.Add(name2);
                }
            }

            if (string.IsNullOrEmpty(childName))
            {
                return accessPath;
            }

            // Only -1 leaves the child segment without an index; any other value is stored plus
            // one.
            if (childArrayIndex != -1)
            {
                accessPath.Add(childName, childArrayIndex + 1);
            }
            else
            {
                accessPath.Add(childName);
            }
            return accessPath;
        }
    }
}
