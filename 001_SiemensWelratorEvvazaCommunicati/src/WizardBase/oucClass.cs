/*
 * Supports a connection-setup wizard: it loads images from embedded assembly resources, reads
 * wizard defaults from a settings service, and converts port numbers, IEC-style number literals
 * and TSAP ids between text and byte forms. WizardSettingsService takes a working context in its
 * constructor, loads the settings service from it, and then reads each setting's default on first
 * access and caches it in a field. DefaultPortExt and DefaultPortHex instead ask
 * WizardBlockService for the next free port, which overwrites the cached default port.
 * WizardStringUtilities writes ports as dotted hex byte pairs ("07.D0") and reads them back.
 * WizardTsapUtilities converts TSAP ids between dotted hex text, byte arrays and readable
 * character strings.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;

namespace Siemens.Welrator.Evvaza.Communications.WizardBase
{
	/// <summary>
	/// Resource manager that can also read raw manifest resources of its assembly as images.
	/// </summary>
	public class WizardResourceManager : global::System.Resources.ResourceManager
	{
		public WizardResourceManager(string baseName, global::System.Reflection.Assembly assembly)
			: base(baseName, assembly)
		{
		}

		/// <summary>
		/// Returns null when no path is given or the assembly has no resource with that name;
		/// otherwise it returns the decoded image typed as object.
		/// </summary>
		internal global::System.Object GetImageFromResourceStream(string path)
		{
			if (path == null)
			{
				return null;
			}
			global::System.IO.Stream manifestResourceStream = base.MainAssembly.GetManifestResourceStream(path);
			if (manifestResourceStream == null)
			{
				return null;
			}
			global::System.Object result;
			// The finally block closes the stream even when Image.FromStream throws, and the
			// exception still reaches the caller.
			try
			{
				result = global::System.Drawing.Image.FromStream(manifestResourceStream);
			}
			finally
			{
				manifestResourceStream.Close();
			}
			return result;
		}
	}

	public sealed class WizardSettingsService
	{
		public int RecommendedMinPort
		{
			get
			{
				// Zero marks "not loaded yet", so a setting whose default is 0 is read again from
				// the settings service on every access. The other int-backed getters work the same
				// way.
				if (this.m_RecommendedMinPort != 0)
				{
					return this.m_RecommendedMinPort;
				}
				int defaultValue = this.m_SettingsService.GetSettingInfo("OUCWizard/RecommendedPortRange/Min").GetDefaultValue<int>();
				this.m_RecommendedMinPort = defaultValue;
				return this.m_RecommendedMinPort;
			}
		}

		public int RecommendedMaxPort
		{
			get
			{
				if (this.m_RecommendedMaxPort != 0)
				{
					return this.m_RecommendedMaxPort;
				}
				int defaultValue = this.m_SettingsService.GetSettingInfo("OUCWizard/RecommendedPortRange/Max").GetDefaultValue<int>();
				this.m_RecommendedMaxPort = defaultValue;
				return this.m_RecommendedMaxPort;
			}
		}

		public int AcceptedPortRangeMin
		{
			get
			{
				if (this.m_AcceptedPortRangeMin != 0)
				{
					return this.m_AcceptedPortRangeMin;
				}
				int defaultValue = this.m_SettingsService.GetSettingInfo("OUCWizard/AcceptedPortRange/Min").GetDefaultValue<int>();
				this.m_AcceptedPortRangeMin = defaultValue;
				return this.m_AcceptedPortRangeMin;
			}
		}

		public int AcceptedPortRangeMax
		{
			get
			{
				if (this.m_AcceptedPortRangeMax != 0)
				{
					return this.m_AcceptedPortRangeMax;
				}
				int defaultValue = this.m_SettingsService.GetSettingInfo("OUCWizard/AcceptedPortRange/Max").GetDefaultValue<int>();
				this.m_AcceptedPortRangeMax = defaultValue;
				return this.m_AcceptedPortRangeMax;
			}
		}

		public int DefaultPort
		{
			get
			{
				if (this.m_DefaultPort != 0)
				{
					return this.m_DefaultPort;
				}
				int defaultValue = this.m_SettingsService.GetSettingInfo("OUCWizard/DefaultPortNumber/DefaultPort").GetDefaultValue<int>();
				this.m_DefaultPort = defaultValue;
				return this.m_DefaultPort;
			}
		}

		public int DefaultPortExt(string remIpAddr)
		{
			// This loads or reuses the configured default first, so without a block service the
			// setting's value is returned.
			this.m_DefaultPort = this.DefaultPort;
			if (this.m_WizardBlockService != null)
			{
				global::Siemens.Automation.ObjectFrame.ICoreObject localTarget = null;
				global::Siemens.Automation.ObjectFrame.ICoreObject remoteTarget = null;
				// When both services are present, WizardService wins here, while the constructor
				// prefers Service.
				if (this.m_WizardBlockService.WizardService != null)
				{
					// A null address looks up only the local target. An empty string leaves both
					// targets null, and a non-empty address also takes the remote target when one
					// is set.
					if (remIpAddr == null)
					{
						localTarget = this.m_WizardBlockService.WizardService.EditorSupport.DataContainer.LocalTarget;
					}
					if (!string.IsNullOrEmpty(remIpAddr))
					{
						localTarget = this.m_WizardBlockService.WizardService.EditorSupport.DataContainer.LocalTarget;
						if (this.m_WizardBlockService.WizardService.RemoteTarget?.Target != null)
						{
							remoteTarget = this.m_WizardBlockService.WizardService.RemoteTarget.Target;
							if (remoteTarget == null && remIpAddr == "0.0.0.0")
							{
								remIpAddr = null;
							}
						}
					}
				}
				else if (this.m_WizardBlockService.Service != null)
				{
					if (remIpAddr == null)
					{
						localTarget = this.m_WizardBlockService.Service.EditorSupport.DataContainer.LocalTarget;
					}
					if (!string.IsNullOrEmpty(remIpAddr))
					{
						localTarget = this.m_WizardBlockService.Service.EditorSupport.DataContainer.LocalTarget;
						if (this.m_WizardBlockService.Service.RemoteTarget?.Target != null)
						{
							remoteTarget = this.m_WizardBlockService.Service.RemoteTarget.Target;
							if (remoteTarget == null && remIpAddr == "0.0.0.0")
							{
								remIpAddr = null;
							}
						}
					}
				}
				// The free port is stored in m_DefaultPort, so later reads of DefaultPort return
				// this port, not the setting's value.
				this.m_DefaultPort = this.m_WizardBlockService.GetNextFreePort(localTarget, remoteTarget, remIpAddr);
			}
			return this.m_DefaultPort;
		}

		/// <summary>
		/// Each call asks for a new free port through DefaultPortExt and stores the formatted
		/// result in m_DefaultPortHex.
		/// </summary>
		public string DefaultPortHex(global::Siemens.Automation.ObjectFrame.ICoreObject coreObject, string remIpAddr = null)
		{
			if (this.m_DefaultPortHex != null && !WizardUtilities.CpuSupportsTypeSafeDBs(coreObject))
			{
				this.m_DefaultPortHex = WizardStringUtilities.ConvertToHexString((ushort)this.DefaultPortExt(remIpAddr));
			}
			else
			{
				this.m_DefaultPortHex = WizardStringUtilities.ConvertToHexString((ushort)this.DefaultPortExt(remIpAddr));
				// ConvertToHexString always puts a dot between its two bytes, so for CPUs with
				// type-safe DBs the text is turned back into decimal. For example, port 2000
				// becomes "07.D0" and then "2000".
				if (WizardUtilities.CpuSupportsTypeSafeDBs(coreObject) && this.m_DefaultPortHex.Contains("."))
				{
					this.m_DefaultPortHex = WizardStringUtilities.ConvertHexStringToPortNumber(this.m_DefaultPortHex).ToString(global::System.Globalization.CultureInfo.InvariantCulture);
				}
			}
			return this.m_DefaultPortHex;
		}

		public string DefaultTsapId
		{
			get
			{
				if (this.m_DefaultTsapId != null)
				{
					return this.m_DefaultTsapId;
				}
				global::Siemens.Automation.CommonServices.SettingsService.ISettingInfo settingInfo = this.m_SettingsService.GetSettingInfo("OUCWizard/DefaultTsapId/TsapId");
				this.m_DefaultTsapId = settingInfo.GetDefaultValue<string>();
				return this.m_DefaultTsapId;
			}
		}

		public int DefaultConnectionId
		{
			get
			{
				// The field is nullable, so a cached connection id of 0 is still served from the
				// cache.
				if (this.m_DefaultConnectionId != null)
				{
					return (int)this.m_DefaultConnectionId;
				}
				string defaultValue = this.m_SettingsService.GetSettingInfo("OUCWizard/ConnectionId/Default").GetDefaultValue<string>();
				int connectionId;
				// A missing or non-numeric default becomes connection id 0.
				if (!int.TryParse(defaultValue, out connectionId))
				{
					connectionId = 0;
				}
				this.m_DefaultConnectionId = new int?(connectionId);
				return (int)this.m_DefaultConnectionId;
			}
		}

		public int ConnectionIdMinDec
		{
			get
			{
				if (this.m_ConnectionIdMinDec != 0)
				{
					return this.m_ConnectionIdMinDec;
				}
				int defaultValue = this.m_SettingsService.GetSettingInfo("OUCWizard/ConnectionIdRangeDec/Min").GetDefaultValue<int>();
				this.m_ConnectionIdMinDec = defaultValue;
				return this.m_ConnectionIdMinDec;
			}
		}

		public int ConnectionIdMaxDec
		{
			get
			{
				if (this.m_ConnectionIdMaxDec != 0)
				{
					return this.m_ConnectionIdMaxDec;
				}
				int defaultValue = this.m_SettingsService.GetSettingInfo("OUCWizard/ConnectionIdRangeDec/Max").GetDefaultValue<int>();
				this.m_ConnectionIdMaxDec = defaultValue;
				return this.m_ConnectionIdMaxDec;
			}
		}

		/// <summary>
		/// The block service's working context replaces any context passed in, and Service is tried
		/// before WizardService. If no context is found, m_SettingsService stays null and the
		/// setting getters cannot be used.
		/// </summary>
		internal WizardSettingsService(WizardBlockService wizardBlockService, global::Siemens.Automation.Basics.IWorkingContext workingContext = null)
		{
			this.m_WizardBlockService = wizardBlockService;
			if (wizardBlockService != null)
			{
				if (wizardBlockService.Service != null)
				{
					workingContext = wizardBlockService.Service.WorkingContext;
				}
				else if (wizardBlockService.WizardService != null)
				{
					workingContext = wizardBlockService.WizardService.WorkingContext;
				}
			}
			if (workingContext != null)
			{
				this.InitSettingsService(workingContext);
			}
		}

		private void InitSettingsService(global::Siemens.Automation.Basics.IWorkingContext workingContext)
		{
			// The as-cast leaves m_SettingsService null if the loaded component does not implement
			// ISettingsService.
			this.m_SettingsService = workingContext.DlcManager.Load("Siemens.Automation.CommonServices.SettingsService") as global::Siemens.Automation.CommonServices.SettingsService.ISettingsService;
		}

		private global::Siemens.Automation.CommonServices.SettingsService.ISettingsService m_SettingsService;

		private readonly WizardBlockService m_WizardBlockService;

		private int m_AcceptedPortRangeMin;

		private int m_AcceptedPortRangeMax;

		/// <summary>
		/// Shared by DefaultPort, which fills it from settings, and DefaultPortExt, which
		/// overwrites it with the next free port.
		/// </summary>
		private int m_DefaultPort;

		private string m_DefaultPortHex;

		private int m_RecommendedMinPort;

		private int m_RecommendedMaxPort;

		private int m_ConnectionIdMinDec;

		private int m_ConnectionIdMaxDec;

		private string m_DefaultTsapId;

		/// <summary>
		/// Nullable so that "not loaded" can be told apart from a loaded value of 0.
		/// </summary>
		private int? m_DefaultConnectionId;
	}

	internal static class WizardStringUtilities
	{
		/// <summary>
		/// Writes the high and low byte as two-digit uppercase hex joined by a dot. For example,
		/// 2000 (0x07D0) becomes "07.D0" and 5 becomes "00.05".
		/// </summary>
		internal static string ConvertToHexString(ushort word)
		{
			StringBuilder stringBuilder = new StringBuilder(5);
			byte highByte = (byte)((word & 65280) >> 8);
			byte lowByte = (byte)(word & 255);
			stringBuilder.AppendFormat("{0:X2}.{1:X2}", highByte, lowByte);
			return stringBuilder.ToString();
		}

		/// <summary>
		/// Reverses ConvertToHexString: "07.D0" loses its dot and parses as 0x07D0 = 2000. Empty or
		/// non-hex input gives 0.
		/// </summary>
		internal static ushort ConvertHexStringToPortNumber(string hexString)
		{
			if (string.IsNullOrEmpty(hexString))
			{
				return 0;
			}
			// A lone two-digit value is read as the high byte, so "07" becomes "07.00" = 1792.
			if (hexString.Length == 2)
			{
				hexString += ".00";
			}
			hexString = hexString.Replace(".", string.Empty);
			ushort result;
			if (!ushort.TryParse(hexString, NumberStyles.AllowHexSpecifier, null, out result))
			{
				return 0;
			}
			return result;
		}

		/// <summary>
		/// Removes every double quote. Null or empty input returns null.
		/// </summary>
		internal static string StripConnectParameterFormatting(string str)
		{
			if (string.IsNullOrEmpty(str))
			{
				return null;
			}
			return str.Replace("\"", string.Empty);
		}

		internal static bool IsStringHexString(string stringToCheck)
		{
			// Needs at least one hex digit on each side of exactly one dot: "07.D0" matches,
			// "07D0" and "0.7.D0" do not. The input must not be null, because Regex.IsMatch
			// rejects null.
			return Regex.IsMatch(stringToCheck, "^[0-9A-Fa-f]+\\.[0-9A-Fa-f]+$");
		}

		internal static string TrimConnectParamConnectionDataSuffix(string connectParam)
		{
			string suffix = ".ConnectionData";
			if (string.IsNullOrEmpty(connectParam) || !connectParam.Contains(suffix))
			{
				return connectParam;
			}
			// A string that begins with the suffix (index 0) is returned unchanged.
			if (connectParam.LastIndexOf(suffix, StringComparison.Ordinal) <= 0)
			{
				return connectParam;
			}
			int suffixLength = suffix.Length;
			int connectParamLength = connectParam.Length;
			// Removes as many characters from the end as the suffix has, so "DB1.ConnectionData"
			// becomes "DB1".
			return connectParam.Substring(0, connectParamLength - suffixLength);
		}

		internal static string TrimConnectParamSuffix(string connectParam)
		{
			if (string.IsNullOrEmpty(connectParam))
			{
				return connectParam;
			}
			// Returns the text before the last dot: "DB1.Conn.Id" becomes "DB1.Conn". It returns
			// an empty string when there is no dot, when the dot is the first character, or when
			// nothing follows the dot.
			int lastDotIndex = connectParam.LastIndexOfAny(".".ToCharArray());
			if (lastDotIndex <= 0)
			{
				return string.Empty;
			}
			int length = connectParam.Length;
			string result = string.Empty;
			if (length - lastDotIndex - 1 > 0)
			{
				result = connectParam.Substring(0, lastDotIndex);
			}
			return result;
		}

		/// <summary>
		/// Plain decimal text is tried first. Otherwise it accepts "base#digits" with base 2, 8 or
		/// 16, or "type#base#digits" such as "W#16#1A2B" (base 10 is also allowed in this form).
		/// When false is returned, value may still hold a parsed number.
		/// </summary>
		internal static bool IECPLNumberToInt(string input, out int value)
		{
			value = 0;
			if (string.IsNullOrEmpty(input))
			{
				return false;
			}
			bool parsed = int.TryParse(input, out value);
			if (parsed)
			{
				return true;
			}
			string[] parts = input.Split(new char[]
			{
				'#'
			});
			string digits;
			string numberBase;
			if (parts.Length == 3)
			{
				digits = parts[2];
				numberBase = parts[1];
			}
			else
			{
				if (parts.Length != 2)
				{
					return false;
				}
				if (parts[0] != "2" && parts[0] != "8" && parts[0] != "16")
				{
					return false;
				}
				numberBase = parts[0];
				digits = parts[1];
				// Underscore digit separators are removed only in the two-part form, so
				// "2#1010_0001" parses to 161.
				digits = digits.Replace("_", string.Empty);
			}
			switch (numberBase)
			{
			case "10":
				parsed = int.TryParse(digits, out value);
				break;
			case "16":
				parsed = int.TryParse(digits, NumberStyles.AllowHexSpecifier, null, out value);
				break;
			case "2":
				parsed = WizardStringUtilities.ConvertToBase10(digits, 2, out value);
				break;
			case "8":
				parsed = WizardStringUtilities.ConvertToBase10(digits, 8, out value);
				break;
			default:
				return false;
			}
			if (!parsed)
			{
				return false;
			}
			if (parts.Length == 3)
			{
				string typePrefix = parts[0];
				// Type prefixes B and W (any case) limit the value to one byte or one word, so
				// "B#16#1FF" parses to 511 but returns false.
				if (string.Compare(typePrefix, "B", true, CultureInfo.InvariantCulture) == 0 && value > 255)
				{
					parsed = false;
				}
				if (string.Compare(typePrefix, "W", true, CultureInfo.InvariantCulture) == 0 && value > 65535)
				{
					parsed = false;
				}
			}
			return parsed;
		}

		/// <summary>
		/// Convert.ToInt32 reports bad digits or values too large by throwing, and both cases are
		/// turned into a false result with 0.
		/// </summary>
		private static bool ConvertToBase10(string value, int fromBase, out int result)
		{
			try
			{
				result = Convert.ToInt32(value, fromBase);
			}
			catch (OverflowException)
			{
				result = 0;
				return false;
			}
			catch (FormatException)
			{
				result = 0;
				return false;
			}
			return true;
		}

		/// <summary>
		/// Extension method: 0x1A becomes "W#16#1A" and 2000 becomes "W#16#7D0".
		/// </summary>
		internal static string NumberToIecplHexString(this ushort word)
		{
			return "W#16#" + WizardStringUtilities.ConvertToHexStringSmall(word);
		}

		internal static string ConvertToHexStringSmall(ushort word)
		{
			StringBuilder stringBuilder = new StringBuilder(5);
			byte highByte = (byte)((word & 65280) >> 8);
			byte lowByte = (byte)(word & 255);
			// Unlike ConvertToHexString, there is no zero padding and no dot: 5 becomes "5" and
			// 0x07D0 becomes "7D0".
			stringBuilder.AppendFormat("{0:X}", highByte > 0 ? word : ((int)lowByte));
			return stringBuilder.ToString();
		}
	}

	internal static class WizardTsapUtilities
	{
		internal static bool StartsWithExtensionValues(byte[] tsapIdBytes, byte extraCheckByte)
		{
			// True only for at least two bytes where the first is 224 (0xE0) and the second is 0,
			// 1 or extraCheckByte.
			return tsapIdBytes != null && tsapIdBytes.Length >= 2 && tsapIdBytes[0] == 224 && (tsapIdBytes[1] == 1 || tsapIdBytes[1] == 0 || tsapIdBytes[1] == extraCheckByte);
		}

		/// <summary>
		/// Requires three or more bytes, and each of the first three must be printable ASCII (32 to
		/// 126).
		/// </summary>
		internal static bool StartsWithAsciiValues(byte[] tsapIdBytes)
		{
			if (tsapIdBytes == null || tsapIdBytes.Length < 3)
			{
				return false;
			}
			for (int i = 0; i < 3; i++)
			{
				if (tsapIdBytes[i] < 32 || tsapIdBytes[i] > 126)
				{
					return false;
				}
			}
			return true;
		}

		/// <summary>
		/// Reads each dot-separated part as one hex byte. It returns false at the first part that
		/// is not a hex byte, unless an earlier part already returned true. The input must not be
		/// null.
		/// </summary>
		internal static bool ContainsControlCharacter(string input)
		{
			foreach (string s in input.Split(new char[]
			{
				'.'
			}))
			{
				byte b;
				if (!byte.TryParse(s, NumberStyles.AllowHexSpecifier, null, out b))
				{
					return false;
				}
				// Bytes below 0x20 and those from 0x7F to 0x9F count as control characters, so
				// "41.0D" gives true and "41.42" gives false.
				if (b < 32 || (b >= 127 && b <= 159))
				{
					return true;
				}
			}
			return false;
		}

		internal static string ConvertToAsciiString(string tsapId)
		{
			if (tsapId == null)
			{
				return null;
			}
			StringBuilder stringBuilder = new StringBuilder(50);
			foreach (string s in tsapId.Split(new char[]
			{
				'.'
			}))
			{
				byte b;
				if (byte.TryParse(s, NumberStyles.AllowHexSpecifier, null, out b))
				{
					// Each byte value becomes the character with the same code point, so
					// "41.42.43" becomes "ABC". Parts that are not hex bytes are silently skipped.
					stringBuilder.Append(char.ConvertFromUtf32((int)b));
				}
			}
			return stringBuilder.ToString();
		}

		/// <summary>
		/// Bytes below 32 act as separators: each one becomes a dot and is not decoded. For
		/// example, the bytes 41 42 01 43 become "AB.C". The rest is decoded with the system
		/// default encoding.
		/// </summary>
		internal static string ConvertBinaryToAsciiString(global::Siemens.Automation.ObjectFrame.CoreBlob tsap)
		{
			if (tsap == null)
			{
				return string.Empty;
			}
			byte[] tsapBytes = tsap.ReadToArray();
			if (tsapBytes == null)
			{
				return string.Empty;
			}
			int byteCount = tsapBytes.Length;
			int segmentStart = 0;
			Encoding defaultEncoding = Encoding.Default;
			StringBuilder stringBuilder = new StringBuilder();
			for (int i = 0; i < byteCount; i++)
			{
				if (tsapBytes[i] < 32)
				{
					stringBuilder.Append(defaultEncoding.GetString(tsapBytes, segmentStart, i - segmentStart));
					stringBuilder.Append(".");
					segmentStart = i + 1;
				}
			}
			stringBuilder.Append(defaultEncoding.GetString(tsapBytes, segmentStart, byteCount - segmentStart));
			return stringBuilder.ToString();
		}

		/// <summary>
		/// Encodes with the system default encoding and writes each byte as hex, so "AB" becomes
		/// "41.42". Null input returns null, while the CoreBlob overload returns an empty string
		/// for null.
		/// </summary>
		internal static string ConvertToTsapId(string asciiString)
		{
			if (asciiString == null)
			{
				return null;
			}
			IList<byte> tsapBytes = Encoding.Default.GetBytes(asciiString);
			return WizardTsapUtilities.ConvertToTsapId(tsapBytes);
		}

		internal static string ConvertToTsapId(global::Siemens.Automation.ObjectFrame.CoreBlob tsap)
		{
			if (tsap != null)
			{
				IList<byte> tsapBytes = tsap.ReadToArray();
				return WizardTsapUtilities.ConvertToTsapId(tsapBytes);
			}
			return string.Empty;
		}

		/// <summary>
		/// Each byte becomes two uppercase hex digits, followed by a dot that is trimmed at the
		/// end. An empty list gives an empty string.
		/// </summary>
		private static string ConvertToTsapId(IList<byte> tsapBytes)
		{
			StringBuilder stringBuilder = new StringBuilder(50);
			foreach (byte b in tsapBytes)
			{
				stringBuilder.Append(string.Format("{0:X2}", b));
				stringBuilder.Append('.');
			}
			return stringBuilder.ToString().TrimEnd(new char[]
			{
				'.'
			});
		}

		/// <summary>
		/// Stores one code point per UTF-16 character of the string. The input must not be null.
		/// </summary>
		internal static int[] ConvertAsciiTsapToArray(string asciiTsap)
		{
			int[] array = new int[asciiTsap.Length];
			for (int i = 0; i < asciiTsap.Length; i++)
			{
				array[i] = char.ConvertToUtf32(asciiTsap, i);
			}
			return array;
		}

		/// <summary>
		/// Applies the same printable-ASCII rule as StartsWithAsciiValues, but to code points
		/// instead of bytes.
		/// </summary>
		internal static bool AsciiTsapCheckFirstBytes(int[] asciiTsap)
		{
			if (asciiTsap == null || asciiTsap.Length < 3)
			{
				return false;
			}
			for (int i = 0; i < 3; i++)
			{
				if (asciiTsap[i] < 32 || asciiTsap[i] > 126)
				{
					return false;
				}
			}
			return true;
		}

		/// <summary>
		/// "E0.01" becomes { 0xE0, 0x01 }. An empty string is one empty segment, so it fails.
		/// </summary>
		internal static bool TryParseTsapId(string tsapId, out byte[] parsedBytes)
		{
			if (tsapId == null)
			{
				parsedBytes = null;
				return false;
			}
			string[] segments = tsapId.Split(new char[]
			{
				'.'
			}, StringSplitOptions.None);
			parsedBytes = new byte[segments.Length];
			for (int i = 0; i < segments.Length; i++)
			{
				byte b;
				if (!byte.TryParse(segments[i], NumberStyles.AllowHexSpecifier, null, out b))
				{
					// On failure the returned array is already allocated and filled only up to the
					// bad segment, so callers must check the result before using it.
					return false;
				}
				parsedBytes[i] = b;
			}
			return true;
		}
	}
}
