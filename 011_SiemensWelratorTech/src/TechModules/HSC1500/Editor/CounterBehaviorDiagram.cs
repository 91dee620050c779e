/*
 * A Windows Forms control that draws a fixed timeline of a counter value across gate start/stop
 * and direction-change events, shaped by three configuration properties read from a bound property
 * container. Setting Adapter binds the container, looks up the three properties and subscribes to
 * their change events, so any change triggers a repaint. OnPaint first draws the background, the
 * limit lines, the axes and the direction icons. If all three properties hold a value of their
 * declared type, it then simulates the curve over the fixed TimeCheckPoints and draws it with gate
 * markers. Both drawing passes use a y-flipped transform so larger values appear higher.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Windows.Forms;
using Siemens.Automation.Basics.DataBinding;
using Siemens.Automation.UI.Controls;
using Siemens.Welrator.Tech.TechModules.Resources;

namespace Siemens.Welrator.Tech.TechModules.HSC1500.Editor
{
    internal class CounterBehaviorDiagram : Siemens.Automation.UI.Controls.UserControl, IControlFacade
    {
        private IContainer components;
        /// <summary>
        /// Adapter for the "AtLimit" property; a byte value of 1 lets the simulated count keep
        /// running after it hits a limit, and any other value makes the curve stop there
        /// automatically.
        /// </summary>
        private IPropertyAdapter m_BehaviorOnLimit;
        /// <summary>
        /// Adapter for the "AtGateStart" property; a byte value of 1 lets counting resume from the
        /// current value at each gate start, and otherwise the value first drops back to the start
        /// line.
        /// </summary>
        private IPropertyAdapter m_BehaviorAtGateStart;
        /// <summary>
        /// Adapter for the "SetValue" property; a byte value of 0 makes a limit hit jump to the
        /// opposite limit, and any other value makes it jump to the start value line.
        /// </summary>
        private IPropertyAdapter m_ResetModeOnLimit;
        /// <summary>
        /// The container the three adapters were read from; the Adapter getter returns it cast to
        /// IPropertyAdapter.
        /// </summary>
        private IPropertyContainer m_PropertyContainer;

        /// <summary>
        /// Releases the unmanaged resources used by the <see cref="CounterBehaviorDiagram" /> and optionally releases the managed resources.
        /// </summary>
        /// <param name="disposing">
        /// true to release both managed and unmanaged resources;
        /// false to release only unmanaged resources.
        /// </param>
        protected override void Dispose(bool disposing)
        {
            // Runs whether or not disposing is true, so the adapters' PropertyChanged events no
            // longer hold this control's handler after disposal.
            UnbindProperties();
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();

            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Name = "CounterBehaviorDiagram";

            this.BackColor = Color.Transparent;
            this.Size = new System.Drawing.Size(396, 288);
            this.ResumeLayout(false);
        }

        #endregion

        /// <summary>
        /// Initializes a new instance of the <see cref="CounterBehaviorDiagram" /> class.
        /// </summary>
        public CounterBehaviorDiagram()
            : base()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Each adapter is null-checked before its handler is detached, so this also works when
        /// nothing is bound or a property was missing.
        /// </summary>
        private void UnbindProperties()
        {
            m_PropertyContainer = null;

            if (this.m_BehaviorOnLimit != null)
                m_BehaviorOnLimit.PropertyChanged -= OnPropertyChanged;
            if (this.m_BehaviorAtGateStart != null)
                m_BehaviorAtGateStart.PropertyChanged -= OnPropertyChanged;
            if (this.m_ResetModeOnLimit != null)
                m_ResetModeOnLimit.PropertyChanged -= OnPropertyChanged;

            m_BehaviorOnLimit = null;
            m_BehaviorAtGateStart = null;
            m_ResetModeOnLimit = null;
        }

        /// <summary>
        /// A change only schedules a repaint; the curve is recomputed from the current property
        /// values in OnPaint.
        /// </summary>
        private void OnPropertyChanged(object sender, PropertyAdapterUpdateEventArgs e)
        {
            Invalidate();
        }

        /// <inheritdoc/>
        protected override void OnPaint(PaintEventArgs paintEventArgs)
        {
            if (paintEventArgs == null)
            {
                throw new ArgumentNullException("paintEventArgs");
            }

            Graphics graphics = paintEventArgs.Graphics;
            // The static part is drawn first so the curve lands on top of the background; each
            // drawing method sets graphics.Transform itself.
            DrawStaticPart(graphics);
            DrawDinamicPart(graphics);

            base.OnPaint(paintEventArgs);
        }

        /// <summary>
        /// Expects a non-null container. An indexer lookup may yield null; that adapter then stays
        /// unsubscribed, and HasValidValue suppresses the curve.
        /// </summary>
        private void BindProperties(IPropertyContainer propertyContainer)
        {
            m_PropertyContainer = propertyContainer;

            m_BehaviorOnLimit = propertyContainer["Configuration.CounterBehavior.AtLimit"];
            m_BehaviorAtGateStart = propertyContainer["Configuration.CounterBehavior.AtGateStart"];
            m_ResetModeOnLimit = propertyContainer["Configuration.CounterBehavior.SetValue"];

            if (m_BehaviorOnLimit != null) m_BehaviorOnLimit.PropertyChanged += OnPropertyChanged;
            if (m_BehaviorAtGateStart != null) m_BehaviorAtGateStart.PropertyChanged += OnPropertyChanged;
            if (m_ResetModeOnLimit != null) m_ResetModeOnLimit.PropertyChanged += OnPropertyChanged;

            Invalidate();
        }

        private void DrawDinamicPart(Graphics graphics)
        {
            // All three values are required because ComputeCurvePoints calls Equals on each
            // PropertyValue without null checks.
            if (HasValidValue(this.m_BehaviorAtGateStart) && HasValidValue(this.m_BehaviorOnLimit) && HasValidValue(this.m_ResetModeOnLimit))
                this.DrawValueDiagram(graphics, DiagramInfo.ValueAreaLocation);
        }

        private static bool HasValidValue(IPropertyAdapter property)
        {
            // The runtime type must equal PropertyType exactly; for example, an int 1 in a
            // property declared as byte is rejected and no curve is drawn.
            return (property != null) && (property.PropertyValue != null) && (property.PropertyValue.GetType() == property.PropertyType);
        }

        [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "Long and should be split.")]
        private void DrawValueDiagram(Graphics graphics, Point location)
        {
            // The matrix maps a diagram point (t, v) to pixel (x + t, y - v). With
            // ValueAreaLocation (0, 210), a value of 105 ends up at pixel row 105, and larger
            // values are drawn higher.
            graphics.Transform = new Matrix(1, 0, 0, -1, location.X, location.Y);

            CheckPointInfo[] curvePoints = ComputeCurvePoints(DiagramInfo.TimeCheckPoints);

            // The smoothing mode is saved and restored so that only the value curve is
            // anti-aliased.
            SmoothingMode smoothingMode = graphics.SmoothingMode;
            graphics.SmoothingMode = SmoothingMode.AntiAlias;
            graphics.DrawLines(
                (Enabled) ? DiagramInfo.PenValueLine : DiagramInfo.PenValueLineDisabled,
                curvePoints.Select(point => point.ToPoint()).ToArray());
            graphics.SmoothingMode = smoothingMode;

            // Starts at index 1 so the initial Start point gets no marker; placeholder sits 2
            // units above the time axis at the marker's time.
            for (int i = 1; i < curvePoints.Length; i++)
            {
                Point placeholder = new Point(curvePoints[i].Time, DiagramInfo.ZeroPointLocation.Y + 2);
                switch (curvePoints[i].Type)
                {
                    case CheckPointType.GateStart:
                    {
                        graphics.DrawLine(DiagramInfo.PenDashDot, curvePoints[i].ToPoint(), placeholder);
                        DrawImageAsIcon(graphics, placeholder, Enabled ? CommonResource.Start : CommonResource.StartDisabled);
                    }
                    break;
                    case CheckPointType.GateStop:
                    {
                        graphics.DrawLine(DiagramInfo.PenDashDot, curvePoints[i].ToPoint(), placeholder);
                        // Moves the icon 5 units left of the marker line.
                        placeholder.Offset(-5, 0);
                        DrawImageAsIcon(graphics, placeholder, CommonResource.Stop);
                    }
                    break;
                    case CheckPointType.AutomaticGateStop:
                    {
                        graphics.DrawLine(DiagramInfo.PenDashDot, curvePoints[i].ToPoint(), placeholder);
                        placeholder.Offset(-5, 0);
                        DrawImageAsIcon(
                            graphics,
                            placeholder,
                            Enabled ? CommonResource.Automatic_Stop : CommonResource.Automatic_StopDisabled);
                    }
                    break;
                    // Direction edges get a dotted line spanning from the time axis up to value
                    // 210, independent of the curve value.
                    case CheckPointType.DirectionRisingEdge:
                    case CheckPointType.DirectionFallingEdge:
                        graphics.DrawLine(
                            DiagramInfo.PenDashDot,
                            new Point(curvePoints[i].Time, DiagramInfo.ZeroPointLocation.Y),
                            new Point(curvePoints[i].Time, 210));
                        break;
                }
            }
        }

        [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "Long and should be split.")]
        [SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "Long and should be split.")]
        private CheckPointInfo[] ComputeCurvePoints(CheckPointInfo[] checkPointInfos)
        {
            // Each flag compares the boxed property value against a boxed byte, so the values only
            // match when they are stored as byte.
            bool overflow = m_BehaviorOnLimit.PropertyValue.Equals((byte)1);
            bool reset = m_ResetModeOnLimit.PropertyValue.Equals((byte)0);
            bool gateSection = m_BehaviorAtGateStart.PropertyValue.Equals((byte)1);

            List<CheckPointInfo> points = new List<CheckPointInfo>();
            // Fewer than two checkpoints produce an empty result.
            if ((checkPointInfos == null) || (checkPointInfos.Length < 2))
            {
                return points.ToArray();
            }

            int deltaYPerDeltaT = 0;
            bool countingUp = true;
            // The first checkpoint supplies the starting time and value; with a slope of 0 the
            // first iteration leaves the value unchanged.
            Point current = checkPointInfos[0].ToPoint();
            foreach (CheckPointInfo point in checkPointInfos)
            {
                // Advances the value linearly from the previous point's time to this checkpoint's
                // time using the current slope.
                current.Y = current.Y + ((point.Time - current.X) * deltaYPerDeltaT);
                current.X = point.Time;

                // A while loop rather than an if, because with overflow enabled a long stretch can
                // cross the limits more than once.
                while ((current.Y > DiagramInfo.UpperLimitLineY) || (current.Y < DiagramInfo.LowerLimitLineY))
                {
                    bool isUpperLimitViolation = current.Y > DiagramInfo.UpperLimitLineY;
                    int rangeViolation = current.Y - (isUpperLimitViolation ? DiagramInfo.UpperLimitLineY : DiagramInfo.LowerLimitLineY);
                    // Steps back to the exact crossing time. For a lower crossing, the violation
                    // and the slope are both negative, so the product stays positive; for example,
                    // Y=20 at slope -1 gives a violation of -13, placing the crossing 13 units
                    // earlier.
                    int time = current.X - (rangeViolation * deltaYPerDeltaT);
                    current.X = time;
                    current.Y = isUpperLimitViolation ? DiagramInfo.UpperLimitLineY : DiagramInfo.LowerLimitLineY;
                    // Without overflow, the crossing is tagged AutomaticGateStop so
                    // DrawValueDiagram draws the automatic-stop marker there; with overflow, it
                    // carries no marker.
                    points.Add(new CheckPointInfo(overflow ? CheckPointType.Undefined : CheckPointType.AutomaticGateStop, current));
                    // The value jumps vertically at the same time, either to the opposite limit or
                    // to the start value line.
                    current.Y = reset ? (isUpperLimitViolation ? DiagramInfo.LowerLimitLineY : DiagramInfo.UpperLimitLineY) : DiagramInfo.StartValueLineY;
                    points.Add(new CheckPointInfo(CheckPointType.Undefined, current));
                    // Without overflow, counting halts, so the value stays flat until the next
                    // GateStart sets a slope again.
                    if (!overflow)
                    {
                        deltaYPerDeltaT = 0;
                    }

                    // Re-integrates from the crossing time to the checkpoint time so the loop can
                    // test the remaining stretch.
                    current.Y = current.Y + ((point.Time - current.X) * deltaYPerDeltaT);
                    current.X = point.Time;
                }

                // Records the checkpoint itself with its computed value and its original type,
                // which DrawValueDiagram uses to choose a marker.
                points.Add(new CheckPointInfo(point.Type, current));

                switch (point.Type)
                {
                    case CheckPointType.Start:
                        deltaYPerDeltaT = 0;
                        break;

                    case CheckPointType.GateStart:
                        // Without continuation, an extra point at the same time drops the curve to
                        // the start line, producing a vertical segment.
                        if (!gateSection)
                        {
                            current.Y = DiagramInfo.StartValueLineY;
                            points.Add(new CheckPointInfo(CheckPointType.Undefined, current));
                        }

                        // The direction is remembered even while the gate is closed, so a
                        // direction edge during a stop takes effect at the next gate start.
                        deltaYPerDeltaT = countingUp ? 1 : -1;
                        break;

                    case CheckPointType.GateStop:
                        deltaYPerDeltaT = 0;
                        break;

                    case CheckPointType.DirectionFallingEdge:
                        countingUp = false;
                        // The slope only flips while counting, so a direction edge while the gate
                        // is closed does not start counting.
                        if (deltaYPerDeltaT != 0)
                        {
                            deltaYPerDeltaT = -1;
                        }

                        break;

                    case CheckPointType.DirectionRisingEdge:
                        countingUp = true;
                        if (deltaYPerDeltaT != 0)
                        {
                            deltaYPerDeltaT = 1;
                        }

                        break;

                    case CheckPointType.End:
                        deltaYPerDeltaT = 0;
                        break;
                }
            }

            return points.ToArray();
        }

        /// <summary>
        /// Undefined marks points that only shape the curve and get no marker in DrawValueDiagram.
        /// </summary>
        private enum CheckPointType
        {
            Undefined,
            Start,
            GateStart,
            GateStop,
            AutomaticGateStop,
            DirectionRisingEdge,
            DirectionFallingEdge,
            End
        }

        private void DrawStaticPart(Graphics graphics)
        {
            // Uses the same flipped transform as the curve, so all coordinates below are diagram
            // units.
            graphics.Transform = new Matrix(1, 0, 0, -1, DiagramInfo.ValueAreaLocation.X, DiagramInfo.ValueAreaLocation.Y);
            graphics.FillRectangle((Enabled) ? DiagramInfo.Background : DiagramInfo.BackgroundDisabled, DiagramInfo.ValueArea);

            // These lines extend to the control's own Width, not DiagramInfo.Width.
            graphics.DrawLine(DiagramInfo.PenDashDot, DiagramInfo.ZeroPointLocation.X, DiagramInfo.UpperLimitLineY, Width, DiagramInfo.UpperLimitLineY);
            graphics.DrawLine(DiagramInfo.PenDashDot, DiagramInfo.ZeroPointLocation.X, DiagramInfo.StartValueLineY, Width, DiagramInfo.StartValueLineY);
            graphics.DrawLine(DiagramInfo.PenDashDot, DiagramInfo.ZeroPointLocation.X, DiagramInfo.LowerLimitLineY, Width, DiagramInfo.LowerLimitLineY);

            DrawAxes(graphics, DiagramInfo.ValueArea, DiagramInfo.ZeroPointLocation);

            this.DrawCounterPulseDirectionIcons(graphics);
        }

        /// <summary>
        /// The icons are placed around the first DirectionFallingEdge checkpoint (time 274), at 21
        /// units left and 6 units right of it; First throws if no such checkpoint exists.
        /// </summary>
        private void DrawCounterPulseDirectionIcons(Graphics graphics)
        {
            // expects the graphics transformation to be in place
            int iconPositionX = DiagramInfo.TimeCheckPoints.First(ci => ci.Type == CheckPointType.DirectionFallingEdge).Time;
            Icon iconPositive = Enabled ? CommonResource.ICO_PE_ZoomInCommandButton : CommonResource.ICO_PE_ZoomInCommandButtonDisabled;
            Icon iconNegative = Enabled ? CommonResource.ICO_PE_ZoomOutCommandButton : CommonResource.ICO_PE_ZoomOutCommandButtonDisabled;
            graphics.DrawImageUnscaled(iconPositive.ToBitmap(), iconPositionX - 21, 192);
            graphics.DrawImageUnscaled(iconNegative.ToBitmap(), iconPositionX + 6, 192);
        }

        /// <summary>
        /// Draws the time axis to the area's right edge and the value axis to area.Bottom (the top
        /// after the flip). Each arrowhead is 8 units long and 10 units wide, and the saved
        /// smoothing mode is restored afterwards.
        /// </summary>
        private static void DrawAxes(Graphics graphics, Rectangle area, Point zeroPointLocation)
        {
            SmoothingMode smoothingMode = graphics.SmoothingMode;
            graphics.SmoothingMode = SmoothingMode.AntiAlias;
            Point arrowPosition = new Point(area.Right, zeroPointLocation.Y);
            graphics.DrawLine(DiagramInfo.PenAxis, zeroPointLocation, arrowPosition);
            Point[] arrowPolygon = 
            {
                arrowPosition,
                new Point(arrowPosition.X - 8, arrowPosition.Y - 5),
                new Point(arrowPosition.X - 8, arrowPosition.Y + 5)
            };
            graphics.FillPolygon(DiagramInfo.PenAxis.Brush, arrowPolygon);

            arrowPosition = new Point(zeroPointLocation.X, area.Bottom);
            graphics.DrawLine(DiagramInfo.PenAxis, zeroPointLocation, arrowPosition);
            arrowPolygon = new[] 
            {
                arrowPosition,
                new Point(arrowPosition.X - 5, arrowPosition.Y - 8),
                new Point(arrowPosition.X + 5, arrowPosition.Y - 8)
            };
            graphics.FillPolygon(DiagramInfo.PenAxis.Brush, arrowPolygon);
            graphics.SmoothingMode = smoothingMode;
        }

        /// <summary>
        /// Maps the point to device coordinates with the current transform and shifts it 11 pixels
        /// up so the image's bottom edge sits on the point. It then draws an 11x11 image with the
        /// transform reset so the image is not mirrored, and restores the saved graphics state.
        /// </summary>
        private static void DrawImageAsIcon(Graphics graphics, Point location, Image image)
        {
            Point[] placeholder = new[] { location };
            graphics.Transform.TransformPoints(placeholder);
            location = placeholder[0];
            location.Offset(0, -11);
            GraphicsState graphicsState = graphics.Save();
            // draw image in "ordinary" coordinate system
            graphics.ResetTransform();
            graphics.DrawImage(image, new Rectangle(location, new Size(11, 11)));
            graphics.Restore(graphicsState);
        }

        #region IControlFacade Members

        /// <summary>
        /// Gets or sets an IPropertyAdapter of type Container.
        /// </summary>
        /// <value>An IPropertyAdapter of type Container.</value>
        public IPropertyAdapter Adapter
        {
            get
            {
                return m_PropertyContainer as IPropertyAdapter;
            }

            set
            {
                // Accepts either an adapter that is itself a container or an adapter whose value
                // is a container.
                IPropertyContainer container = (value != null)
                    ? ((value as IPropertyContainer) ?? (value.PropertyValue as IPropertyContainer))
                    : null;

                // Re-assigning the already bound container does nothing, which avoids subscribing
                // the handler twice.
                if (object.ReferenceEquals(container, m_PropertyContainer))
                {
                    return;
                }

                if (m_PropertyContainer != null)
                {
                    UnbindProperties();
                }

                // Assigning null only unbinds; a non-null value rebinds to the new container.
                if (value != null)
                {
                    BindProperties(container);
                }
            }
        }

        string IControlFacade.Tag
        {
            // The control's object Tag is exposed through the interface as its string form.
            get { return (Tag != null) ? Tag.ToString() : null; }
            set { Tag = value; }
        }

        /// <summary>
        /// Returns the instance of the control that implemented the IControlFacade interface.
        /// </summary>
        /// <value>Instance of the control.</value>
        public Control Control
        {
            get { return this; }
        }

        /// <summary>
        /// Occurs when the data of the control are writing.
        /// </summary>
        public event EventHandler Writing;

        /// <summary>
        /// Occurs when the writing of the control is finished.
        /// </summary>
        public event EventHandler Written;
        #endregion

        /// <summary>
        /// One point of the timeline, where Time is the x coordinate and Value the y coordinate in
        /// flipped diagram units.
        /// </summary>
        private struct CheckPointInfo
        {
            public readonly CheckPointType Type;
            public readonly int Time;
            public readonly int Value;

            public CheckPointInfo(CheckPointType type, Point point)
                : this(type, point.X, point.Y)
            {
            }

            /// <summary>
            /// Leaves Value at 0; ComputeCurvePoints reads only Type and Time from every checkpoint
            /// except the first.
            /// </summary>
            public CheckPointInfo(CheckPointType type, int time)
                : this(type, time, 0)
            {
            }

            public CheckPointInfo(CheckPointType type, int time, int value)
            {
                this.Type = type;
                this.Value = value;
                this.Time = time;
            }

            public Point ToPoint()
            {
                return new Point(this.Time, this.Value);
            }
        }

        /// <summary>
        /// Shared drawing resources and geometry, all in diagram units under the flipped transform
        /// with its origin at pixel (0, 210).
        /// </summary>
        private static class DiagramInfo
        {
            public static readonly Brush Background = Brushes.White;
            public static readonly Brush BackgroundDisabled = new SolidBrush(Color.FromArgb(225, 225, 225));

            public static readonly Pen PenDashDot = new Pen(Brushes.Black, 1) { DashStyle = DashStyle.Dot };
            public static readonly Pen PenAxis = new Pen(Brushes.Black, 1);
            public static readonly Pen PenValueLine = new Pen(Brushes.Blue, 3) { EndCap = LineCap.Flat };
            public static readonly Pen PenValueLineDisabled = new Pen(Color.FromArgb(0xf, 0xf, 0xf), 3) { EndCap = LineCap.Flat };

            public const int EndCapLength = 8;
            public const int EndCapWidth = 11;

            public const int IconSize = 11;

            public const int Width = 426;
            /// <summary>
            /// The limit lines lie 72 units below and above the start value line at 105.
            /// </summary>
            public const int LowerLimitLineY = 33;
            public const int StartValueLineY = 105;
            public const int UpperLimitLineY = 177;
            public const int ValueAreaHeight = 210;

            public static readonly Point ZeroPointLocation = new Point(5, 6);
            public static readonly Point ValueAreaLocation = new Point(0, 210);

            private static readonly Size s_ValueAreaSize = new Size(426, 210);
            public static readonly Rectangle ValueArea = new Rectangle(new Point(0, 0), s_ValueAreaSize);

            /// <summary>
            /// The fixed scenario: start, a short gate, a long gate that can reach the upper limit,
            /// a third gate with a direction change to downward counting, and the end. Only Start
            /// carries a starting value.
            /// </summary>
            public static readonly CheckPointInfo[] TimeCheckPoints = new[] 
            {
                 new CheckPointInfo(CheckPointType.Start, ZeroPointLocation.X, StartValueLineY),
                 new CheckPointInfo(CheckPointType.GateStart, 40),
                 new CheckPointInfo(CheckPointType.GateStop, 68),
                 new CheckPointInfo(CheckPointType.GateStart, 102),
                 new CheckPointInfo(CheckPointType.GateStop, 198),
                 new CheckPointInfo(CheckPointType.GateStart, 232),
                 new CheckPointInfo(CheckPointType.DirectionFallingEdge, 274),
                 new CheckPointInfo(CheckPointType.End, Width)
             };
        }
    }
}
