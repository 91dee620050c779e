/*
 * Drives the commissioning control panel for one axis by attaching computed properties to the
 * owning domain object. The constructor creates and registers the test-state, jog-ended and
 * manual-mode properties and the two online address properties. Assemble must then run once to
 * attach dependencies and value calculators. The test-state calculator works as a state machine
 * fed by the activate and deactivate buttons, eight jog buttons, monitoring, the output module
 * type and the jog-ended flag; it picks the active test and starts that test's jog timer. Manual
 * mode in turn drives the simulation flag, two panel images, and whether the write address gets a
 * scaled setpoint or 0.
 */
using Siemens.Welrator.Lang.API.TypeSystem;
using Siemens.Welrator.Tech.EasyMotionControl.DomainLogic.Tools;
using Siemens.Welrator.Tech.Framework.Domain;
using Siemens.Welrator.Tech.Framework.PropertyUpdate;
using Siemens.Welrator.Tech.Framework.Property;
using Siemens.Welrator.Tech.Framework.SPL;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using Siemens.Welrator.Tech.EasyMotionControl.BusinessLogic.Resources;
using Siemens.Automation.CommonServices;

namespace Siemens.Welrator.Tech.EasyMotionControl.DomainLogic.Commissioning
{
    /// <summary>
    /// Class works on the domain class 
    /// Takes care of the back-end logic for the commissioning control panel
    /// Triggers the commissioning tests
    /// </summary>
    internal class CommissioningAssembly
    {
        #region Test

        /// <summary>
        /// Test-States.
        /// </summary>
        public enum TestState
        {
            /// <summary>
            /// Resting state; the test-state calculator falls back to it whenever no other rule
            /// matches.
            /// </summary>
            Off,
            /// <summary>
            /// Set after the user confirms manual control while offline; it changes to
            /// WaitingForJogging once monitoring is running.
            /// </summary>
            WaitingForMonitoring,
            /// <summary>
            /// Idle but ready state in manual mode; only here is the deactivate button enabled.
            /// </summary>
            WaitingForJogging,
            /// <summary>
            /// The Up states are entered on the first press of a jog button; a second press of the
            /// same direction moves to the matching Down state.
            /// </summary>
            JoggingForwardsUp,
            JoggingBackwardsUp,
            JoggingForwardsDown,
            JoggingBackwardsDown
        }

        #endregion

        #region ModuleTypeNotSupportedForTest

        /// <summary>
        /// The entries carry their single quotes, so they match only quoted module-type strings,
        /// and Enumerable.Contains compares them ordinally and case-sensitively.
        /// </summary>
        internal static readonly string[] NotSupportedModuleTypes = { "'IM 174'", "'SINAMICS'" };

        #endregion

        #region GetJoggingState

        /// <summary>
        /// Returns the list of all jogging-states.
        /// </summary>
        internal static List<TestState> GetJoggingState
        {
            // Builds a new list on every access, so a caller may change the result without
            // affecting later callers.
            get
            {
                // Holds all four jogging states, the Up and Down pair for each direction.
                return new List<TestState>()
                {
                    TestState.JoggingForwardsUp, TestState.JoggingBackwardsUp,
                    TestState.JoggingForwardsDown, TestState.JoggingBackwardsDown
                };
            }
        }

        #endregion

        #region GetJoggingUpState

        /// <summary>
        /// Returns the list of all jogging-up-states.
        /// </summary>
        internal static List<TestState> GetJoggingUpState
        {
            get
            {
                // Holds only the two states entered on a first button press, as returned by
                // HandleTimer.
                return new List<TestState>()
                {
                    TestState.JoggingForwardsUp, TestState.JoggingBackwardsUp
                };
            }
        }

        #endregion

        #region GetJoggingBackWardsState

        /// <summary>
        /// Returns the list of all backwards jogging-states.
        /// </summary>
        internal static List<TestState> GetJoggingBackWardsState
        {
            get
            {
                // Holds the reverse-direction states, the Up and Down pair of the backwards jog.
                return new List<TestState>()
                {
                    TestState.JoggingBackwardsUp, TestState.JoggingBackwardsDown
                };
            }
        }
        #endregion

