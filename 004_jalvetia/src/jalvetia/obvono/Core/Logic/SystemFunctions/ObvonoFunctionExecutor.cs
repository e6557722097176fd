/*
 * Runs a stepwise system function through a communication interface set with SetCommInterface. A
 * button trigger first writes the current step's adjustable parameters and then fires the step's
 * own trigger. TriggerStepChange moves to a new step: it stops polling, reads the new step's
 * parameters, rewrites and sends the step reference, may trigger a system state change, and
 * restarts a periodic poll of the step reference, monitors and value parameters.
 * _timerIsWorkingEvent lets only one step change or poll pass run at a time, and
 * _userInputProtection does the same for button triggers. Dispose stops the poll and disposes the
 * interface.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Jalvetia.Obvono.Core.Extensions.Parameter;
using Jalvetia.obvono.Core.Utilities;
using jalvetia.systemfunctions;
using Jalvetia.Edes.Output;
using Jalvetia.Obvono.Core.DataModel;
using Jalvetia.Obvono.Core.Utilities.Logging;
using System.Threading;
using System.Threading.Tasks;
using Core.Logic.ProgrammerAccess;

namespace Jalvetia.Obvono.Core.Logic.SystemFunctions;

public class ObvonoFunctionExecutor : IDisposable, IObvonoFunctionExecutor
{
    /// <summary>
    /// Adjust and value parameters of the steps entered since the last step that has no successor.
    /// They are read again and the list is cleared when such a step is reached.
    /// </summary>
    private readonly List<BaseParameter?> _parameterRefListHistory = new();
    private bool _disposed;
    /// <summary>
    /// Cancelled and set to null on each step change before the poll timer is replaced. Its token
    /// is the poll timer's state, so a tick that starts after cancellation returns at once.
    /// </summary>
    private CancellationTokenSource? _cancelEvent = new();
    /// <summary>
    /// Cleared while the step reference is rewritten and set again only after the write completes,
    /// so the poll does not read the step reference over the pending value.
    /// </summary>
    private bool _stepReadEnabled = true;
    /// <summary>
    /// Starts signalled and admits one holder at a time. TriggerStepChange waits on it with no
    /// limit, while the poll waits 50 ms and skips the tick if that fails.
    /// </summary>
    private readonly AutoResetEvent _timerIsWorkingEvent = new(true);
    /// <summary>
    /// A step with AccessMode 0 triggers a system state change only when this is null or
    /// State.Normal.
    /// </summary>
    public State? InitialProgrammerState;

    protected ISystemAccess? _SystemCommAccess;
    private Timer? _workerTimer;
    /// <summary>
    /// Binary semaphore held for a whole button trigger, so presses of either button run one after
    /// another.
    /// </summary>
    private readonly Semaphore _userInputProtection = new(1, 1);
    private readonly Object _lockObject = new();

    /// <summary>
    /// Read-only step reference. Its Guid and pending value are replaced on each step change, and
    /// it is written and polled through _SystemCommAccess.
    /// </summary>
    private Int32Parameter? _stepRef = new()
    {
        ActualValue = 0,
        DataType = ParameterDataType.Int32,
        Int32ParamTypeRef = new Int32ParameterType { AccessMode = EAccessMode.ReadOnly }
    };

    public virtual SystemFunctionStep CurrentStep { get; set; }

    public Int32Parameter? StepRef
    {
        get => _stepRef;
        set => _stepRef = value;
    }

    /// <summary>
    /// Returns to the caller at its first await, so callers cannot wait for it to finish. When
    /// button 1's type is 0x01 or 0x03, the adjustable parameters are written before the step
    /// trigger runs on a pool thread.
    /// </summary>
    public async void TriggerStep1()
    {
        _userInputProtection.WaitOne();
        if (CurrentStep.Button1TypeSpecified && (CurrentStep.Button1Type == 0x03U || CurrentStep.Button1Type == 0x01U))
            await WriteCurrentStepAdjustParameters();

        await Task.Run(() => { CurrentStep.TriggerStep1(); });
        _userInputProtection.Release();
    }

    /// <summary>
    /// Same sequence as TriggerStep1 for button 2, under the same semaphore, so the two buttons
    /// never interleave.
    /// </summary>
    public async void TriggerStep2()
    {
        _userInputProtection.WaitOne();
        // The guard tests Button2TypeSpecified before Button2Type is compared.
        if (CurrentStep.Button2TypeSpecified && (CurrentStep.Button2Type == 0x03U || CurrentStep.Button2Type == 0x01U))
            await WriteCurrentStepAdjustParameters();

        await Task.Run(() => { CurrentStep.TriggerStep2(); });
        _userInputProtection.Release();
    }

    /// <summary>
    /// For each non-null adjust parameter, calls AdjustRange, sets the pending write value from the
    /// actual value and then writes the parameter. Float values go through
    /// ParamHelper.ScalePendingValue. Writes run in list order, each awaited before the next.
    /// </summary>
    private async Task WriteCurrentStepAdjustParameters()
    {
        foreach (var parameter in CurrentStep.ParameterAdjustRefList)
        {
            if (parameter != null)
            {
                if (parameter.DataType == ParameterDataType.Float)
                {
                    // A parameter marked Float that is not a Float32Parameter gets no range
                    // adjustment and no pending value here, but is still written below.
                    if (parameter is Float32Parameter floatParameter)
                    {
                        floatParameter.AdjustRange();
                        ParamHelper.ScalePendingValue(floatParameter);
                    }
                }
                else if (parameter.DataType == ParameterDataType.Int32)
                {
                    if (parameter is Int32Parameter intParameter)
                    {
                        intParameter.AdjustRange();
                        intParameter.PendingWriteValue = intParameter.ActualValue;
                    }
                }
                else if (parameter.DataType == ParameterDataType.Enum)
                {
                    if (parameter is EnumParameter enumParameter)
                    {
                        enumParameter.AdjustRange();
                        enumParameter.PendingWriteValue = enumParameter.ActualValue;
                    }
                }
                else
                {
                    // Any other data type copies the actual value across unchanged.
                    parameter.PendingWriteValue = parameter.ActualValue;
                }

                if (_SystemCommAccess != null) await _SystemCommAccess.WriteGobexAsync(parameter);
            }
        }
    }

    /// <summary>
    /// Waits on _timerIsWorkingEvent until any running poll pass ends, then switches to
    /// executedStep and moves monitor activation from oldStep to it. stiggeredStepState is stored
    /// on executedStep only after the new poll timer is running.
    /// </summary>
    public async Task TriggerStepChange(SystemFunctionStep? executedStep, SystemFunctionStep? oldStep,
        int stiggeredStepState)
    {
        ObvonoLogger.Log.Debug($"Current function step Guid: {executedStep?.Guid} - {(executedStep != null ? Enum.GetName(typeof(Guids), executedStep.Guid) : null)}");
        if (_timerIsWorkingEvent?.WaitOne() == true && !_disposed)
        {
            if (executedStep != null)
            {
                // The poll is stopped first so no tick reads old step data while the reads below
                // run.
                CancelReadingParamsAndMonitors();
                // Cancelling makes any poll tick already queued return early. Setting the field to
                // null keeps the later dispose from touching it.
                if (_cancelEvent is { IsCancellationRequested: false })
                {
                    _cancelEvent.Cancel();
                    _cancelEvent = null;
                }

                foreach (var parameter in executedStep.ParameterAdjustRefList)
                    if (_SystemCommAccess != null)
                        await _SystemCommAccess.ReadGobexValue(parameter);

                foreach (var parameter in executedStep.ParameterValueRefList)
                    if (_SystemCommAccess != null)
                        await _SystemCommAccess.ReadGobexValue(parameter);

                // A step whose two next-step refs are both zero ends the sequence. For A→B→C with
                // C ending it, entering C reads A's and B's lists again and empties the history.
                // Any other step's lists are appended instead.
                if (executedStep.NextStep1GuidRef == 0 && executedStep.NextStep2GuidRef == 0)
                {
                    foreach (var parameter in _parameterRefListHistory)
                        if (_SystemCommAccess != null)
                            await _SystemCommAccess.ReadGobexValue(parameter);

                    _parameterRefListHistory.Clear();
                }
                else
                {
                    _parameterRefListHistory.AddRange(executedStep.ParameterAdjustRefList);
                    _parameterRefListHistory.AddRange(executedStep.ParameterValueRefList);
                }

                if (StepRef != null)
                {
                    // The poll takes the same lock, so pending reads are cancelled and reads are
                    // disabled before the Guid and value change.
                    lock (StepRef)
                    {
                        _SystemCommAccess.CancelReadGobexValue(StepRef.Guid);
                        _stepReadEnabled = false;
                        StepRef.ActualValue = 0;
                        StepRef.Guid = executedStep.Guid;
                        // The last step gets the fixed value 150000, and every other step sends
                        // its Data cast to int.
                        if (executedStep.IsLastStep)
                            StepRef.PendingWriteValue = 150000;
                        else
                            StepRef.PendingWriteValue = (int)executedStep.Data;
                    }

                    if (_SystemCommAccess != null)
                    {
                        // The state change is skipped only when AccessMode is 0 and
                        // InitialProgrammerState is set to something other than Normal. In that
                        // case the step reference is written directly.
                        if (InitialProgrammerState == null || executedStep.AccessMode != 0 || (executedStep.AccessMode == 0 && InitialProgrammerState == State.Normal))
                        {
                            ObvonoLogger.Log.Debug("Trigger system state change");
                            await _SystemCommAccess.TriggerSystemState(executedStep.AccessMode);
                            // await is not allowed inside lock, so after the state change this
                            // pauses 500 ms holding _lockObject and then starts the write without
                            // waiting for it to finish.
                            lock (_lockObject)
                            {
                                var stepRefLocal = StepRef;
                                Thread.Sleep(500);
                                SetValueForStep(stepRefLocal);
                            }
                        }
                        else
                        {
                            await SetValueForStep(StepRef);
                        }
                    }
                }

                if (_disposed) return;
                // One-shot timer, fired 350 ms later, that calls AdjustRange on the old step's
                // adjust parameters and reads them again.
                var lastTimer = new Timer(async state =>
                {
                    //Reset ranges of the old step's parameters to correct values
                    if (oldStep != null && !_disposed)
                        foreach (var parameter in oldStep.ParameterAdjustRefList)
                        {
                            parameter.AdjustRange();
                            if (_SystemCommAccess != null)
                                await _SystemCommAccess.ReadGobexValue(parameter);
                        }

                    if (state is Timer timer) timer.Dispose();
                });
                lastTimer.Change(350, System.Threading.Timeout.Infinite);

                // A fresh token source goes to the new poll timer. The timer first fires at 400
                // ms, after the 350 ms old-step reset, and then every 200 ms.
                _cancelEvent?.Dispose();
                _cancelEvent = new CancellationTokenSource();
                _workerTimer = new Timer(CheckParamsAndMonitors, _cancelEvent.Token, 400, 200);
                ObvonoLogger.Log.Debug($"Next Step1 Guid ref: {executedStep.NextStep1GuidRef}");
                ObvonoLogger.Log.Debug($"Next Step2 Guid ref: {executedStep.NextStep2GuidRef}");
                ObvonoLogger.Log.Debug($"Stiggered state: {stiggeredStepState}");
                executedStep.StepState = stiggeredStepState;
            }

            // The old step's monitors are deactivated before the new step's are activated.
            if (!_disposed)
            {
                if (oldStep != null)
                    await ActivateMonitors(oldStep.MonitorsReferencesList, false);

                if (executedStep != null)
                    await ActivateMonitors(executedStep.MonitorsReferencesList, true);
            }

            // Releases the gate taken at entry so a poll pass or the next step change can go
            // ahead.
            _timerIsWorkingEvent?.Set();
        }
    }

    /// <summary>
    /// Stops the periodic poll. A callback already running is not interrupted.
    /// </summary>
    public void CancelReadingParamsAndMonitors()
    {
        _workerTimer?.Dispose();
        _workerTimer = null;
    }

    /// <summary>
    /// Writes the step reference and re-enables its polling only after the write completes. When
    /// disposed or without an interface it does nothing, so reads stay disabled.
    /// </summary>
    private async Task SetValueForStep(Int32Parameter stepRefLocal)
    {
        ObvonoLogger.Log.Debug($"Disposed: {_disposed} Is SystemCommAccess NULL: {_SystemCommAccess == null}");
        if (_SystemCommAccess != null && !_disposed)
        {
            await _SystemCommAccess.WriteGobexAsync(stepRefLocal);
            _stepReadEnabled = true;
        }
    }

    /// <summary>
    /// Sets the interface used for all reads, writes, monitor calls and state changes. Dispose
    /// disposes it and clears the field.
    /// </summary>
    public void SetCommInterface(ISystemAccess systemAccess)
    {
        _SystemCommAccess = systemAccess;
    }

    /// <summary>
    /// Tick of _workerTimer. It reads the step reference unless a step change has disabled that,
    /// then reads the current step's monitor values and value parameters. If the gate cannot be
    /// taken within 50 ms, the tick is skipped.
    /// </summary>
    private async void CheckParamsAndMonitors(object state)
    {
        // A state that is not a token gives a default token, which is never cancelled.
        var token = state is CancellationToken cancellationToken ? cancellationToken : default;
        if (token.IsCancellationRequested) return;

        if (StepRef == null || _disposed)
            return;

        if (_timerIsWorkingEvent?.WaitOne(50) != true)
            return;

        lock (StepRef)
        {
            if (_SystemCommAccess != null && _stepReadEnabled)
                _SystemCommAccess.ReadGobexValue(StepRef).Wait();
        }

        if (CurrentStep != null && _SystemCommAccess != null)
        {
            await _SystemCommAccess.GetMonitorValues(CurrentStep.MonitorsReferencesList.ToList());
            foreach (var parameter in CurrentStep.ParameterValueRefList)
                if (_SystemCommAccess != null)
                    await _SystemCommAccess.ReadGobexValue(parameter);
        }

        _timerIsWorkingEvent?.Set();
    }

    /// <summary>
    /// Sends an activate or deactivate request for each monitor with its deviceId and Guid,
    /// awaiting each one in turn.
    /// </summary>
    private async Task ActivateMonitors(IList<BaseMonitorValue> listOfMonitors, bool activate)
    {
        foreach (var monitorValue in listOfMonitors)
        {
            ObvonoLogger.Log.Debug($"Activate monitor Guid: {monitorValue.Guid} Activate: {activate}");
            if (_SystemCommAccess != null)
            {
                await _SystemCommAccess.ActivateMonitor(activate, monitorValue.deviceId, monitorValue.Guid);
                ObvonoLogger.Log.Debug($"Monitor activated Guid: {monitorValue.Guid}");
            }
        }
    }

    #region Dispose Region

    public void Dispose()
    {
        Dispose(true);
    }

    /// <summary>
    /// _disposed is set first so running callbacks and step changes stop at their next check. The
    /// gate is reset before the timer is disposed so a later tick fails its 50 ms wait. A second
    /// call does nothing.
    /// </summary>
    protected virtual void Dispose(bool disposing)
    {
        if (!_disposed)
        {
            _disposed = true;
            if (disposing)
            {
                if (_workerTimer != null)
                {
                    _timerIsWorkingEvent?.Reset();
                    _workerTimer.Dispose();
                }

                _SystemCommAccess?.Dispose();
                _SystemCommAccess = null;
            }

            _workerTimer = null;
        }
    }

    #endregion
}
