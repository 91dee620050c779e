/*
 * Ramps an output property up to a setpoint and back down to zero in steps driven by a 100 ms
 * WinForms timer. StartTimer resets the jog data, picks the target property and starts ticking. On
 * each tick the step size is scaled by the real elapsed time. The test state then chooses the up
 * or down ramp. The up ramp stops the timer at the setpoint, so ResumeTimer must be called to
 * continue. Encoder readings and tick counts are kept in JogEndedInfo, and the Vol.Jog.Ended
 * property is set once the output reaches zero.
 */
using Siemens.Automation.Basics;
using Siemens.Automation.Basics.DataBinding;
using Siemens.Welrator.Tech.Framework.Property;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace Siemens.Welrator.Tech.EasyMotionControl.DomainLogic.Commissioning
{
    internal class JogTimer : IDisposable
    {
        private readonly EmcDomainClass owner;

        private const Int32 DefaultSteptime = 50;

      internal System.Windows.Forms.Timer m_Timer;


        /// <summary>
        /// Encoder snapshots for one jog. A is taken when the setpoint is reached and B on each
        /// step down. s_Counter counts read-address changes since StartTimer and wraps as a UInt16.
        /// </summary>
        internal struct JogEndedInfo
        {
            internal UInt16 s_Counter;
            internal Int32 s_InitialEncoderValue;
            internal Int32 s_LastEncoderValue;
            internal Int32 s_ATickCount;
            internal Int32 s_BTickCount;
            internal Int32 s_AEncoderValue;
            internal Int32 s_BEncoderValue;
        }

        JogEndedInfo m_JogEndedInfo;

        /// <summary>
        /// Returns a copy of the struct, so callers cannot change the stored values.
        /// </summary>
        internal JogEndedInfo GetJogEndedInfo
        {
            get { return m_JogEndedInfo; }
        }


        private ITfpProperty m_ActualOutput, m_TestState, m_JogEnded, m_PolarityDrive;
        private IPropertyAdapter m_ReadAddressProperty;
        private readonly List<CommissioningAssembly.TestState> m_JoggingUp = CommissioningAssembly.GetJoggingUpState;
        private readonly List<CommissioningAssembly.TestState> m_JoggingBackwards = CommissioningAssembly.GetJoggingBackWardsState;
        private float m_SetpointOutput, m_PartOfActualOutput;
        private double m_Output;
        private int m_Direction;
        UInt16 m_RampUpTime;
        int m_TimeElapsed;
        int m_LastTickCount;



        internal JogTimer(EmcDomainClass owner)
        {
            this.owner = owner;
            Timer timer = new Timer();

            // The timer fires every 100 ms. TimerTick measures the real elapsed time instead of
            // relying on this value.
            timer.Interval = 10 * 10;
         m_Timer = timer;

            m_TestState = owner.GetPublicProperty("Vol.Test.State");
            m_PolarityDrive = owner.GetPublicProperty("Ax.PolarityDrive?Online");
            m_ReadAddressProperty = owner.GetPublicProperty("Axis.Read.Address");
            m_JogEnded = owner.GetPublicProperty("Vol.Jog.Ended");

            m_Direction = 1;
            m_LastTickCount = 0;
            m_TimeElapsed = 0;
            m_PartOfActualOutput = 0.0f;
            m_Output = 0.0d;

         m_Timer.Tick += new EventHandler(TimerTick);
            m_ReadAddressProperty.PropertyChanged += OnReadAddressValueChanged;
            m_PolarityDrive.PropertyChanged += OnPolarityDriveValueChanged;
        }


        internal void StartTimer(string whichTest, float setpointOutput, UInt16 rampUpTime)
        {
            // "???" means the value is unavailable and is read as 0. Any other value must unbox to
            // Int32.
            m_JogEndedInfo.s_InitialEncoderValue = m_ReadAddressProperty.PropertyValue.Equals("???") ? 0 : (Int32)m_ReadAddressProperty.PropertyValue;
            m_JogEndedInfo.s_AEncoderValue = m_JogEndedInfo.s_ATickCount = m_JogEndedInfo.s_BEncoderValue = m_JogEndedInfo.s_BTickCount = 0;
            m_JogEndedInfo.s_Counter = 0;
            m_JogEndedInfo.s_LastEncoderValue = 0;
            m_Output = 0.0d;

            m_ActualOutput = owner.GetPublicProperty(whichTest);
            m_SetpointOutput = setpointOutput;
            m_RampUpTime = rampUpTime;

            // Gives the first tick a time base, so that its elapsed time is measured from the
            // start.
            m_LastTickCount = Environment.TickCount;

         this.m_Timer.Enabled = true;

        }

        internal void ResumeTimer()
        {
         // Resets the time base so the paused time is not counted in the next step.
         m_LastTickCount = Environment.TickCount;        
         this.m_Timer.Enabled = true;
        }

        internal void StopTimer()
        {
         this.m_Timer.Enabled = false;
        }


        private void TimerTick(object sender, EventArgs e)
        {
            m_TimeElapsed = Environment.TickCount - m_LastTickCount;
            m_LastTickCount = Environment.TickCount;

            // Ramp step is |setpoint| × elapsed / rampUpTime. For example, setpoint 10, ramp 1000
            // ms and 100 ms elapsed give a step of 1.0, so the ramp takes about 10 ticks.
            m_PartOfActualOutput = (float) (Math.Abs(m_SetpointOutput) * m_TimeElapsed / m_RampUpTime);

            // Each tick turns the timer off. Only the ramp methods turn it back on when another
            // step is needed.
            this.m_Timer.Enabled = false;
            
            if (m_JoggingUp.Contains((CommissioningAssembly.TestState) m_TestState.Value))
            {
                JoggingUpwards();
            }
            else
            {
                JoggingDownwards();
            }

            // m_Output is always a magnitude. The sign comes from the drive polarity and is
            // flipped for backward test states, and the value is rounded to 2 decimals.
            m_ActualOutput.PropertyValue = m_JoggingBackwards.Contains((CommissioningAssembly.TestState) m_TestState.Value) ? (float) (-m_Direction * Math.Round(m_Output, 2)) : (float) (m_Direction * Math.Round(m_Output, 2));
            
        }


        private void OnReadAddressValueChanged(Object sender, PropertyAdapterUpdateEventArgs args)
        {
            m_JogEndedInfo.s_Counter++;
        }

        private void OnPolarityDriveValueChanged(Object sender, PropertyAdapterUpdateEventArgs args)
        {
            // While polarity reads "???", the last known direction is kept, starting at 1.
            // Otherwise the value must unbox to Int16.
            if (!Equals(m_PolarityDrive.PropertyValue, "???"))
                m_Direction = (Int16) m_PolarityDrive.PropertyValue;
        }

        private void JoggingUpwards()
        {
            m_Output += m_PartOfActualOutput;

            // Keeps ticking until the setpoint magnitude is reached. It then clamps to exactly
            // |setpoint| and records encoder A.
            if (m_Output < Math.Abs(m_SetpointOutput))
            {
                this.m_Timer.Enabled = true;
            }
            else
            {
                m_JogEndedInfo.s_AEncoderValue = m_ReadAddressProperty.PropertyValue.Equals("???") ? 0 : (Int32)m_ReadAddressProperty.PropertyValue;
                m_JogEndedInfo.s_ATickCount = Environment.TickCount;

                m_Output = Math.Abs(m_SetpointOutput);

                this.m_Timer.Enabled = false;
            }
        }

        private void JoggingDownwards()
        {
            m_Output -= m_PartOfActualOutput;

            // B is overwritten on each step that stays above zero, so it holds the last reading
            // taken before the ramp ended.
            if (m_Output > 0.0d)
            {
                m_JogEndedInfo.s_BEncoderValue = m_ReadAddressProperty.PropertyValue.Equals("???") ? 0 : (Int32)m_ReadAddressProperty.PropertyValue;
                m_JogEndedInfo.s_BTickCount = Environment.TickCount;

                m_Output = Math.Abs(m_Output);

                this.m_Timer.Enabled = true;
            }
            else
            {
                // At zero or below, the output is clamped to 0, the timer stops and the end of the
                // jog is signalled.
                m_JogEndedInfo.s_LastEncoderValue = m_ReadAddressProperty.PropertyValue.Equals("???") ? 0 : (Int32)m_ReadAddressProperty.PropertyValue;
                m_Output = 0.0d;

                this.m_Timer.Enabled = false;

                m_JogEnded.PropertyValue = true;
            }
        }

        public void Dispose()
        {
            m_Timer.Enabled = false;

         // A new delegate for the same instance and method compares equal, so this removes the
         // handler added in the constructor.
         m_Timer.Tick -= new EventHandler(TimerTick);
            m_ReadAddressProperty.PropertyChanged -= OnReadAddressValueChanged;
            m_PolarityDrive.PropertyChanged -= OnPolarityDriveValueChanged;
        }
    }
}
