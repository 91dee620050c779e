// Part of the stand-in for the host framework.
using System;
using System.Collections.Generic;
using Siemens.Automation.Basics;

namespace Siemens.Automation.CommonServices
{
    /// <summary>
    /// The progress service: a progress is begun with a caption and a number of steps, updated
    /// step by step and ended by disposing it. The stand-in keeps every update in memory.
    /// </summary>
    public class ProgressService : ProgressService.IProgressService
    {
        /// <summary>The progresses begun so far, oldest first.</summary>
        public List<Progress> Progresses { get; } = new List<Progress>();

        public IProgress BeginProgress(BeginProgressParameters parameters)
        {
            var progress = new Progress(parameters);
            Progresses.Add(progress);
            return progress;
        }

        public enum ProgressType
        {
            Infinite,
            Finite,
            Determinate,
            Indeterminate,
            General,
            Progress,
            SimaticConsistencyCheck,
            Deterministic = Determinate
        }

        public interface IProgressService
        {
            IProgress BeginProgress(BeginProgressParameters parameters);
        }

        public interface IProgress : IDisposable
        {
            bool IsCancelRequested { get; }

            void Update(UpdateParameters parameters);
        }

        public class BeginProgressParameters
        {
            public MultilingualText Caption { get; set; }
            public MultilingualText Text { get; set; }
            public MultilingualText DetailedText { get; set; }
            public bool Cancelable { get; set; }
            public int Steps { get; set; }
            public ProgressType ProgressType { get; set; }
        }

        public class UpdateParameters
        {
            public MultilingualText Text { get; set; }
            public MultilingualText DetailedText { get; set; }
            public int Step { get; set; }
        }

        /// <summary>One progress: its parameters, the steps reached, whether it ended.</summary>
        public class Progress : IProgress
        {
            public Progress(BeginProgressParameters parameters)
            {
                Parameters = parameters;
            }

            public BeginProgressParameters Parameters { get; }

            public int Step { get; private set; }

            /// <summary>The step of each update, in order.</summary>
            public List<int> Steps { get; } = new List<int>();

            public List<string> Texts { get; } = new List<string>();

            public bool IsEnded { get; private set; }

            /// <summary>Set by whoever stands for the user pressing Cancel.</summary>
            public bool IsCancelRequested { get; set; }

            public void Update(UpdateParameters parameters)
            {
                Step = parameters?.Step ?? Step;
                Steps.Add(Step);
                Texts.Add(parameters?.DetailedText?.ToString() ?? parameters?.Text?.ToString());
            }

            public void Dispose()
            {
                IsEnded = true;
            }
        }

        /// <summary>Finds the progress service of a working context.</summary>
        public static class ProgressServiceAccess
        {
            public static IProgressService GetFromWorkingContext(IWorkingContext workingContext)
            {
                return workingContext?.DlcManager.Load(typeof(ProgressService).FullName) as IProgressService;
            }
        }
    }
}