        #region Constructor

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="owner">The owner of this assembly, containing this assembly,
        /// and holding any possible children.</param>
        internal CommissioningAssembly(EmcDomainClass owner)
        {
            // Every property below is registered on this owner, so the owner must exist before any
            // of them is created.
            this.owner = owner;

            // Starts at Off; the value calculator attached in CalculateTestState replaces it
            // during updates.
            m_TestState = new VolatileProperty<TestState>
                (
                "Vol.Test.State",
                owner,
                TestState.Off,
                TfpPropertyInformation.TraceChange
                );

            m_JogEnded = new VolatileProperty<bool>
                (
                "Vol.Jog.Ended",
                owner,
                false,
                TfpPropertyInformation.TraceChange
                );

            m_ManualMode = new VolatileProperty<bool>
                (
                "Vol.Manual.Mode",
                owner,
                false,
                TfpPropertyInformation.TraceChange
                );

            owner.DoAddPublicProperty(m_TestState);
            owner.DoAddPublicProperty(m_JogEnded);
            owner.DoAddPublicProperty(m_ManualMode);

            // No data address is known until the address containers find a complete module
            // configuration.
            m_InputAttributes.dataAddress = m_OutputAttributes.dataAddress = null;
            // The analog scale starts at uint.MaxValue until ModuleInfo supplies real output
            // attributes; CalculateValueToWriteToPeriphery multiplies by this field.
            m_InputAttributes.s7analogVal = m_OutputAttributes.s7analogVal = uint.MaxValue;

            // Both address properties use Int16 as their online type, and their symbolic address
            // comes from the containers set up in HandleAddressContainers.
            m_WriteAddressProperty = new OnlineAddressProperty<int>("Axis.Write.Address", owner, TypeRegistry.Int16);
            m_ReadAddressProperty = new OnlineAddressProperty<int>("Axis.Read.Address", owner, TypeRegistry.Int16);

            owner.DoAddPublicProperty(m_WriteAddressProperty);
            owner.DoAddPublicProperty(m_ReadAddressProperty);

            // Looked up once here and used as the divisor when percent setpoints are scaled for
            // the periphery.
            m_MotorPerformance = owner.GetPublicProperty("Ax.DriveInputAt100?Configuration");

            m_TestPropertyProvider = new TestPropertyProvider(owner);
            m_Timer = new JogTimer(owner);
            // Test index 0 selects the wiring test, so the write address uses the wiring output
            // until another test is started.
            m_WhichTest = 0;
            m_TestResults = new TestResultAreas(owner);
        }
        #endregion

        #region Assemble

        /// <summary>
        /// This method will assemble the assembly.
        /// </summary>
        internal void Assemble()
        {
            // Runs before CalculateTestState and HandleAddressContainers because both attach
            // dependencies to the provider's button and actual-output properties.
            m_TestPropertyProvider.Assemble();    
            // Sets up m_TestState, which ActivateSimFlag and the address logic then read through
            // m_ManualMode and m_WhichTest.
            CalculateTestState();   
            ActivateSimFlag();
            ControlPanelGrayScale();
            // Also sets the write address calculator, which reads m_WhichTest as set by
            // HandleTimer.
            HandleAddressContainers();
            m_TestResults.Assemble();
        }

        #endregion

        #region privates
        /// <summary>
        /// The simulation flag follows the manual mode while monitoring.
        /// </summary>
        private void ActivateSimFlag()
        {
            // The sim flag is recalculated from manual mode only while monitoring, so toggling
            // manual mode offline does not change it.
            ITfpProperty simFlag = owner.GetPublicProperty("Ax.Sim?Configuration");

            // Dependencies
            simFlag.CreateCalcDepTo(m_ManualMode)
                .AddReason(TfpPropertyRole.PRIMARY, RttPropertyRole.PRIMARY)
                .AddCondition(() => (bool)owner.IsMonitoring);

            // Value calculator.
            simFlag.ValueCalculator = () => { return m_ManualMode.HasValue && m_ManualMode.Value; };
        }

        /// <summary>
        /// Control panel images will be enabled and disabled depending on manual mode active
        /// </summary>
        private void ControlPanelGrayScale()
        {
            // Both image properties are created here and registered by GraphicsPropertyEnvelope.
            VolatileProperty<Bitmap> containerControlPanelImage = new VolatileProperty<Bitmap>("graphicsContainerControlPanel", owner);
            VolatileProperty<Bitmap> containerSetpointDiagramImage = new VolatileProperty<Bitmap>("graphicsContainerSetpointDiagramm", owner);

            // Manual mode on shows the first image and off shows the second, so the manual-mode
            // workflow picture appears only while manual control is held.
            GraphicsPropertyEnvelope(containerControlPanelImage, ImageResource.Workflow_manual_mode, ImageResource.Workflow_automatic_mode);
            // The setpoint diagram shows its normal picture in manual mode and its disabled
            // picture otherwise.
            GraphicsPropertyEnvelope(containerSetpointDiagramImage, ImageResource.Setpoint_Diagram, ImageResource.Setpoint_Diagram_DISABLED);
        }

        /// <summary>
        /// Handles the calculation of graphics properties, depending on manual mode used or not
        /// </summary>
        private void GraphicsPropertyEnvelope(ITfpProperty property, Bitmap ActiveResource, Bitmap DeadResource)
        {
            // The property is registered before its dependency and calculator are attached.
            owner.DoAddPublicProperty(property);
            property.CreateCalcDepTo(m_ManualMode).AddReason(TfpPropertyRole.PRIMARY, RttPropertyRole.PRIMARY);
            // A missing manual-mode value counts as off and selects DeadResource.
            property.ValueCalculator = () => { return m_ManualMode.HasValue && m_ManualMode.Value ? ActiveResource : DeadResource; };
        }

