/*
 * Draws and edits the bit layout of an SSI encoder frame on a scale of 40 bit positions, where the
 * user drags knobs for the least and most significant position bits and for the frame length.
 * Assigning Adapter binds the control to a property container. Each knob then reads its value and
 * allowed range from its own property adapter and repaints through ValueChanged. A drag changes
 * only the shown value until the left button is released, and then the knob writes back to its
 * adapter. The parity adapter drives HasParityBit, which shifts logical bits below LSB one slot to
 * the right so that the raw 32-bit telegram and the clock row leave room for a parity bit. OnPaint
 * redraws everything in a fixed order from the knob values, the control width and the parity and
 * online flags.
 */
namespace Siemens.Welrator.Tech.TechModules.SSIENC.Editor.Configuration
{
	using System;
	using System.Collections.Generic;
	using System.ComponentModel;
	using System.Diagnostics.CodeAnalysis;
	using System.Drawing;
	using System.Drawing.Drawing2D;
	using System.Globalization;
	using System.Linq;
	using System.Windows.Forms;

	using Siemens.Automation.Basics;
	using Siemens.Automation.Basics.DataBinding;
	using Siemens.Automation.Basics.Extensions;
	using Siemens.Automation.UI.Controls;
	using Siemens.Automation.UI.Theming;
	using GroupBox = Siemens.Automation.UI.Controls.GroupBox;
	using Siemens.Welrator.Tech.TechModules.Resources;

    /// <summary>
    /// The group box is itself the control handed out through IControlFacade, so binding, drawing
    /// and mouse handling all live in this one class.
    /// </summary>
    internal sealed class SSIControl : GroupBox, IControlFacade, IDisposable
    {
        private const string LSBParamName = "Configuration.SSIParam.LSB";
        private const string MSBParamName = "Configuration.SSIParam.MSB";
        private const string FrameLengthParamName = "Configuration.SSIParam.FrameLength";
        private const string ParityParamName = "Configuration.SSIParam.Parity";

        /// <summary>
        /// Assigned `this` at the end of the constructor, so Control, Tag and the flag updates in
        /// UpdateControlState all reach this same instance.
        /// </summary>
        private readonly SSIControl m_Control;
        private IPropertyContainer m_Properties;
        private IPropertyAdapter m_ParityAdapter;
        private ToolTipInfo m_ToolTipInfo;

        /// <summary>
        /// Returns default(T), which is 0 for Byte, whenever the adapter's value is not an instance
        /// of its declared property type, a null value included. Otherwise it converts the value
        /// with Convert.ChangeType, which throws if the value does not fit in T.
        /// </summary>
        private static T GetAdapterValue<T>(IPropertyAdapter propertyAdapter)
        {
            return !propertyAdapter.PropertyType.IsInstanceOfType(propertyAdapter.PropertyValue)
                ? default(T)
                : (T)Convert.ChangeType(propertyAdapter.PropertyValue, typeof(T));
        }

        public IPropertyAdapter Adapter
        {
            get
            {
                return (IPropertyAdapter)m_Properties;
            }

            // Any current binding is dropped first, even when the new value is then rejected. An
            // invalid assignment therefore leaves the control unbound, and assigning null only
            // unbinds.
            set
            {
                if (Bound)
                {
                    Unbind();
                }

                // The new value must also be an IPropertyContainer, because Bind looks up the four
                // sub-adapters by the names above.
                if (value != null && !(value is IPropertyContainer))
                {
                    throw new ArgumentException(String.Format("Adapter should be a PropertyContainer containig folowing PropertyAdapters: {0}, {1}, {2}, {3}", LSBParamName, MSBParamName, FrameLengthParamName, ParityParamName));
                }

                if (value != null)
                {
                    Bind((IPropertyContainer) value);
                }
            }
        }

        /// <summary>
        /// m_Properties is the one marker of a live binding. Bind sets it last and Unbind clears
        /// it, so Unbind is never run twice.
        /// </summary>
        private bool Bound
        {
            get
            {
                return m_Properties != null;
            }
        }

        /// <summary>
        /// Hands each knob its sub-adapter, and each knob subscribes to it and loads its value and
        /// range at once. Then it hooks the parity adapter and reads the parity and online state.
        /// The caller must have unbound any earlier container first.
        /// </summary>
        private void Bind(IPropertyContainer properties)
        {
            // The tooltip is built and attached on the first binding only and is kept across later
            // rebindings.
            if (m_ToolTipInfo == null)
            {
                m_ToolTipInfo = new ToolTipInfo(new MultiLanguageString("Text_SSI_Frame",
                    typeof(CommonResource)), "oh-hlp:CTTOSSIENC/15227");
                m_ToolTipInfo.SetToolTip(this);
            }

            m_Properties = properties;
            // The container indexer must return an adapter for every one of the four names.
            // Without the parity adapter, the subscription below fails.
            m_LSBKnob.Adapter = m_Properties[LSBParamName];
            m_MSBKnob.Adapter = m_Properties[MSBParamName];
            m_FrameLengthKnob.Adapter = m_Properties[FrameLengthParamName];
            m_ParityAdapter = m_Properties[ParityParamName];
            m_ParityAdapter.PropertyChanged += ParityAdapterChanged;

            // Called once here so the parity and online flags match the new container before its
            // first change event arrives.
            UpdateControlState();
        }

        /// <summary>
        /// A parity value of 0 clears HasParityBit and any other byte value sets it. Both property
        /// setters invalidate only when the flag really changes.
        /// </summary>
        private void UpdateControlState()
        {
            m_Control.HasParityBit = GetAdapterValue<byte>(m_ParityAdapter) != 0;

            // The online state is read from a service offered by the parity adapter. With no such
            // service, the control is shown offline.
            var onlineServiceProvider = m_ParityAdapter.GetService(typeof(IOnlineServiceProvider)) as IOnlineServiceProvider;
            m_Control.IsOnline = onlineServiceProvider != null && onlineServiceProvider.IsOnline(null);
        }

