/*
 * Reads every parameter value of a model from the device in bulk gobex requests on a background
 * worker. The runner gathers the guids of all parameters in the model's blocks and block arrays
 * into one list. It then sends that list in chunks of 31, each with one fixed guid appended, and
 * waits for each reply before sending the next chunk. SetGobexValuesBulk, registered as the bulk
 * receive handler, matches each returned guid to a model parameter, converts the raw value with
 * SetGobexValue, reports progress and clears ResponseWait after a short delay. The model is held
 * weakly and is returned as the result.
 */
using System;
using System.Collections.Generic;
using Jalvetia.Obvono.Core.Comm.Bluetooth.x1bthcommands;
using Jalvetia.Obvono.Core.DataModel;
using Jalvetia.Obvono.Core.Extensions.Parameter;
using Jalvetia.Obvono.Core.Utilities;
using Jalvetia.Obvono.Core.Utilities.Logging;
using System.ComponentModel;
using System.Threading;
using System.Threading.Tasks;

namespace Jalvetia.Obvono.Core.Comm.Bluetooth
{
    public class BackgroundBthSyncWorker : BackgroundBthIOWorker
    {
        #region Fields
        /// <summary>
        /// Number of guids to read, used as the base for the progress percentage; it is set from
        /// the collected guid list before anything is sent.
        /// </summary>
        private int _parametersTotal;
        /// <summary>
        /// Sum of the guid counts in received replies; it is set to zero only in the constructors.
        /// </summary>
        private int _progress;
        #endregion

        #region Properties
        /// <summary>
        /// Held weakly so the worker does not keep the model alive; if the model has been
        /// collected, no guids are gathered, nothing is sent and the result is null.
        /// </summary>
        private WeakReference DataModel { get; set; }
        #endregion

        #region Constructor
        public BackgroundBthSyncWorker(ModelRoot dataModel, IObvonoStream bluetoothInStream, IObvonoStream bluetoothOutStream)
            : base(bluetoothInStream, bluetoothOutStream)
        {
            _progress = 0;
            DataModel = new WeakReference(dataModel);
            DoWork = ReadAllParamValuesRunner;
            ActionGobexBulkRec = SetGobexValuesBulk;
        }

        public BackgroundBthSyncWorker(ModelRoot dataModel, IObvonoStream bluetoothStream)
            : base(bluetoothStream, bluetoothStream)
        {
            _progress = 0;
            DataModel = new WeakReference(dataModel);
            DoWork = ReadAllParamValuesRunner;
            ActionGobexBulkRec = SetGobexValuesBulk;
        }
        #endregion

        #region Destructor
        ~BackgroundBthSyncWorker()
        {
            Dispose(false);
        }
        #endregion

        #region Methods
        /// <summary>
        /// Releases resources by the object.
        /// </summary>
        private void Dispose(bool disposing)
        { }

        /// <summary>
        /// Releases resources by the object.
        /// </summary>
        public override void Dispose()
        {
            base.Dispose();
            Dispose(true);
        }

