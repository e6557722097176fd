/*
 * Declares an executor for system function steps. It holds the current step and an Int32 step
 * parameter, triggers steps and step changes, cancels pending parameter and monitor reads, and
 * takes an ISystemAccess for device communication.
 */
using System.Threading.Tasks;
using Jalvetia.Obvono.Core.DataModel;

namespace Jalvetia.Obvono.Core.Logic.SystemFunctions
{
    public interface IObvonoFunctionExecutor
    {
        jalvetia.systemfunctions.SystemFunctionStep CurrentStep { get; set; }

        Int32Parameter StepRef { get; set; }

        void CancelReadingParamsAndMonitors();

        void TriggerStep1();

        void TriggerStep2();

        Task TriggerStepChange(jalvetia.systemfunctions.SystemFunctionStep executedStep,
            jalvetia.systemfunctions.SystemFunctionStep oldStep, int stiggeredStepState);

        void SetCommInterface(ISystemAccess systemAccess);

        /// <summary>
        /// Dispose is declared directly here, because this interface does not extend IDisposable.
        /// </summary>
        void Dispose();
    }
}