        /// <summary>
        /// Clearing the knob adapters unsubscribes their handlers but leaves each knob's last value
        /// and limits on screen. The parity handler must be removed before the field is cleared, or
        /// it could not be detached later.
        /// </summary>
        private void Unbind()
        {
            m_LSBKnob.Adapter = null;
            m_MSBKnob.Adapter = null;
            m_FrameLengthKnob.Adapter = null;
            m_ParityAdapter.PropertyChanged -= ParityAdapterChanged;
            m_ParityAdapter = null;
            m_Properties = null;
        }

        /// <summary>
        /// Parity edits go through the same flag update as binding, but only for changes that pass
        /// the reason filter below.
        /// </summary>
        private void ParityAdapterChanged(Object sender, PropertyAdapterUpdateEventArgs args)
        {
            if (IsReasonValueChange(args))
            {
                UpdateControlState();
            }
        }

        /// <summary>
        /// Both the TransactionCompleted and TransactionBasedChange flags must be set. An event
        /// that carries only one of them is ignored.
        /// </summary>
        private static bool IsReasonValueChange(PropertyAdapterUpdateEventArgs args)
        {
            return (args.PropertyChangedReason & (PropertyAdapterChangedReasons.TransactionCompleted | PropertyAdapterChangedReasons.TransactionBasedChange)) == (PropertyAdapterChangedReasons.TransactionCompleted | PropertyAdapterChangedReasons.TransactionBasedChange);
        }

        string IControlFacade.Tag
        {
            get { return m_Control.Tag as string; }
            set { m_Control.Tag = value; }
        }

        public Control Control
        {
            get
            {
                return this.m_Control;
            }
        }

        public event EventHandler Writing;

        public event EventHandler Written;

        /// <summary>
        /// Reached only through an IDisposable reference. It releases the adapter subscriptions if
        /// the control is still bound.
        /// </summary>
        void IDisposable.Dispose()
        {
            if (Bound)
            {
                Unbind();
            }
        }

        /// <summary>
        /// Holds one draggable marker. Value is a logical bit number, the adapter's byte plus an
        /// offset. The limits are kept as raw adapter bytes and are shifted by the offset only when
        /// a value is clamped.
        /// </summary>
        private class Knob
        {
            /// <summary>
            /// Added to the adapter value when reading and subtracted when writing. The frame
            /// length knob uses -1, so an adapter value of 25 puts that knob at logical bit 24, the
            /// frame's highest bit.
            /// </summary>
            private readonly SByte m_ValueOffset;

            private Int32 m_Value;

            /// <summary>
            /// True between the left button press and release on this knob. While it is set, Value
            /// changes only repaint and are not written to the adapter.
            /// </summary>
            private Boolean m_Moving;

            /// <summary>
            /// Value captured when a drag starts, so that release can tell whether anything needs
            /// writing back.
            /// </summary>
            private Int32 m_OldValue;

            private IPropertyAdapter m_Adapter;

            /// <summary>
            /// Setting the same adapter again does nothing. Switching adapters moves the
            /// subscription and reloads value and range. Clearing it keeps the last value.
            /// </summary>
            public IPropertyAdapter Adapter
            {
                get
                {
                    return m_Adapter;
                }
                set
                {
                    if (m_Adapter == value)
                    {
                        return;
                    }
                    if (m_Adapter!=null)
                    {
                        m_Adapter.PropertyChanged -= AdapterOnPropertyChanged;
                    }
                    m_Adapter = value;
                    if (m_Adapter!=null)
                    {
                        m_Adapter.PropertyChanged += AdapterOnPropertyChanged;
                        Update();
                    }
                }
            }

            /// <summary>
            /// Update raises ValueChanged only if Value moves. When only the range changed, the
            /// event is raised here by hand, because the drawn background and the clamping depend
            /// on the limits too.
            /// </summary>
            private void AdapterOnPropertyChanged(Object sender, PropertyAdapterUpdateEventArgs args)
            {
                var oldLowerLimit = LowerLimit;
                var oldUpperLimit = UpperLimit;
                var oldValue = Value;

                Update();

                if ((oldLowerLimit != LowerLimit || oldUpperLimit != UpperLimit) && oldValue == Value)
                {
                    var valueChanged = ValueChanged;
                    if (valueChanged != null)
                    {
                        valueChanged(this, EventArgs.Empty);
                    }
                }
            }

            /// <summary>
            /// The value is set before the limits. A ValueChanged handler that runs from inside
            /// this call therefore still sees the previous range.
            /// </summary>
            private void Update()
            {
                Value = GetAdapterValue<Byte>(m_Adapter) + m_ValueOffset;
                var valueRange = m_Adapter.GetService(typeof (IValueRangeData)) as IValueRangeData;
                if (valueRange != null)
                {
                    // Convert.ToByte throws for range bounds outside 0 to 255.
                    LowerLimit = Convert.ToByte(valueRange.MinValue);
                    UpperLimit = Convert.ToByte(valueRange.MaxValue);
                }
                else
                {
                    // Without range data, the knob accepts the full byte range, 0 to 255 before
                    // the offset.
                    LowerLimit = Byte.MinValue;
                    UpperLimit = Byte.MaxValue;
                }
            }

            /// <summary>
            /// Both limits start at 0 until an adapter supplies real ones. The initial value is set
            /// last, while ValueChanged has no subscriber yet.
            /// </summary>
            public Knob(Int32 value, Size size, Brush brush, SByte valueOffset = 0)
            {
                m_ValueOffset = valueOffset;
                UpperLimit = Byte.MinValue;
                LowerLimit = Byte.MinValue;
                Brush = brush;
                Size = size;
                Value = value;
            }