        /// <summary>
        /// Runner method, used to read all FB and functional params
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ReadAllParamValuesRunner(object sender, DoWorkEventArgs e)
        {
            // Starts false so the first chunk is sent without waiting.
            ResponseWait = false;
            // Collection payload only: it is never sent itself, and its guidlist is split into
            // chunks below.
            var protoCommand = new X1Payload { gobexbulk = new X1GobexBulk { error_codeSpecified = false } };

            var dataModel = DataModel.Target as ModelRoot;
            // A missing or empty model leaves guidlist empty, so the chunk loop does not run.
            if (dataModel != null && dataModel.CountOfParams != 0)
            {
                _parametersTotal = dataModel.CountOfParams;
                foreach (var entityBase in dataModel.FuncBlocksAndArraysByGuid)
                {
                    if (CancellationPending)
                    {
                        break;
                    }

                    // Arrays contribute the parameters of every block they contain; any other
                    // entry is cast directly to FunctionalBlock.
                    if (entityBase.Value is FunctionalBlockArray functionalBlockArray)
                    {
                        foreach (var fnBlock in functionalBlockArray.FnBlocksByGuid)
                        {
                            if (CancellationPending)
                            {
                                break;
                            }

                            CollectToBulkFbParamValues(fnBlock.Value.ParamsByGuid, protoCommand);
                        }
                    }
                    else
                    {
                        var functionalBlock = (FunctionalBlock)entityBase.Value;
                        CollectToBulkFbParamValues(functionalBlock.ParamsByGuid, protoCommand);
                    }
                }
            }

            // Replaces the model's count with the number of guids actually collected, which is
            // lower if cancellation stopped collection early.
            _parametersTotal = protoCommand.gobexbulk.guidlist.Count;

            // Chunks of 31 guids: with 70 guids, i takes the values 0, 31 and 62, giving lengths
            // 31, 31 and 8.
            for (var i = 0; i < protoCommand.gobexbulk.guidlist.Count; i=i + 31)
            {
                // Waits until ResponseWait is cleared for the previous chunk, or cancellation is
                // requested, before sending the next chunk.
                while (ResponseWait && !CancellationPending)
                {
                    Thread.Sleep(40);
                    ReadBthMessages(null, "ReadAllParamValuesRunner");
                }

                if (CancellationPending)
                {
                    break;
                }

                // Each chunk copies only the error fields of the collection payload.
                var protoCommandIter = new X1Payload
                {
                    gobexbulk = new X1GobexBulk
                    {
                        error_code = protoCommand.gobexbulk.error_code,
                        error_codeSpecified = protoCommand.gobexbulk.error_codeSpecified
                    }
                };
                //Determining the end of list

                var len = protoCommand.gobexbulk.guidlist.Count > i + 31 ? 31 : (protoCommand.gobexbulk.guidlist.Count - i);//check length

                protoCommandIter.gobexbulk.guidlist.AddRange(protoCommand.gobexbulk.guidlist.GetRange(i,len)); //send guid list

                // Every chunk ends with this fixed guid, so a chunk of 31 sends 32 guids.
                protoCommandIter.gobexbulk.guidlist.Add(0x81E10006);

                // ResponseWait is set after every send, whatever SendProtoCommand returns.
                SendProtoCommand(protoCommandIter);

                ResponseWait = true;
                ResetTimeoutTimer();
            }

            // Waits for the reply to the last chunk before the handler is removed.
            while (ResponseWait && !CancellationPending)
            {
                Thread.Sleep(40);
                ReadBthMessages(null, "ReadAllParamValuesRunner");
            }

            if (ActionGobexBulkRec != null)
            {
                // Cleared under the handler's lock, so a handler call already running finishes
                // first.
                lock (ActionGobexBulkRecLock)
                {
                    ActionGobexBulkRec = null;
                }
            }
            //-> necessary for extended worker usability, adding event composition to main calling method. (promise response model)
            e.Result = dataModel;
        }

        /// <summary>
        /// Collects all parameters with the same FB or Functional block group Guid. 
        /// Group Guid - Service parameter which defines group.
        /// </summary>
        /// <param name="padic">dictionary of parameters for update.</param>
        /// <param name="protoCommand">gobex message payload.</param>
        /// <returns>
        /// False - when padic == null;
        /// True - when message constructed successfuly;
        /// </returns>
        private bool CollectToBulkFbParamValues(Dictionary<uint, BaseParameter> padic, X1Payload protoCommand)
        {
            // A null dictionary adds no guids.
            if (padic == null)
            {
                return false;
            }
            foreach (var param in padic)
            {
                // Cancellation stops adding guids and leaves the list partial; the chunk loop then
                // stops on the same flag.
                if (CancellationPending)
                {
                    break;
                }
                var parameter = param.Value;
                protoCommand.gobexbulk.guidlist.Add(parameter.Guid);
            }
            return true;
        }