        /// <summary>
        /// Calculates the internal test state depending on the current true TestState and external button's user interaction.
        /// </summary>
        private void CalculateTestState()
        {
            /// These are needed to calculate whether user pressed the activate button or deactivate button.
            VolatileProperty<bool> buttonActivate = new VolatileProperty<bool>("ButtonActivate", owner, false);
            // Only the deactivate button traces its changes; the activate button is created
            // without that flag.
            VolatileProperty<bool> buttonDeactivate = new VolatileProperty<bool>("ButtonDeactivate", owner, false, TfpPropertyInformation.TraceChange);

            // Dependencies
            buttonActivate.CreateCalcDepTo(owner.OutputDriverForModule)
                    .AddReason(TfpPropertyRole.PRIMARY, RttPropertyRole.INIT_ONLY);
            // Deactivate is recalculated when the test state changes, which keeps its enable
            // calculator in step with WaitingForJogging.
            buttonDeactivate.CreateCalcDepTo(m_TestState)
                    .AddReason(TfpPropertyRole.PRIMARY, RttPropertyRole.INIT_ONLY);

            // LockedState
            PropertyEnvelope(buttonActivate, "buttonActivateToolTip", "buttonActivateHelpID");
            // Both buttons are registered on the owner here and get tooltips from the control
            // panel resources.
            PropertyEnvelope(buttonDeactivate, "buttonDeactivateToolTip", "buttonDeactivateHelpID");

            buttonActivate.EnableCalculator = () =>
            {
                // Enabled only when a driver type is known, is not in the unsupported list, and is
                // not the "???" placeholder; a missing value disables the button.
                bool AllowEnabled = owner.OutputDriverForModule.HasValue &&
                                             !NotSupportedModuleTypes.Contains(owner.OutputDriverForModule.ValueOrDefault<string>(string.Empty)) &&
                                             !owner.OutputDriverForModule.Value.Equals("???");
                return AllowEnabled;
            };

            // Deactivation is allowed only in WaitingForJogging, so it cannot interrupt a running
            // jog or a pending monitoring start.
            buttonDeactivate.EnableCalculator = () => { return m_TestState.HasValue && m_TestState.Value.Equals(TestState.WaitingForJogging); };

            // Dependencies
            /// Monitoring.
            m_TestState.CreateCalcDepTo(owner.IsMonitoring)
                .AddReason(TfpPropertyRole.PRIMARY, RttPropertyRole.PRIMARY);

            /// Button-Activate engaged.
            m_TestState.CreateCalcDepTo(buttonActivate)
                .AddReason(TfpPropertyRole.PRIMARY, RttPropertyRole.PRIMARY);

            /// Button-Deactivate engaged.
            m_TestState.CreateCalcDepTo(buttonDeactivate)
                .AddReason(TfpPropertyRole.PRIMARY, RttPropertyRole.PRIMARY);

            // Module type changed
            m_TestState.CreateCalcDepTo(owner.OutputDriverForModule)
                .AddReason(TfpPropertyRole.PRIMARY, RttPropertyRole.PRIMARY);

            #region OnButtonTaps
            // The eight jog buttons trigger a test-state recalculation only while monitoring is
            // on; offline presses are ignored.
            m_TestState.CreateCalcDepTo(m_TestPropertyProvider.m_WiringButtonJogForwards)
                .AddReason(TfpPropertyRole.PRIMARY, RttPropertyRole.PRIMARY)
                .AddCondition(() => (bool)owner.IsMonitoring);
            m_TestState.CreateCalcDepTo(m_TestPropertyProvider.m_WiringButtonJogReverse)
                .AddReason(TfpPropertyRole.PRIMARY, RttPropertyRole.PRIMARY)
                .AddCondition(() => (bool)owner.IsMonitoring);
            m_TestState.CreateCalcDepTo(m_TestPropertyProvider.m_VelocityButtonJogForwards)
                .AddReason(TfpPropertyRole.PRIMARY, RttPropertyRole.PRIMARY)
                .AddCondition(() => (bool)owner.IsMonitoring);
            m_TestState.CreateCalcDepTo(m_TestPropertyProvider.m_VelocityButtonJogReverse)
                .AddReason(TfpPropertyRole.PRIMARY, RttPropertyRole.PRIMARY)
                .AddCondition(() => (bool)owner.IsMonitoring);
            m_TestState.CreateCalcDepTo(m_TestPropertyProvider.m_HomingButtonJogForwards)
                .AddReason(TfpPropertyRole.PRIMARY, RttPropertyRole.PRIMARY)
                .AddCondition(() => (bool)owner.IsMonitoring);
            m_TestState.CreateCalcDepTo(m_TestPropertyProvider.m_HomingButtonJogReverse)
                .AddReason(TfpPropertyRole.PRIMARY, RttPropertyRole.PRIMARY)
                .AddCondition(() => (bool)owner.IsMonitoring);
            m_TestState.CreateCalcDepTo(m_TestPropertyProvider.m_DistanceButtonJogForwards)
                .AddReason(TfpPropertyRole.PRIMARY, RttPropertyRole.PRIMARY)
                .AddCondition(() => (bool)owner.IsMonitoring);
            m_TestState.CreateCalcDepTo(m_TestPropertyProvider.m_DistanceButtonJogReverse)
                .AddReason(TfpPropertyRole.PRIMARY, RttPropertyRole.PRIMARY)
                .AddCondition(() => (bool)owner.IsMonitoring);
            #endregion

            /// Monitoring
            m_TestState.CreateOrderDepTo(m_ManualMode)
                .AddReason(TfpPropertyRole.PRIMARY, RttPropertyRole.PRIMARY)
                .AddCondition(() => (bool)owner.IsMonitoring);

            /// Jog Ended.
            m_TestState.CreateCalcDepTo(m_JogEnded)
                .AddReason(TfpPropertyRole.PRIMARY, RttPropertyRole.PRIMARY);

            // Mark calc as forced.
            m_TestState.ForceUsage = true;

            // Value calculator.
            m_TestState.ValueCalculator = () =>
            {
                ///ModuleType changes to Micromaster DP
                if (m_TestState.HasValueBeforeUpdate && !m_TestState.ValueBeforeUpdate.Equals(TestState.Off) || 
                    buttonActivate.HasValue && buttonActivate.IsChangeInitiator)
                {
                    // The calculator checks rules in order and the first match wins. By operator
                    // precedence the outer test reads (a non-Off previous state) or (activate
                    // pressed), so this module type forces Off either during an active session or
                    // on a fresh activation; it shows a popup and never reaches the confirmation
                    // dialog.
                    if (owner.OutputDriverForModule.ValueOrDefault<string>(string.Empty).Equals("'Micromaster DP'"))
                    {
                        Tools.FeedbackService.ShowFeedbackMessage(
                            "FEEDBACK_ID_ComissioningNotSupportedForOutputModuleType",
                            "ModuleTypeChangedMessageBoxTitle",
                            DisplayStrategy.Popup,
                            new MessageCellParameters(null, new object[] { "Micromaster DP" }));

                        // Manual mode is released only if it is actually on and monitoring runs;
                        // otherwise only the state is reset.
                        if ((bool)owner.IsMonitoring && m_ManualMode.HasValue && m_ManualMode.Value)
                        {
                            // The manual-mode change is handed to
                            // ActionExecutor.ExecuteAfterCurrentUpdatePass rather than written
                            // from inside this calculator, because m_ManualMode is itself an order
                            // dependency of m_TestState.
                            ActionExecutor.ExecuteAfterCurrentUpdatePass(DeactivateManualMode);
                        }
                        return TestState.Off;
                    }
                }
                // Reached when activate was pressed and the module type passed the check above;
                // the user must confirm taking manual control.
                if (buttonActivate.HasValue && buttonActivate.IsChangeInitiator)
                {
                    Siemens.Automation.CommonServices.ConfirmationResult Result = Tools.FeedbackService.ShowFeedbackMessage(
                        "FEEDBACK_ID_QUESTION_CONTROLPANEL_TAKEMANUALCONTROL",
                        "ManualControlMessageBoxTitle",
                        DisplayStrategy.Popup
                        );
                    // Only OK and CANCEL are handled; any other result falls through to the checks
                    // below.
                    switch (Result)
                    {
                        case Siemens.Automation.CommonServices.ConfirmationResult.OK:
                            // Manual mode is turned on later, after this pass, in the same way
                            // deactivation is done.
                            ActionExecutor.ExecuteAfterCurrentUpdatePass(ActivateManualMode);
                            if (!(bool)owner.IsMonitoring)
                            {
                                // Monitoring is started from here, and the state waits for it;
                                // when IsMonitoring becomes true the rule below moves it to
                                // WaitingForJogging.
                                owner.StartMonitoring();
                                return TestState.WaitingForMonitoring;
                            }
                            return TestState.WaitingForJogging;
                        case Siemens.Automation.CommonServices.ConfirmationResult.CANCEL:
                            // Declining the dialog leaves the panel in Off, with manual mode
                            // unchanged.
                            return TestState.Off;
                    }
                }

                // Deactivation always ends in Off and releases manual mode after the current pass.
                if (buttonDeactivate.HasValue && buttonDeactivate.IsChangeInitiator)
                {
                    ActionExecutor.ExecuteAfterCurrentUpdatePass(DeactivateManualMode);
                    return TestState.Off;
                }

                ///Monitoring started, ready for jogging
                if ((bool)owner.IsMonitoring && m_TestState.ValueBeforeUpdate.Equals(TestState.WaitingForMonitoring))
                {
                    // Completes the offline activation path: WaitingForMonitoring becomes
                    // WaitingForJogging once monitoring runs.
                    return TestState.WaitingForJogging;
                }

                ///Edit button input on Wiring Test
                if ((bool)owner.IsMonitoring && m_TestPropertyProvider.m_WiringButtonJogForwards.HasValue && m_TestPropertyProvider.m_WiringButtonJogForwards.IsChangeInitiator)
                {
                    // Wiring uses the default test index 0; the forward button maps to
                    // JoggingForwardsUp on the first press and JoggingForwardsDown on a repeat
                    // press.
                    return HandleTimer(TestState.JoggingForwardsUp, TestState.JoggingForwardsDown, StartWiringTimer);
                }

                // Reverse presses follow the same two-step pattern but with the backwards Up and
                // Down states.
                if ((bool)owner.IsMonitoring && m_TestPropertyProvider.m_WiringButtonJogReverse.HasValue && m_TestPropertyProvider.m_WiringButtonJogReverse.IsChangeInitiator)
                {
                    return HandleTimer(TestState.JoggingBackwardsUp, TestState.JoggingBackwardsDown, StartWiringTimer);
                }

                ///Edit button input on Velocity Test
                if ((bool)owner.IsMonitoring && m_TestPropertyProvider.m_VelocityButtonJogForwards.HasValue && m_TestPropertyProvider.m_VelocityButtonJogForwards.IsChangeInitiator)
                {
                    // Index 1 marks the velocity test, which the write address calculator maps to
                    // the velocity actual output.
                    return HandleTimer(TestState.JoggingForwardsUp, TestState.JoggingForwardsDown, StartVelocityTimer, 1);
                }

                if ((bool)owner.IsMonitoring && m_TestPropertyProvider.m_VelocityButtonJogReverse.HasValue && m_TestPropertyProvider.m_VelocityButtonJogReverse.IsChangeInitiator)
                {
                    return HandleTimer(TestState.JoggingBackwardsUp, TestState.JoggingBackwardsDown, StartVelocityTimer, 1);
                }

                ///Edit button input on Homing Test
                if ((bool)owner.IsMonitoring && m_TestPropertyProvider.m_HomingButtonJogForwards.HasValue && m_TestPropertyProvider.m_HomingButtonJogForwards.IsChangeInitiator)
                {
                    // Index 2 marks the homing test and selects the homing actual output for the
                    // write address.
                    return HandleTimer(TestState.JoggingForwardsUp, TestState.JoggingForwardsDown, StartHomingTimer, 2);
                }

                if ((bool)owner.IsMonitoring && m_TestPropertyProvider.m_HomingButtonJogReverse.HasValue && m_TestPropertyProvider.m_HomingButtonJogReverse.IsChangeInitiator)
                {
                    return  HandleTimer(TestState.JoggingBackwardsUp, TestState.JoggingBackwardsDown, StartHomingTimer, 2);
                }

                ///Edit button input on Distance Test
                if ((bool)owner.IsMonitoring && m_TestPropertyProvider.m_DistanceButtonJogForwards.HasValue && m_TestPropertyProvider.m_DistanceButtonJogForwards.IsChangeInitiator)
                {
                    // Index 3 marks the distance test and selects the distance actual output for
                    // the write address.
                    return HandleTimer(TestState.JoggingForwardsUp, TestState.JoggingForwardsDown, StartDistanceTimer, 3);
                }

                if ((bool)owner.IsMonitoring && m_TestPropertyProvider.m_DistanceButtonJogReverse.HasValue && m_TestPropertyProvider.m_DistanceButtonJogReverse.IsChangeInitiator)
                {
                    return HandleTimer(TestState.JoggingBackwardsUp, TestState.JoggingBackwardsDown, StartDistanceTimer, 3);
                }

                ///Jog ended
                if ((bool)owner.IsMonitoring && m_JogEnded.HasValue && m_JogEnded.IsChangeInitiator)
                {
                    // A jog ended while monitoring stops the timer and passes its end information
                    // to the result areas before returning to the ready state.
                    m_Timer.StopTimer();
                    m_TestResults.OnTestEnd(m_Timer.GetJogEndedInfo);
                    return TestState.WaitingForJogging;
                }

                /// Offline set back to off
                if (!(bool)owner.IsMonitoring)
                {
                    // Going offline releases manual mode but does not return here; evaluation
                    // continues to the checks below.
                    ActionExecutor.ExecuteAfterCurrentUpdatePass(DeactivateManualMode);
                }

                /// Module type was set to SINAMICS or IM 174
                if (NotSupportedModuleTypes.Contains(owner.OutputDriverForModule.ValueOrDefault<string>(string.Empty)))
                {
                    // The popup names the driver type that was found, and the result is Off.
                    Tools.FeedbackService.ShowFeedbackMessage(
                        "FEEDBACK_ID_ComissioningNotSupportedForOutputModuleType",
                        "ModuleTypeChangedMessageBoxTitle",
                        DisplayStrategy.Popup,
                        new MessageCellParameters(null, new object[] { owner.OutputDriverForModule.ValueOrDefault<string>(string.Empty) }));
                    return TestState.Off;
                }

                // Default rule: a module-type change while manual mode is on keeps the panel
                // ready; every other trigger that gets here, including monitoring changes, yields
                // Off.
                return m_ManualMode.HasValue && m_ManualMode.Value && owner.OutputDriverForModule.HasValue && owner.OutputDriverForModule.IsChangeInitiator
                ? TestState.WaitingForJogging : TestState.Off;
            };
        }