            public Int32 Value
            {
                get
                {
                    return m_Value;
                }

                set
                {
                    // Setting an equal value raises no event, so repeated mouse moves within one
                    // tick cause no repaint.
                    if (value == m_Value)
                    {
                        return;
                    }

                    m_Value = value;
                    var valueChanged = ValueChanged;
                    if (valueChanged != null)
                    {
                        valueChanged(this, EventArgs.Empty);
                    }
                }
            }

            /// <summary>
            /// Clamps a candidate to the limits shifted by the offset, checking the lower bound
            /// first. For example, with limits 1 to 40 and offset -1, the allowed range is 0 to 39,
            /// so 45 gives 39 and -2 gives 0.
            /// </summary>
            public Int32 LimitValue(Int32 value)
            {
                int upperLimit = UpperLimit + m_ValueOffset;
                int lowerLimit = LowerLimit + m_ValueOffset;
                if (lowerLimit > value)
                {
                    return lowerLimit;
                }

                return upperLimit < value ? upperLimit : value;
            }

            [SuppressMessage("Microsoft.Design", "CA1009:DeclareEventHandlersCorrectly")]
            public event EventHandler<EventArgs> ValueChanged;

            public Size Size { get; private set; }

            public Brush Brush { get; private set; }

            /// <summary>
            /// Starting a drag records the current value. Ending it writes back and raises
            /// ValueChanged only if the value differs from the recorded one, so a click without
            /// movement stores nothing.
            /// </summary>
            public Boolean Moving
            {
                get
                {
                    return m_Moving;
                }

                set
                {
                    if (m_Moving == value)
                    {
                        return;
                    }

                    m_Moving = value;

                    if (m_Moving)
                    {
                        m_OldValue = Value;
                    }
                    else
                    {
                        if (m_OldValue != Value)
                        {
                            Submit();
                            var valueChanged = ValueChanged;
                            if (valueChanged != null)
                            {
                                valueChanged(this, EventArgs.Empty);
                            }
                        }
                    }
                }
            }

            /// <summary>
            /// Writes the logical value minus the offset as an Int32. An unbound knob keeps the new
            /// value only on screen.
            /// </summary>
            private void Submit()
            {
                if (m_Adapter!=null)
                {
                    m_Adapter.PropertyValue = Value - m_ValueOffset;
                }
            }

            /// <summary>
            /// These are raw adapter bounds. LimitValue and DrawBackground apply them through the
            /// offset and the logical bit mapping.
            /// </summary>
            public Byte LowerLimit { get; private set; }

            public Byte UpperLimit { get; private set; }
        }

        /// <summary>
        /// Colors, pens, fonts and brushes used by the painting code. Most of them are re-read from
        /// the system or the theme manager on every access.
        /// </summary>
        private static class Theme
        {
            public static class Pen
            {
                public static System.Drawing.Pen BitSeparatorLine { get { return System.Drawing.Pens.DimGray; } }
            }

            public static class Color
            {
                public static System.Drawing.Color Enabled { get { return System.Drawing.Color.Black; } }
                public static System.Drawing.Color Disabled { get { return System.Drawing.Color.Gray; } }
                public static System.Drawing.Color Background { get { return System.Drawing.Color.LightGray; } }
            }

            public static class Font
            {
                private static ThemeFont Fonts { get { return ThemeManager.Instance.DefaultTheme.Font; } }
                public static System.Drawing.Font Small { get { return Fonts.FNT_SmallWestern; } }
                public static System.Drawing.Font Normal { get { return Fonts.Default; } }

                /// <summary>
                /// Created once, when Theme.Font is first used, from the theme's slider font
                /// family, 10 pixels high and bold, and then shared by every instance.
                /// </summary>
                public static readonly System.Drawing.Font BitKnobLabel = new System.Drawing.Font(Fonts.Slider.FontFamily, 10, FontStyle.Bold, GraphicsUnit.Pixel);
            }

            public static class Brush
            {
                public static System.Drawing.Brush Enabled { get { return System.Drawing.Brushes.Black; } }
                public static System.Drawing.Brush Disabled { get { return System.Drawing.Brushes.DimGray; } }

                /// <summary>
                /// Diagonal hatch that marks the bit positions beyond the frame length.
                /// </summary>
                public static readonly System.Drawing.Brush DisabledBackground = new HatchBrush(HatchStyle.ForwardDiagonal, System.Drawing.Color.DarkGray, System.Drawing.Color.Transparent);

                public static System.Drawing.Brush BackgroundEnabled { get { return System.Drawing.Brushes.White; } }
                public static System.Drawing.Brush BackgroundOnline { get { return ThemeManager.Instance.DefaultTheme.Brush.GridCellOnlineReadonly; } }

                public static System.Drawing.Brush BitKnob { get { return System.Drawing.Brushes.RoyalBlue; } }
                public static System.Drawing.Brush BitKnobLabel { get { return System.Drawing.Brushes.White; } }
                public static System.Drawing.Brush ZeroKnob { get { return System.Drawing.Brushes.DarkGray; } }
                public static System.Drawing.Brush FrameLengthKnob { get { return System.Drawing.Brushes.SlateGray; } }
                public static System.Drawing.Brush BackgroundRawTelegram { get { return System.Drawing.Brushes.White; } }
            }
        }

        /// <summary>
        /// The scale shows bit positions 0 to 39. Bit 0 sits RightGap pixels from the right edge
        /// and bit 39 sits LeftGap pixels from the left edge.
        /// </summary>
        private const Int32 MaxBitsCount = 40;
        private const Int32 RightGap = 30;
        private const Int32 LeftGap = 12;
        private const Int32 BorderGap = 3;
        private const Int32 ArrowSize = 6;

        /// <summary>
        /// Vertical layout in pixels. Knobs end just above the tick line at 80, tick labels sit
        /// from 86 down, and the white scale background stops at 104.
        /// </summary>
        private const Int32 TickScaleVPosition = 80;
        private const Int32 TickLineLength = 3;
        private const Int32 TickLabelVPosition = 86;
        private const Int32 ScaleBottom = 104;