        /// <summary>
        /// Handles received gobex bulk message, sets all params values
        /// </summary>
        /// <param name="gobexBulk">incoming message.</param>
        private void SetGobexValuesBulk(X1GobexBulk gobexBulk)
        {
            lock (ActionGobexBulkRecLock)
            {
                if (DataModel != null)
                {
                    // Every block is scanned for each returned guid; the inner break only ends the
                    // current block's parameter loop, so later blocks are still searched.
                    foreach (var guid in gobexBulk.guidlist)
                    {
                        if (DataModel.Target is ModelRoot dataModel)
                        {
                            foreach (var entityBase in dataModel.FuncBlocksAndArraysByGuid)
                            {
                                if (entityBase.Value is FunctionalBlockArray functionalBlockArray)
                                {
                                    foreach (var fnBlock in functionalBlockArray.FnBlocksByGuid)
                                    {
                                        foreach (var param in fnBlock.Value.ParamsByGuid)
                                        {
                                            var baseParameter = param.Value;
                                            if (baseParameter.Guid == guid)
                                            {
                                                // simple_vals is read at the guid's position in the
                                                // reply's guidlist, so the two lists are treated as
                                                // parallel; a duplicated guid reads the value at its
                                                // first position.
                                                SetGobexValue(baseParameter, gobexBulk.simple_vals[gobexBulk.guidlist.IndexOf(guid)]);
                                                break;
                                            }
                                        }
                                    }
                                }
                                else
                                {
                                    var functionalBlock = (FunctionalBlock) entityBase.Value;
                                    foreach (var param in functionalBlock.ParamsByGuid)
                                    {
                                        var baseParameter = param.Value;
                                        if (baseParameter.Guid == guid)
                                        {
                                            SetGobexValue(baseParameter, gobexBulk.simple_vals[gobexBulk.guidlist.IndexOf(guid)]);
                                            break;
                                        }
                                    }
                                }
                            }
                        }
                    }

                    // The percentage comes from the cumulative reply size: with 70 guids in total
                    // and a first reply of 31 guids, 31 / 0.7 = 44.28, which is truncated to 44.
                    if (WorkerReportsProgress)
                    {
                        _progress += gobexBulk.guidlist.Count;
                        ReportProgress((int)(_progress / (_parametersTotal / 100.0)));
                    }
                }
                // ResponseWait is cleared on a continuation 50 ms later, which holds the runner's
                // wait loop that long before the next chunk, while the timeout timer stops at
                // once.
                Task.Delay(50).ContinueWith(task => ResponseWait = false);
                TimeoutTimer?.Stop();
            }
        }

        /// <summary>
        /// Sets parameter new value after bulk  OBEX message with all parameters received. 
        /// Sets ActualValue and ConnectValue to new value and ConnectValid to true.
        /// </summary>
        /// <param name="baseParameter">parameter for value set.</param>
        /// <param name="gobexVal">new parameter value</param>
        private void SetGobexValue(BaseParameter baseParameter, uint gobexVal)
        {
            // Raw values arrive as uint; Int32, Enum and Float parameters each store them in their
            // own form, and parameters of other types are left unchanged.
            switch (baseParameter.DataType)
            {
                case ParameterDataType.Int32:
                {
                    var int32Parameter = baseParameter.AsType<Int32Parameter>();
                    // Reinterprets the bits in the default unchecked context, so 0xFFFFFFFF
                    // becomes -1.
                    var int32Val = (int)gobexVal;
                    // The device value goes to both ConnectValue and ActualValue, and ConnectValid
                    // is set, the same way for every handled type.
                    int32Parameter.ConnectValue = int32Val;
                    int32Parameter.ActualValue = int32Val;
                    int32Parameter.ConnectValid = true;
                    break;
                }
                case ParameterDataType.Enum:
                {
                    var enumParameter = baseParameter.AsType<EnumParameter>();
                    enumParameter.ConnectValue = gobexVal;
                    enumParameter.ActualValue = gobexVal;
                    enumParameter.ConnectValid = true;
                    break;
                }
                case ParameterDataType.Float:
                {
                    var float32Parameter = baseParameter.AsType<Float32Parameter>();
                    // Bit reinterpretation rather than numeric conversion: 0x3F800000 becomes
                    // 1.0f.
                    var float32Val = BitConverter.ToSingle(BitConverter.GetBytes(gobexVal), 0);
                    // The multiply runs whenever TargetScale is non-zero; for example, a raw 1.5
                    // with scale 10 becomes 15.
                    if (float32Parameter.Float32ParamTypeRef.TargetScale != 0 ||
                        float32Parameter.Float32ParamTypeRef.TargetScale == 1)
                    {
                        float32Val = float32Val * float32Parameter.Float32ParamTypeRef.TargetScale;
                    }
                    // The value is then rounded and clipped according to the parameter's
                    // Float32Kind before it is stored.
                    float32Val = Convert.ToSingle(VariableParameterConverter.RoundValue(float32Val,
                        float32Parameter.Float32ParamTypeRef.Float32Kind));
                    float32Val = VariableParameterConverter.ClipDigits(float32Val,
                        float32Parameter.Float32ParamTypeRef.Float32Kind);
                    float32Parameter.ConnectValue = float32Val;
                    float32Parameter.ActualValue = float32Val;
                    float32Parameter.ConnectValid = true;
                    break;
                }
            }
        }
        #endregion
    }
}