        #region HandleTimer
        /// <summary>
        /// Handles which timer to start and on what button's input.
        /// </summary>
        private TestState HandleTimer(TestState preTestState, TestState postTestState, Action action, ushort whichTest = 0)
        {
            // The first press, made from any state other than this direction's Up state, starts a
            // new test. For example, a forward wiring press in WaitingForJogging returns
            // JoggingForwardsUp, and a second forward press then returns JoggingForwardsDown.
            if (!m_TestState.ValueBeforeUpdate.Equals(preTestState))
            {
                // Records the test index before notifying the provider and the result areas, so
                // both receive the same index as m_WhichTest.
                m_TestPropertyProvider.OnTestBegin(m_WhichTest = whichTest);
                m_TestResults.OnTestBegin(m_WhichTest);
                // The timer start is deferred until after the current update pass, like the
                // manual-mode changes.
                ActionExecutor.ExecuteAfterCurrentUpdatePass(action);
                return preTestState;
            }
            // A repeat press in the Up state resumes the existing timer rather than starting a new
            // test.
            m_Timer.ResumeTimer();
            return postTestState;
        }
        #endregion

        #region Timer methods
        /// <summary>
        /// Starts a timer for the wiring test
        /// </summary>
        private void StartWiringTimer()
        {
            // Passes the name of the property the timer drives, the setpoint as float and the
            // ramp-up time as ushort; the velocity, homing and distance variants differ only in
            // their source properties.
            m_Timer.StartTimer("WiringActualOutput", (float)m_TestPropertyProvider.m_WiringSetpointOutput.Value, (ushort)m_TestPropertyProvider.m_WiringRampUpTime.Value);
        }