        private const Int32 TelRangeKnobWidth = 7;
        private const Int32 BitKnobWidth = 9;
        private const Int32 BitKnobHight = 30;

        /// <summary>
        /// The raw telegram row starts at 110 and the clock row at 134, inside the fixed control
        /// height of 162.
        /// </summary>
        private const int RawTelegramVLocation = 110;
        private const int ClockVLocation = 134;

        /// <summary>
        /// Fixed marker at bit 0 that anchors the frame length arrow. It is not part of Knobs, so
        /// it can never be dragged, hit-tested or bound.
        /// </summary>
        private readonly Knob m_ZeroKnob;
        private readonly Knob m_LSBKnob;
        private readonly Knob m_MSBKnob;
        private readonly Knob m_FrameLengthKnob;

        private Boolean m_HasParityBit;
        private Boolean m_IsOnline;

        /// <summary>
        /// Subscriptions to ValueChanged are made here and removed in Dispose(bool), so any knob
        /// change, from dragging or from an adapter, repaints the control.
        /// </summary>
        public SSIControl()
        {
            // Painting is done entirely in OnPaint with double buffering, which keeps the frequent
            // Refresh calls during a drag from flickering.
            SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer, true);
            BackColor = Theme.Color.Background;
            // The height is fixed at 162 because all vertical positions are constants. Only the
            // width varies, from 600 to 1200, and it sets the tick spacing.
            MinimumSize = new System.Drawing.Size(600, 162);
            MaximumSize = new System.Drawing.Size(1200, 162);

            m_MSBKnob = new Knob(LeftGap, new System.Drawing.Size(BitKnobWidth, BitKnobHight), Theme.Brush.BitKnob);
            m_LSBKnob = new Knob(Byte.MinValue, new System.Drawing.Size(BitKnobWidth, BitKnobHight), Theme.Brush.BitKnob);
            // Tall and narrow, reaching from the top border down to the tick line. The -1 offset
            // makes FrameLength equal to the adapter value.
            m_FrameLengthKnob = new Knob(LeftGap, new System.Drawing.Size(TelRangeKnobWidth, TickScaleVPosition - BorderGap * 2), Theme.Brush.FrameLengthKnob, -1);
            m_ZeroKnob = new Knob(Byte.MinValue, m_FrameLengthKnob.Size, Theme.Brush.ZeroKnob);

            m_LSBKnob.ValueChanged += LSBValueChanged;
            m_MSBKnob.ValueChanged += MSBValueChanged;
            m_FrameLengthKnob.ValueChanged += FrameLengthValueChanged;
            m_Control = this;
        }

        /// <summary>
        /// Later steps paint over earlier ones. Knobs cover the hatched area and the ticks, and the
        /// arrows and their text sit on top of the knobs.
        /// </summary>
        protected override void OnPaint(PaintEventArgs pe)
        {
            DrawBackground(pe.Graphics);
            DrawTicks(pe.Graphics);
            DrawKnobs(pe.Graphics);
            DrawDescriptionArrows(pe.Graphics);
            DrawRawTelegram(pe.Graphics);
            DrawClock(pe.Graphics);
        }

        /// <summary>
        /// While a knob is being dragged, the pointer's x position becomes a bit value, is clamped
        /// to that knob's limits and is assigned, which repaints. Otherwise the cursor becomes a
        /// splitter over any knob that can be dragged.
        /// </summary>
        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            // Only the left button starts a drag, and release clears every knob, so at most one
            // knob is moving here.
            var movingKnob = Knobs.FirstOrDefault(knob => knob.Moving);
            if (movingKnob != null)
            {
                int value = ValueFromLocation(e.X);
                movingKnob.Value = movingKnob.LimitValue(value);
                return;
            }

