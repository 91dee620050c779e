// Part of the stand-in for the host framework.
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using Siemens.Automation.Basics;
using Siemens.Automation.Basics.Browsing;
using Siemens.Automation.Basics.DataBinding;
using Siemens.Automation.Basics.FileService;
using Siemens.Automation.CommonServices;
using Siemens.Automation.CommonServices.SettingsService;
using Siemens.Automation.CommonServices.Undo;
using Siemens.Automation.DomainModel;
using Siemens.Automation.DomainServices;
using Siemens.Automation.DomainServices.DomainGrid;
using Siemens.Automation.DomainServices.Interfaces;
using Siemens.Automation.DomainServices.Interfaces.Xml.Ddt;
using Siemens.Automation.FrameApplication;
using Siemens.Automation.FrameApplication.ControlCommandRouting;
using Siemens.Automation.FrameApplication.ObjectPicker;
using Siemens.Automation.FrameApplication.PropertyEditor;
using Siemens.Automation.FrameApplication.SessionMemory;
using Siemens.Automation.FrameApplication.ViewManager.SubView;
using Siemens.Automation.FrameApplication.WindowManager;
using Siemens.Automation.ObjectFrame;
using Siemens.Automation.ObjectFrame.Events;
using Siemens.Automation.ObjectFrame.Meta;
using Siemens.Automation.ObjectFrame.Notification;
using Siemens.Automation.UI.Controls;
using Siemens.Automation.UI.Controls.Grid;
using Siemens.Automation.UI.Controls.PropertyViewControl;
using Siemens.Automation.UI.Theming;
using Siemens.Welrator.Evvaza.Tool.Installation.Util.Templates;
using Siemens.Welrator.HwConfiguration.Application.UserInterface.Basics.Common.ImageProvider;
using Siemens.Welrator.HwConfiguration.Basics.Acf;
using Siemens.Welrator.HwConfiguration.Basics.Basics;
using Siemens.Welrator.HwConfiguration.Basics.Meta;
using Siemens.Welrator.HwConfiguration.Connections.Block.Base;
using Siemens.Welrator.HwConfiguration.Connections.Block.Facade;
using Siemens.Welrator.HwConfiguration.Connections.Block.TCON_IP_V4;
using Siemens.Welrator.HwConfiguration.Connections.Constants;
using Siemens.Welrator.HwConfiguration.Connections.Model;
using Siemens.Welrator.HwConfiguration.Connections._Interfaces;
using Siemens.Welrator.HwConfiguration.Meta.Attributes;
using Siemens.Welrator.HwConfiguration.Model;
using Siemens.Welrator.Lang.API.TypeSystem;
using Siemens.Welrator.Lang.Common.Interfaces;
using Siemens.Welrator.Lang.IdentManager.DOLExternal.Ident;
using Siemens.Welrator.Lang.Model.Blocks;
using Siemens.Welrator.PlcLanguages.BlockLogic;
using Siemens.Welrator.PlcLanguages.PLInterface;
using Siemens.Welrator.PlcLanguages.Public.BlockInterface;
using Siemens.Welrator.PlcLanguages.TagService;
using Siemens.Welrator.PlcLanguages.TechnologicalService;
using System;
using System.Globalization;
using System.Text.RegularExpressions;

namespace Siemens.Automation.ObjectFrame
{
    /// <summary>The id of a core object, written as "{ttttttt-nnnn}" (table, number).</summary>
    public sealed class ObjectId : IEquatable<ObjectId>
    {
        private static readonly Regex s_Format = new Regex(@"^\{([0-9]{7})-([0-9]{4,})\}$");

        public ObjectId(int table, int number)
        {
            Table = table;
            Number = number;
        }

        public int Table { get; }

        public int Number { get; }

        public static bool TryParse(string text, out ObjectId objectId)
        {
            objectId = null;
            Match match = s_Format.Match(text ?? string.Empty);
            if (!match.Success || !int.TryParse(match.Groups[2].Value, NumberStyles.None, CultureInfo.InvariantCulture, out int number))
            {
                return false;
            }
            objectId = new ObjectId(int.Parse(match.Groups[1].Value, CultureInfo.InvariantCulture), number);
            return true;
        }

        public static ObjectId Parse(string text)
        {
            if (!TryParse(text, out ObjectId objectId))
            {
                throw new FormatException("No object id: " + text);
            }
            return objectId;
        }

        public bool Equals(ObjectId other) => !ReferenceEquals(other, null) && other.Table == Table && other.Number == Number;

        public override bool Equals(object obj) => Equals(obj as ObjectId);

        public override int GetHashCode() => Table * 397 ^ Number;

        public override string ToString() => "{" + Table.ToString("D7", CultureInfo.InvariantCulture) + "-" + Number.ToString("D4", CultureInfo.InvariantCulture) + "}";

        public static readonly ObjectId Null = default(ObjectId);

        private readonly string m_Value;

        public ObjectId(string value)
        {
            m_Value = value;
        }

        public ObjectId(long value)
        {
            Value = value;
        }

        public long Value { get; }

        public static bool operator ==(ObjectId a, ObjectId b) => ReferenceEquals(a, null) ? ReferenceEquals(b, null) : a.Equals(b);

        public static bool operator !=(ObjectId a, ObjectId b) => !(a == b);
    }
}