        /// <summary>
        /// Starts a timer for the velocity test
        /// </summary>
        private void StartVelocityTimer()
        {
            m_Timer.StartTimer("VelocityActualOutput", (float)m_TestPropertyProvider.m_VelocitySetpointOutput.Value, (ushort)m_TestPropertyProvider.m_VelocityRampUpTime.Value);
        }

        /// <summary>
        /// Starts a timer for the homing test
        /// </summary>
        private void StartHomingTimer()
        {
            m_Timer.StartTimer("HomingActualOutput", (float)m_TestPropertyProvider.m_HomingSetpointOutput.Value, (ushort)m_TestPropertyProvider.m_HomingRampUpTime.Value);
        }

        /// <summary>
        /// Starts a timer for the distance test
        /// </summary>
        private void StartDistanceTimer()
        {
            m_Timer.StartTimer("DistanceActualOutput", (float)m_TestPropertyProvider.m_DistanceSetpointOutput.Value, (ushort)m_TestPropertyProvider.m_DistanceRampUpTime.Value);
        }
        #endregion

        #region ManualMode
        /// <summary>
        /// Sets manual mode to true
        /// </summary>
        private void ActivateManualMode()
        {
            // Called only through ActionExecutor after the current update pass.
            m_ManualMode.PropertyValue = true;
        }