            var hasMovableKnob = Knobs.Any(knob => IsInRangeAndMoveable(knob, e.Location));
            Cursor = hasMovableKnob ? Cursors.VSplit : Cursors.Arrow;
        }

        /// <summary>
        /// The focus is taken for any button, but only the left button starts a drag.
        /// </summary>
        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            Focus();
            if (e.Button != MouseButtons.Left)
            {
                return;
            }

            // Knobs yields LSB, MSB and then frame length, so where knobs overlap, LSB is grabbed
            // first. It is also drawn on top.
            var knob = Knobs.FirstOrDefault(k => IsInRangeAndMoveable(k, e.Location));

            if (knob != null)
            {
                knob.Moving = true;
            }
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            if (e.Button != MouseButtons.Left)
            {
                return;
            }
            // Every knob is released. A knob whose value changed during the drag writes to its
            // adapter at this point.
            Knobs.ForEach(knob => knob.Moving = false);
        }

        /// <summary>
        /// Removes only the knob event subscriptions. The adapter bindings are released by the
        /// explicit IDisposable.Dispose.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            m_LSBKnob.ValueChanged -= LSBValueChanged;
            m_MSBKnob.ValueChanged -= MSBValueChanged;
            m_FrameLengthKnob.ValueChanged -= FrameLengthValueChanged;
            base.Dispose(disposing);
        }

        /// <summary>
        /// The white or online background spans the bit range the LSB and MSB adapters allow, from
        /// half a tick beyond the MSB upper limit to half a tick beyond the LSB lower limit.
        /// </summary>
        private void DrawBackground(Graphics graphics)
        {
            var msbPosition = LocationFromLogBitValue(m_MSBKnob.UpperLimit) - TickSpan / 2;
            var lsbPosition = LocationFromLogBitValue(m_LSBKnob.LowerLimit) + TickSpan / 2;
            graphics.FillRectangle(IsOnline ? Theme.Brush.BackgroundOnline : Theme.Brush.BackgroundEnabled, new RectangleF(msbPosition, 0, lsbPosition - msbPosition, ScaleBottom));

            // The hatch runs from the left border to half a tick plus one border gap left of the
            // frame length knob's center, covering the bits that lie beyond the frame.
            var frameLength = LocationFromLogBitValue(m_FrameLengthKnob.Value) - TickSpan / 2 - BorderGap * 2;
            graphics.FillRectangle(Theme.Brush.DisabledBackground, new RectangleF(BorderGap, BorderGap, frameLength, TickScaleVPosition - BorderGap * 2));
        }

        /// <summary>
        /// Draws 40 ticks for bits 0 to 39 through the logical mapping, so with parity the ticks
        /// below LSB move one slot to the right.
        /// </summary>
        private void DrawTicks(Graphics graphics)
        {
            for (int i = 0; i < MaxBitsCount; i++)
            {
                DrawTick(graphics, i);
            }
        }

        private void DrawTick(Graphics graphics, Int32 i)
        {
            int location = LocationFromLogBitValue(i);
            // Ticks from LSB to MSB are drawn black and all others gray. The LSB and MSB numbers
            // use the normal font and the rest the small font.
            bool enabled = i <= MSB && i >= LSB;
            DrawString(graphics, i.ToString(CultureInfo.InvariantCulture), i == LSB||i== MSB ? Theme.Font.Normal : Theme.Font.Small, enabled ? Theme.Brush.Enabled : Theme.Brush.Disabled, new Point(location, 86), ContentAlignment.BottomCenter);
            graphics.DrawLine(Theme.Pen.BitSeparatorLine, location, 80, location, 83);
        }

        /// <summary>
        /// The zero knob is drawn first. Knobs is then drawn in reverse, frame length, MSB, LSB, so
        /// LSB ends up on top, matching the hit-test order.
        /// </summary>
        private void DrawKnobs(Graphics graphics)
        {
            graphics.FillRectangle(m_ZeroKnob.Brush, GetKnobRange(m_ZeroKnob));
            
            foreach (var knob in Knobs.Reverse())
            {
                graphics.FillRectangle(knob.Brush, GetKnobRange(knob));
            }
            
            // The labels are written bottom-up inside the two bit knobs.
            DrawStringVerticalButtomUp("LSB", graphics, GetKnobRange(m_LSBKnob), Theme.Font.BitKnobLabel, Theme.Brush.BitKnobLabel);
            DrawStringVerticalButtomUp("MSB", graphics, GetKnobRange(m_MSBKnob), Theme.Font.BitKnobLabel, Theme.Brush.BitKnobLabel);
        }

        /// <summary>
        /// The upper arrow spans from bit 0 to the frame length knob and shows the frame length.
        /// The lower arrow spans the LSB and MSB knobs and shows the payload width in bits.
        /// </summary>
        private void DrawDescriptionArrows(Graphics graphics)
        {
            var frameBitValue = string.Format("{0} {1}", FrameLength, MlsBit);
            DrawDescriptionArrow(graphics, m_ZeroKnob, m_FrameLengthKnob, 24, string.Format("{0}: {1}", MlsFrameLength, frameBitValue), frameBitValue);
            
            // Both ends are counted. For example, LSB 4 and MSB 15 give "12" followed by the bit
            // unit.
            var bitValue = string.Format("{0} {1}", MSB - LSB + 1, MlsBit); 
            DrawDescriptionArrow(graphics, m_LSBKnob, m_MSBKnob, LeftGap, string.Format("{0}: {1}", MlsPositionValue, bitValue), bitValue);
        }

        /// <summary>
        /// The first knob is the lower bit and is drawn further right, so its rectangle's left edge
        /// gives one arrow end and the second knob's right edge gives the other, at topGap pixels
        /// below the first knob's top.
        /// </summary>
        private void DrawDescriptionArrow(Graphics graphics, Knob rightKnob, Knob leftKnob, int topGap, string description, string shortDescription)
        { 
            var leftRange = GetKnobRange(rightKnob);
            var rightRange = GetKnobRange(leftKnob);

            var lineLocation = leftRange.Top + topGap;
            var leftPoint = new Point(leftRange.Left, lineLocation);
            var rightPoint = new Point(rightRange.Right, lineLocation);

            DrawDescriptionArrow(graphics, leftPoint, rightPoint, lineLocation, description, shortDescription, Theme.Color.Enabled);
        }

        /// <summary>
        /// Draws the shaft and an arrowhead at each end. It then places the full description, or
        /// failing that the short one, centered above the line, whichever first fits the shaft
        /// width minus LeftGap. If neither fits, no text is drawn.
        /// </summary>
        private static void DrawDescriptionArrow(Graphics graphics, Point rightPoint, Point leftPoint, Int32 textLineGap, string description, string shortDescription, Color color)
        {
            using (var pen = new Pen(color))
            {
                graphics.DrawLine(pen, leftPoint, Offset(rightPoint, -1, 0));
            }

            using (var brush = new SolidBrush(color))
            {
                graphics.FillPolygon(brush, new[] { leftPoint, Offset(leftPoint, ArrowSize, -ArrowSize), Offset(leftPoint, ArrowSize, ArrowSize) });
                graphics.FillPolygon(brush, new[] { rightPoint, Offset(rightPoint, -ArrowSize, -ArrowSize), Offset(rightPoint, -ArrowSize, ArrowSize) });
                var maxTextSize = rightPoint.X - leftPoint.X - LeftGap;
                var text = new[] { description, shortDescription }
                    .Select(s => new { Text = s, Size = graphics.MeasureString(s, Theme.Font.Normal) })
                    .FirstOrDefault(candidate => candidate.Size.Width <= maxTextSize);
                if (text != null)
                {
                    graphics.DrawString(text.Text, Theme.Font.Normal, brush, leftPoint.X + (rightPoint.X - leftPoint.X - text.Size.Width) / 2, textLineGap - text.Size.Height);
                }
            }
        }

        /// <summary>
        /// The telegram box starts half a tick left of its highest raw slot and is exactly 32 ticks
        /// wide. Without parity it covers raw bits 31 to 0, and with parity it covers raw bits 30
        /// to -1.
        /// </summary>
        private void DrawRawTelegram(Graphics graphics)
        {
            var x = LocationFromBitValue(LogMsbRawTlg) - (int)TickSpan / 2;
            // Both positions use the same truncating formula, so this is 32 times TickSpan within
            // a pixel.
            var x2 = LocationFromBitValue(0) - LocationFromBitValue(32);
            graphics.FillRectangle(IsOnline ? Theme.Brush.BackgroundOnline : Theme.Brush.BackgroundEnabled, x, RawTelegramVLocation, x2, 18);
            // The row caption is placed to the left of the box and wraps into two lines when it is
            // wider than the space left of the box.
            DrawTwoLinesString(graphics, MlsSSIFrame.ToString(CultureInfo.CurrentUICulture), Theme.Font.Normal, Theme.Brush.Enabled, new Point(x, 111), ContentAlignment.BottomLeft, new Rectangle(0, RawTelegramVLocation, x, 30));

            DrawSpecialBits(graphics);
            DrawParityBit(graphics);
            DrawPayloadBits(graphics);
        }

        /// <summary>
        /// Raw numbers go straight to the scale, and logical numbers pass through the parity shift
        /// first. A separator is drawn at the bit's left edge and the letter centered in its slot.
        /// </summary>
        private void DrawRawTelegramBit(Graphics graphics, string text, int bitNumber, bool logicalBit = false)
        {
            var x = logicalBit ? LocationFromLogBitValue(bitNumber) : LocationFromBitValue(bitNumber);
            var lineX = x - TickSpan/2;
            graphics.DrawLine(Theme.Pen.BitSeparatorLine, lineX, 112, lineX, 125);
            DrawString(graphics, text, Theme.Font.Normal, Theme.Brush.Enabled, new Point(x, 119), ContentAlignment.MiddleCenter);
        }

        private void DrawSpecialBits(Graphics graphics)
        {
            foreach (var bit in StatusBits)
            {
                DrawRawTelegramBit(graphics, "S", bit, true);
            }
        }

        /// <summary>
        /// The parity slot is raw bit LSB - 1, the slot the logical shift leaves free. P is drawn
        /// only when that slot lies inside the telegram, while the asterisk under the tick row
        /// marks it in every case.
        /// </summary>
        private void DrawParityBit(Graphics graphics)
        {
            if (HasParityBit)
            {
                if (LSB <= 31)
                {
                    DrawRawTelegramBit(graphics, "P", LSB - 1);
                }
                DrawString(graphics, "*", Theme.Font.Small, Theme.Brush.Disabled, new Point(LocationFromBitValue(LSB - 1), TickLabelVPosition), ContentAlignment.MiddleCenter);
            }
        }

        /// <summary>
        /// V marks payload bits from LSB up to MSB, cut off at the telegram's top slot. Logical
        /// bits from FrameLength up to that top slot are filled with 0. For example, without parity
        /// and with FrameLength 25, bits 25 to 31 show 0.
        /// </summary>
        private void DrawPayloadBits(Graphics graphics)
        {
            for (int i = Math.Min(MSB, LogMsbRawTlg), limit = LSB; i >= limit; i--)
            {
                DrawRawTelegramBit(graphics, "V", i, true);
            }

            for (int i = FrameLength; i <= LogMsbRawTlg; i++)
            {
                DrawRawTelegramBit(graphics, "0", i, true);
            }
        }

        /// <summary>
        /// The highest logical bit that fits in the 32 raw slots, 31 without parity and 30 with
        /// parity, since one slot goes to the parity bit.
        /// </summary>
        private int LogMsbRawTlg { get { return HasParityBit ? RawBitsCount - RawBitsForParity - 1 : RawBitsCount - 1; } }

        /// <summary>
        /// S marks the bits below LSB and the bits from MSB + 1 to the frame's last bit, all capped
        /// at the telegram's top slot.
        /// </summary>
        private IEnumerable<int> StatusBits
        {
            get
            {
                var lsbRaw = Math.Min(LSB - 1, LogMsbRawTlg);
                for (int i = 0; i <= lsbRaw; i++)
                {
                    yield return i;
                }

                // With parity and LSB above 31, no P is drawn and the bits below LSB occupy raw
                // slots -1 to 29. Logical bit 31, shifted to raw 30, fills the one slot that would
                // stay empty.
                if (HasParityBit && LSB > RawBitsCount - RawBitsForParity)
                {
                    yield return RawBitsCount - RawBitsForParity;
                }

                var maxVal = Math.Min(FrameLength - 1, LogMsbRawTlg);

                for (int i = MSB + 1; i <= maxVal; i++)
                {
                    yield return i;
                }
            }
        }

        /// <summary>
        /// Counts clock pulses from the frame's highest raw bit down to raw 0, or to raw -1 with
        /// parity, numbering them from 1. For example, FrameLength 25 without parity gives pulses 1
        /// to 25, with pulse 1 at the left.
        /// </summary>
        private void DrawClock(Graphics graphics)
        {
            int ckl = 1;
            for (int i = FrameLength - 1, limit = HasParityBit ? -1 : 0; i >= limit; i--)
            {
                DrawClockBit(graphics, i, ckl++);
            }

            // The caption ends one tick left of the first pulse. The range check hides it when
            // that pushes it past the left edge.
            var clockX = LocationFromBitValue(FrameLength - 1) - (int)TickSpan;
            DrawString(graphics, MlsClock.ToString(CultureInfo.CurrentUICulture), Theme.Font.Normal, Theme.Brush.Enabled, new Point(clockX, ClockVLocation), ContentAlignment.BottomLeft, new Rectangle(0, ClockVLocation, Width, 30));
        }

        /// <summary>
        /// Each slot gets a separator, its pulse number in small gray text below it, and a square
        /// wave that is high for the first half tick and low for the second.
        /// </summary>
        private void DrawClockBit(Graphics graphics, int bitNumber, int cklockNumber)
        {
            var x = LocationFromBitValue(bitNumber);
            var lineX = x - TickSpan/2;
            graphics.DrawLine(Theme.Pen.BitSeparatorLine, lineX, 136, lineX, 144);
            DrawString(graphics, cklockNumber.ToString(CultureInfo.InvariantCulture), Theme.Font.Small, Theme.Brush.Disabled, new Point(x, 136), ContentAlignment.BottomCenter);

            var halfTick = (int)TickSpan/2;
            var path = new GraphicsPath(new[]
            {
                new Point((int) lineX, 154), 
                new Point((int) lineX, 149), 
                new Point((int) lineX + halfTick, 149), 
                new Point((int) lineX + halfTick, 154), 
                new Point((int) lineX + halfTick*2, 154)
            }, new byte[] { 1, 1, 1, 1, 1 });
            graphics.DrawPath(Theme.Pen.BitSeparatorLine, path);
        }

        /// <summary>
        /// Maps a raw bit number to the x of its tick, counting leftward from the right edge. With
        /// a width of 600, TickSpan is 558 / 39 ≈ 14.31, so bit 0 lands at x 570 and bit 39 at x
        /// 12.
        /// </summary>
        private int LocationFromBitValue(Int32 value)
        {
            return (Int32)(Width - RightGap - TickSpan * value);
        }

        /// <summary>
        /// With parity, every logical bit below LSB moves one raw slot to the right, so logical 0
        /// lands on raw -1 and raw LSB - 1 stays free for the parity bit.
        /// </summary>
        private int LocationFromLogBitValue(Int32 value)
        {
            if (HasParityBit && value < LSB)
            {
                value--;
            }
            return LocationFromBitValue(value);
        }

        /// <summary>
        /// The inverse of the raw mapping, shifted by half a tick so the result is the nearest
        /// tick. With a width of 600, x 556 gives (570 + 7.15 - 556) / 14.31 ≈ 1.48, which
        /// truncates to bit 1.
        /// </summary>
        private int ValueFromLocation(Int32 location)
        {
            return (Int32)((Width - RightGap + TickSpan / 2f - location) / TickSpan);
        }

        /// <summary>
        /// The rectangle is centered on the knob's logical position, with its bottom BorderGap
        /// above the tick line. Bit knobs therefore span y 47 to 77, and the tall knobs span y 3 to
        /// 77.
        /// </summary>
        private Rectangle GetKnobRange(Knob knob)
        {
            var x = LocationFromLogBitValue(knob.Value);
            return new Rectangle(new Point(x - knob.Size.Width / 2, TickScaleVPosition - knob.Size.Height - BorderGap), knob.Size);
        }

        /// <summary>
        /// A knob can be dragged when the point hits it and it is either unbound or bound to a
        /// writable adapter.
        /// </summary>
        private bool IsInRangeAndMoveable(Knob knob, Point location)
        {
            return GetKnobRange(knob).Contains(location) && (knob.Adapter == null || !knob.Adapter.ReadOnly);
        }

        /// <summary>
        /// The draggable knobs in hit-test priority order. The zero knob is left out on purpose.
        /// </summary>
        private IEnumerable<Knob> Knobs
        {
            get
            {
                yield return m_LSBKnob;
                yield return m_MSBKnob;
                yield return m_FrameLengthKnob;
            }
        }

        private void LSBValueChanged(object sender, EventArgs eventArgs)
        {
            Refresh();
        }

        private void MSBValueChanged(object sender, EventArgs eventArgs)
        {
            Refresh();
        }

        private void FrameLengthValueChanged(object sender, EventArgs eventArgs)
        {
            Refresh();
        }

        /// <summary>
        /// Returns a new point moved by the given amounts. The Point argument is a value type and
        /// is not changed.
        /// </summary>
        private static Point Offset(Point point, int x, int y)
        {
            return new Point(point.X + x, point.Y + y);
        }

        /// <summary>
        /// If the text wraps, the two lines are drawn 6 pixels above and below the anchor.
        /// Otherwise the whole text is drawn once at the anchor.
        /// </summary>
        private static void DrawTwoLinesString(Graphics graphics, string text, Font font, Brush brush, Point location, ContentAlignment alignment, Rectangle range)
        {
            var lines = WrapTextInto2Lines(graphics, text, font, range.Width);
            if (lines.Length == 2)
            {
                DrawString(graphics, lines.First(), font, brush, Offset(location, 0, -6), alignment);
                DrawString(graphics, lines.Last(), font, brush, Offset(location, 0, 6), alignment);
                return;
            }

            DrawString(graphics, text, font, brush, location, alignment);
        }

        /// <summary>
        /// Splits only trimmed text that is wider than lineWidth and contains whitespace. Otherwise
        /// it returns a single line.
        /// </summary>
        private static string[] WrapTextInto2Lines(Graphics graphics, string text, Font font, int lineWidth)
        {
            text = text.Trim();
            if (graphics.MeasureString(text, font).Width > lineWidth && text.Any(Char.IsWhiteSpace))
            {
                var fitsLine = false;
                // Scans backward to the longest prefix narrower than lineWidth, then on to the
                // nearest whitespace at or before that point, and splits there, dropping the
                // whitespace character.
                for (int i = text.Length - 1; i > 0; i--)
                {
                    if (!fitsLine && graphics.MeasureString(text.Substring(0, i), font).Width < lineWidth)
                    {
                        fitsLine = true;
                    }

                    if (fitsLine && Char.IsWhiteSpace(text[i]))
                    {
                        return new[] { text.Substring(0, i), text.Substring(i + 1) };
                    }
                }

                // Used when no whitespace lies within the fitting prefix. If the text's only
                // whitespace is neither space nor tab, this yields a single element and the caller
                // draws one line.
                return text.Split(new[] { ' ', '\t' }, 2, StringSplitOptions.RemoveEmptyEntries);
            }

            return new[] { text };
        }

        private static void DrawString(Graphics graphics, string text, Font font, Brush brush, Point location, ContentAlignment alignment)
        {
            DrawString(graphics, text, font, brush, location, alignment, Rectangle.Empty);
        }

        /// <summary>
        /// The alignment names the side of the anchor where the text lands. For example, BottomLeft
        /// puts the text below and to the left of the point, and MiddleCenter centers it on the
        /// point.
        /// </summary>
        private static void DrawString(Graphics graphics, string text, Font font, Brush brush, Point location, ContentAlignment alignment, Rectangle range)
        {
            var size = graphics.MeasureString(text, font);
            float offsetX = 0;
            float offsetY = 0;
            switch (alignment)
            {
                case ContentAlignment.TopLeft:
                    offsetX = -size.Width;
                    offsetY = -size.Height;
                    break;
                case ContentAlignment.TopCenter:
                    offsetX = -size.Width / 2;
                    offsetY = -size.Height;
                    break;
                case ContentAlignment.TopRight:
                    offsetY = -size.Height;
                    break;
                case ContentAlignment.MiddleLeft:
                    offsetX = -size.Width;
                    offsetY = -size.Height / 2;
                    break;
                case ContentAlignment.MiddleCenter:
                    offsetX = -size.Width / 2;
                    offsetY = -size.Height / 2;
                    break;
                case ContentAlignment.MiddleRight:
                    offsetY = -size.Height / 2;
                    break;
                case ContentAlignment.BottomLeft:
                    offsetX = -size.Width;
                    break;
                case ContentAlignment.BottomCenter:
                    offsetX = -size.Width / 2;
                    break;
                case ContentAlignment.BottomRight:
                    break;
            }

            var point = new Point(location.X + (int)offsetX, location.Y + (int)offsetY);
            // With a non-empty range, the text is drawn only when its top-left corner falls inside
            // the range. Text that would start off-range is dropped entirely, not clipped.
            if (range == Rectangle.Empty || range.Contains(point))
            {
                graphics.DrawString(text, font, brush, point);
            }
        }

        /// <summary>
        /// Rotating by -90 degrees turns the knob rectangle (X, Y, W, H) into (-Y - H, X, H, W) in
        /// rotated space, so the text is centered in the knob and reads from bottom to top.
        /// </summary>
        private static void DrawStringVerticalButtomUp(string text, Graphics graphics, Rectangle range, Font font, Brush brush)
        {
            var format = new StringFormat(StringFormatFlags.NoWrap) { LineAlignment = StringAlignment.Center, Alignment = StringAlignment.Center };
            var rotatedRange = new Rectangle(-range.Y - range.Height, range.X, range.Height, range.Width);
            graphics.RotateTransform(-90);
            graphics.DrawString(text, font, brush, rotatedRange, format);
            // This resets to identity, not to any transform that was active before the call.
            graphics.ResetTransform();
        }

        /// <summary>
        /// These get and set the knob value directly. A set value is not clamped to the limits and
        /// is not written to the adapter.
        /// </summary>
        public Int32 LSB
        {
            get
            {
                return m_LSBKnob.Value;
            }
            set
            {
                m_LSBKnob.Value = value;
            }
        }

        public Int32 MSB
        {
            get
            {
                return m_MSBKnob.Value;
            }
            set
            {
                m_MSBKnob.Value = value;
            }
        }

        /// <summary>
        /// The frame length knob sits on the frame's highest bit, one below the length. For
        /// example, FrameLength 25 stores knob value 24.
        /// </summary>
        public Int32 FrameLength
        {
            get
            {
                return m_FrameLengthKnob.Value + RawBitsForParity;
            }
            set
            {
                m_FrameLengthKnob.Value = value - RawBitsForParity;
            }
        }

        /// <summary>
        /// Only a real change invalidates. The parity shift affects nearly every drawing step, so
        /// the whole control is repainted.
        /// </summary>
        public Boolean HasParityBit
        {
            get
            {
                return m_HasParityBit;
            }

            set
            {
                if (m_HasParityBit == value) return;
                m_HasParityBit = value;
                Invalidate();
            }
        }

        public Boolean IsOnline
        {
            get
            {
                return m_IsOnline;
            }

            set
            {
                if (m_IsOnline == value) return;
                m_IsOnline = value;
                Invalidate();
            }
        }

        /// <summary>
        /// Spacing between neighbouring ticks. The 40 bit positions have 39 gaps across the width
        /// between the side gaps.
        /// </summary>
        private float TickSpan { get { return WholeRangeLength / (float)(MaxBitsCount - 1); } }
        private int WholeRangeLength { get { return Width - LeftGap - RightGap; } }

        /// <summary>
        /// The raw telegram has 32 slots, and one of them is taken by the parity bit when parity is
        /// on.
        /// </summary>
        private const int RawBitsCount = 32;
        private const int RawBitsForParity = 1;

        /// <summary>
        /// A new localized string is built on every access, so the text follows the current UI
        /// culture each time the control is painted.
        /// </summary>
        private static MultiLanguageString MlsPositionValue { get { return new MultiLanguageString("Text_Position_Value", typeof(CommonResource)); } }
        private static MultiLanguageString MlsFrameLength { get { return new MultiLanguageString("Text_Frame_Length", typeof(CommonResource)); } }
        private static MultiLanguageString MlsBit { get { return new MultiLanguageString("Text_Unit_Bit", typeof(CommonResource)); } }
        /// <summary>
        /// The caption nests the frame text inside a label-with-colon resource. The clock caption
        /// below is built the same way.
        /// </summary>
        private static MultiLanguageString MlsSSIFrame { get { return new MultiLanguageString("Text_Label_With_Colon", typeof(CommonResource), 
                                                                    new MultiLanguageString("Text_Complete_SSI_Frame", typeof(CommonResource))); } }
        private static MultiLanguageString MlsClock { get { return new MultiLanguageString("Text_Label_With_Colon", typeof(CommonResource),
                                                                    new MultiLanguageString("Text_Clock", typeof(CommonResource))); } }
    }
}