        /// <summary>
        /// Sets manual mode to false
        /// </summary>
        private void DeactivateManualMode()
        {
            // Used on deactivation, on leaving monitoring, and when an unsupported module type is
            // rejected.
            m_ManualMode.PropertyValue = false;
        }
        #endregion

        #region CalculateValueToWriteToPeriphery
        /// <summary>
        /// Conversion from user input on percent to the value to write in Periphery
        /// </summary>
        /// <param name="actualOutputShould">value in percent</param>
        /// <returns>System Unit value</returns>
        private int CalculateValueToWriteToPeriphery(float actualOutputShould)
        {
            // Scales a percent setpoint by the module's analog scale and divides by the drive
            // input at 100. Example: 50 * 1000 / 100 gives 500.
            float actualOutputRelativeValue = (actualOutputShould * m_OutputAttributes.s7analogVal) / (float)m_MotorPerformance.Value;
            // A NaN from 0/0, or an infinity from dividing by zero, falls outside the int range or
            // is NaN, so the write address gets 0.
            if (float.IsNaN(actualOutputRelativeValue) ||
                actualOutputRelativeValue < int.MinValue ||
                actualOutputRelativeValue > int.MaxValue)
            {
                return 0;
            }
            // Convert.ToInt32 rounds to the nearest integer, with halfway values going to the even
            // neighbour.
            return Convert.ToInt32(actualOutputRelativeValue);
        }
        #endregion

        #region PropertyEnvelope
        /// <summary>
        /// Handles self made tooltip to a property
        /// </summary>
        /// <param name="property">property to which a tooltip will be created</param>
        /// <param name="toolTip">name of the tooltip</param>
        /// <param name="helpID">ID to the tooltip</param>
        private void PropertyEnvelope(ITfpProperty property, string toolTip, string helpID)
        {
            // Registers the property on the owner before setting its tooltip.
            owner.DoAddPublicProperty(property);
            // The tooltip text and help ID are looked up by key in ControlPanelResources.
            property.ToolTip = MlsEnclose.CreateTooltip(toolTip, helpID, typeof(ControlPanelResources));
        }
        #endregion

        #region HandleAddressContainers

        /// <summary>
        /// Providing the calculation of the key- and general addresses which will be further handled
        /// in the onlineAddressProperty.
        /// </summary>
        private void HandleAddressContainers()
        {
            // The containers hold the symbolic data addresses that feed the two online address
            // properties.
            VolatileProperty<string> writeAddressContainer = new VolatileProperty<string>("Write.Address.Container", owner);
            VolatileProperty<string> readAddressContainer = new VolatileProperty<string>("Read.Address.Container", owner);

            owner.DoAddPublicProperty(writeAddressContainer);
            owner.DoAddPublicProperty(readAddressContainer);

            // The lookup keys name properties that the owner must already have registered; these
            // three describe the output channel.
            ITfpProperty outputModule = owner.GetPublicProperty("Ax.OutputModuleType?Configuration?Online");
            ITfpProperty outputAddress = owner.GetPublicProperty("Ax.OutputModuleOutAddr?Configuration?Online");
            ITfpProperty outputChannelNo = owner.GetPublicProperty("Ax.OutputChannelNo?Configuration?Online");

            // These three describe the input channel used for the read address.
            ITfpProperty inputModule = owner.GetPublicProperty("Ax.InputModuleType?Configuration?Online");
            ITfpProperty inputAddress = owner.GetPublicProperty("Ax.InputModuleInAddr?Configuration?Online");
            ITfpProperty inputChannelNo = owner.GetPublicProperty("Ax.InputChannelNo?Configuration?Online");

            /// Participant is inputModuleType, inputModuleAdress and inputChannelNo also during offline phase.
            /// Every of this kind of input is needed for the reading of the address.
            /// The input is needed only during the runtime phase and after the setting of the inputModuleType, the input module type, the inputModuleAddress and inputChannelNo.
            /// The reading is done with the general mergeread entry from the lib.
            readAddressContainer.CreateCalcDepTo(inputModule)
                .AddReason(TfpPropertyRole.PRIMARY, RttPropertyRole.PRIMARY)
                .AddCondition(() => (bool)owner.IsMonitoring);
            // Like every container dependency here, this one recalculates only while monitoring.
            readAddressContainer.CreateCalcDepTo(inputAddress)
                .AddReason(TfpPropertyRole.PRIMARY, RttPropertyRole.PRIMARY)
                .AddCondition(() => (bool)owner.IsMonitoring);
            readAddressContainer.CreateCalcDepTo(inputChannelNo)
                .AddReason(TfpPropertyRole.PRIMARY, RttPropertyRole.PRIMARY)
                .AddCondition(() => (bool)owner.IsMonitoring);

            /// Participant is outputModuleType, outputModuleAdress and outputChannelNo also during offline phase.
            /// Every of this kind of inputs is needed for the calculation of the address.
            /// The inputs are needed only during the runtime phase and after the setting of the outputModuleType, the output drive type, the outputModuleAddress and outputChannelNo.
            writeAddressContainer.CreateCalcDepTo(outputModule)
                .AddReason(TfpPropertyRole.PRIMARY, RttPropertyRole.PRIMARY)
                .AddCondition(() => (bool)owner.IsMonitoring);
            writeAddressContainer.CreateCalcDepTo(outputAddress)
                .AddReason(TfpPropertyRole.PRIMARY, RttPropertyRole.PRIMARY)
                .AddCondition(() => (bool)owner.IsMonitoring);
            writeAddressContainer.CreateCalcDepTo(outputChannelNo)
                .AddReason(TfpPropertyRole.PRIMARY, RttPropertyRole.PRIMARY)
                .AddCondition(() => (bool)owner.IsMonitoring);

            /// Forced usage of the property.
            readAddressContainer.ForceUsage = true;
            // Both containers are forced so they are calculated even when nothing else requests
            // them.
            writeAddressContainer.ForceUsage = true;

            writeAddressContainer.ValueCalculator = () =>
            {
                // All three output properties must have values, and none may be the "???"
                // placeholder, before an address is computed.
                if (outputModule.HasValue && outputAddress.HasValue && outputChannelNo.HasValue &&
                    !Equals(outputModule.Value, "???") &&
                    !Equals(outputAddress.Value, "???") &&
                    !Equals(outputChannelNo.Value, "???"))
                {
                    // Also stores the attributes in m_OutputAttributes, so
                    // CalculateValueToWriteToPeriphery scales by this module's analog value.
                    m_OutputAttributes = ModuleInfo.GetOutputModuleAttributes((string)outputModule.Value,
                        (Int16)outputAddress.Value, (Int16)outputChannelNo.Value);
                    return m_OutputAttributes.dataAddress;
                }
                else if(writeAddressContainer.ValueBeforeUpdate == null)
                {
                    return null;
                }
                else
                {
                    // An incomplete configuration keeps the last known write address; it returns
                    // null only when no address existed before.
                    return new KeepCurrentValue();
                }
            };

            readAddressContainer.ValueCalculator = () =>
            {
                // Uses the same completeness rule as the write container, but an incomplete input
                // configuration always clears the address.
                if (inputModule.HasValue && inputAddress.HasValue && inputChannelNo.HasValue &&
                    !Equals(inputModule.Value, "???") &&
                    !Equals(inputAddress.Value, "???") &&
                    !Equals(inputChannelNo.Value, "???"))
                {
                    // m_InputAttributes is updated as a side effect of computing the read address.
                    m_InputAttributes = ModuleInfo.GetInputModulAttributes((string)inputModule.Value,
                        (Int16)inputAddress.Value, (Int16)inputChannelNo.Value);
                    return m_InputAttributes.dataAddress;
                }
                else
                {
                    return null;
                }
            };

            // Binds each online address property to its container as the source of its symbolic
            // address.
            m_WriteAddressProperty.SetSymbolicAddressSource(writeAddressContainer);
            m_ReadAddressProperty.SetSymbolicAddressSource(readAddressContainer);

            // The write value is recalculated when manual mode changes or any test's actual output
            // changes; motor performance triggers it only while monitoring.
            m_WriteAddressProperty.CreateCalcDepTo(m_ManualMode)
                .AddReason(TfpPropertyRole.PRIMARY, RttPropertyRole.PRIMARY);
            m_WriteAddressProperty.CreateCalcDepTo(m_MotorPerformance)
                .AddReason(TfpPropertyRole.PRIMARY, RttPropertyRole.PRIMARY)
                .AddCondition(() => (bool)owner.IsMonitoring);
            m_WriteAddressProperty.CreateCalcDepTo(m_TestPropertyProvider.m_WiringActualOutput)
                .AddReason(TfpPropertyRole.PRIMARY, RttPropertyRole.PRIMARY);
            m_WriteAddressProperty.CreateCalcDepTo(m_TestPropertyProvider.m_VelocityActualOutput)
                .AddReason(TfpPropertyRole.PRIMARY, RttPropertyRole.PRIMARY);
            m_WriteAddressProperty.CreateCalcDepTo(m_TestPropertyProvider.m_HomingActualOutput)
                .AddReason(TfpPropertyRole.PRIMARY, RttPropertyRole.PRIMARY);
            m_WriteAddressProperty.CreateCalcDepTo(m_TestPropertyProvider.m_DistanceActualOutput)
                .AddReason(TfpPropertyRole.PRIMARY, RttPropertyRole.PRIMARY);

            m_WriteAddressProperty.ValueCalculator = () =>
            {
                // Without manual mode or a motor performance value the periphery gets 0.
                if (m_ManualMode.HasValue && m_ManualMode.Value && m_MotorPerformance.HasValue)
                {
                    // m_WhichTest is a plain field, not a property, so a new index takes effect on
                    // the next recalculation triggered by one of the dependencies above.
                    switch (m_WhichTest)
                    {
                        // Each case writes 0 while its actual output has no value, and scales it
                        // otherwise.
                        case 0: return m_TestPropertyProvider.m_WiringActualOutput.HasValue ? CalculateValueToWriteToPeriphery((float)m_TestPropertyProvider.m_WiringActualOutput.PropertyValue) : 0;
                        case 1: return m_TestPropertyProvider.m_VelocityActualOutput.HasValue ? CalculateValueToWriteToPeriphery((float)m_TestPropertyProvider.m_VelocityActualOutput.PropertyValue) : 0;
                        case 2: return m_TestPropertyProvider.m_HomingActualOutput.HasValue ? CalculateValueToWriteToPeriphery((float)m_TestPropertyProvider.m_HomingActualOutput.PropertyValue) : 0;
                        case 3: return m_TestPropertyProvider.m_DistanceActualOutput.HasValue ? CalculateValueToWriteToPeriphery((float)m_TestPropertyProvider.m_DistanceActualOutput.PropertyValue) : 0;
                    }
                }
                // Also reached if m_WhichTest holds an index other than 0 to 3.
                return 0;
            };
        }

        #endregion
        #endregion

        #region organisation
        /// <summary>
        /// The owner of this assembly.
        /// </summary>
        private readonly EmcDomainClass owner;

        // Output Properties
        /// <summary>
        /// Is used to trigger commissioning-tests.
        /// </summary>
        VolatileProperty m_TestState;

        /// <summary>
        /// Determains that user left jogging with timer.
        /// </summary>
        VolatileProperty<bool> m_JogEnded;

        /// <summary>
        /// Determains if manual mode is on or off for comissioning.
        /// </summary>
        VolatileProperty<bool> m_ManualMode;

        /// <summary>
        /// Stores the MotorPerformance for recalculating inputs into dec.
        /// </summary>
        ITfpProperty m_MotorPerformance;

        /// <summary>
        /// The data-attributes for the feedback address.
        /// </summary>
        ModuleAttributes m_InputAttributes;

        /// <summary>
        /// The data-attributes for the write address.
        /// </summary>
        ModuleAttributes m_OutputAttributes;

        /// <summary>
        /// The address.
        /// </summary>
        OnlineAddressProperty<int> m_WriteAddressProperty;

        /// <summary>
        /// The feedback to the address.
        /// </summary>
        OnlineAddressProperty<int> m_ReadAddressProperty;

        /// <summary>
        /// Provides commissioning values for tests.
        /// </summary>
        TestPropertyProvider m_TestPropertyProvider;

        /// <summary>
        /// Starts timer for the jog tests.
        /// </summary>
        JogTimer m_Timer;

        /// <summary>
        /// Identifies which test is running.
        /// </summary>
        ushort m_WhichTest;

        /// <summary>
        /// Manages the test results.
        /// </summary>
        TestResultAreas m_TestResults;
        #endregion
    }
}
