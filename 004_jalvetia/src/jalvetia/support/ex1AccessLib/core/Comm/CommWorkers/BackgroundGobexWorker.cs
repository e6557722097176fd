/*
 * Runs one operation of a JalvetiaSdoGobex executor on a BackgroundWorker thread: reading all
 * numeric parameter values of DataModel in bulk, preloading a set of text resources into
 * PreloadInfos, or reading one raw byte array into the work result. ActionWorker runs the
 * operation chosen in the constructor up to four times, stopping at the first success, then sets
 * WorkerTerminated whatever the outcome. The bulk path walks every functional block and sends the
 * Int32, Float and Enum parameters in batches of up to 32 GUIDs. It writes each returned value
 * into its parameter and into the static ParameterValueDataBlock, and finally gives parameters
 * missing from their batch's reply their type defaults. DataModel must be set before the bulk
 * operation starts, and every constructor empties the shared ParameterValueDataBlock.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Text;
using System.Threading;
using Jalvetia.Obvono.Core.DataModel;
using Jalvetia.Obvono.Core.Extensions.Parameter;
using Jalvetia.Obvono.Core.Logic;
using Jalvetia.Obvono.Core.Utilities.Logging;
using GalviTix.CanOpen;

namespace Jalvetia.support.ex1AccessLib.core.Comm.CommWorkers
{
    using Core.Logic.XPAHandler.Data;

    public class BackgroundGobexWorker : BackgroundWorker
    {
        /// <summary>
        /// Static, so every worker instance shares it: each constructor empties its three lists and
        /// DoBulkRead appends one entry per value read, so after a bulk run it holds that run's
        /// values, exposed through GetParameterValueDataBlock.
        /// </summary>
        static readonly ParameterValueDataContainer ParameterValueDataBlock = new ParameterValueDataContainer
        {Magic = ParameterMagic.CURRENT};

        /// <summary>
        /// Numeric parameters are read in batches of this size; for example 70 numeric parameters
        /// produce reads of 32, 32 and 6 GUIDs.
        /// </summary>
        private const int MaxParameterPerBulkRead = 32;
        private readonly GobexOperation _gobexOperation;
        private readonly ManualResetEvent _workerTerminatedEvent;
        /// <summary>
        /// Parameters sent in a successful batch whose GUID has not yet appeared in a reply; the
        /// ones still here after all batches get their type defaults.
        /// </summary>
        private readonly List<BaseParameter> _staticBulk = new List<BaseParameter>();
        /// <summary>
        /// Total parameter count from DataModel and the number visited so far, used to compute
        /// Progress.
        /// </summary>
        private int _paramTotal;
        private int _paramCounter;
        /// <summary>
        /// Counts reply records whose GUID matched no parameter of the batch.
        /// </summary>
        private int _misst = 0;

        public JalvetiaSdoGobex Executor { get; private set; }
        /// <summary>
        /// Reset to 0 by each operation; only the bulk path advances it, reaching at most 99.
        /// </summary>
        public int Progress { get; set; }
        public ModelRoot DataModel { get; set; }
        public GobexPreloadInfos PreloadInfos { get; set; }
        public Dictionary<string, FilePreloadContent> PreloadedFiles { get; set; }

        public WaitHandle WorkerTerminated => _workerTerminatedEvent;

        /// <summary>
        /// Bytes read by the ReadByteArrayValue operation, handed back through the work result.
        /// </summary>
        private byte[] DataBytes { get; set; }
        public static ParameterValueDataContainer GetParameterValueDataBlock => ParameterValueDataBlock;

        public BackgroundGobexWorker(JalvetiaSdoGobex executor, GobexOperation operation)
        {
            Executor = executor;
            _gobexOperation = operation;

            // Because the container is static, building a new worker discards the values collected
            // by any earlier worker, even before this one runs.
            ParameterValueDataBlock.DataBlockEnumContainer.Clear();
            ParameterValueDataBlock.DataBlockFloatContainer.Clear();
            ParameterValueDataBlock.DataBlockInt32Container.Clear();

            // Attaching the handler here makes RunWorkerAsync execute the operation passed to the
            // constructor.
            DoWork += ActionWorker;
            // Starts unsignaled and is set when ActionWorker ends, so callers can block on
            // WorkerTerminated until the work is over.
            _workerTerminatedEvent = new ManualResetEvent(false);
        }

        /// <summary>
        /// Up to four attempts; the loop stops at the first attempt that leaves args.Cancel false.
        /// </summary>
        private const int MaxRetryCount = 4;

        /// <summary>
        /// Runs on the worker thread, repeating the chosen operation until it succeeds or the
        /// attempts run out and turning each operation's false result into args.Cancel.
        /// </summary>
        private void ActionWorker(object sender, DoWorkEventArgs args)
        {
            try
            {
                for (int retryCount = 0; retryCount < MaxRetryCount; retryCount++)
                {
                    if (_gobexOperation == GobexOperation.InitAllParamValues)
                    {
                        args.Cancel = !InitAllParamValuesUsingBulk(args);
                    }
                    else if (_gobexOperation == GobexOperation.PreloadInfos)
                    {
                        args.Cancel = !PreLoadGobexInfos();
                    }
                    else if (_gobexOperation == GobexOperation.ReadByteArrayValue)
                    {
                        // Result is assigned on every attempt, so after a failed attempt it
                        // carries whatever DataBytes holds, which may be null.
                        args.Cancel = !ReadByteArrayValue();
                        //transfer data bytes to 'args.Result'
                        args.Result = DataBytes;
                    }

                    // An operation value matching none of the branches leaves Cancel false, so the
                    // loop ends after one pass that does nothing.
                    if (!args.Cancel)
                    {
                        break;
                    }
                }
            }
            catch (Exception e)
            {
                // An exception from any operation ends all remaining attempts; it is logged and
                // Cancel keeps the value from the last finished attempt.
                ObvonoLogger.Log.Error(e);
            }
            finally
            {
                // Set in finally so anyone waiting on WorkerTerminated is released even after an
                // exception.
                _workerTerminatedEvent.Set();
            }
        }

        /// <summary>
        /// Reads every Int32, Float and Enum parameter of DataModel in batches and returns false if
        /// polling, a batch read or the model lookup fails; on success it fills parameters the
        /// executor never answered with their type defaults.
        /// </summary>
        private bool InitAllParamValuesUsingBulk(DoWorkEventArgs args)
        {
            Progress = 0;
            // The executor must answer a poll before any parameter read is attempted.
            if (!Executor.Poll())
            {
                return false;
            }

            if (DataModel != null)
            {
                _paramTotal = DataModel.CountOfParams;
                _paramCounter = 0;
                _staticBulk.Clear();
                // One list is reused across all blocks, so a batch can mix parameters from several
                // blocks; it stays at 32 entries or fewer because it is flushed as soon as it
                // reaches that size.
                List<BaseParameter> todoBulk = new List<BaseParameter>(MaxParameterPerBulkRead + 1);
                // Entries are either arrays of functional blocks, walked unit by unit, or single
                // functional blocks.
                Dictionary<uint, EntityBase> fbArraysByGuid = DataModel.FuncBlocksAndArraysByGuid;
                if (fbArraysByGuid != null)
                {
                    foreach (KeyValuePair<uint, EntityBase> fnblockArray in fbArraysByGuid)
                    {
                        FunctionalBlockArray fba = fnblockArray.Value as FunctionalBlockArray;
                        if (fba != null)
                        {
                            foreach (var fbUnitArray in fba.FnBlocksByGuid)
                            {
                                if (!InitFbParamValuesUsingBulk(fbUnitArray.Value.ParamsByGuid, todoBulk))
                                {
                                    return false;
                                }
                            }
                        }
                        else
                        {
                            // Any entry that is not an array is cast directly, so an entry of
                            // another type throws InvalidCastException, which ActionWorker logs
                            // before it stops retrying.
                            FunctionalBlock fb = (FunctionalBlock) fnblockArray.Value;
                            if (!InitFbParamValuesUsingBulk(fb.ParamsByGuid, todoBulk))
                            {
                                CancelAsync();
                                args.Cancel = true;
                                return false;
                            }
                        }
                    }

                    // Flushes the last, partly filled batch; for 70 numeric parameters this reads
                    // the final 6.
                    if (todoBulk.Count > 0 && !DoBulkRead(todoBulk))
                    {
                        CancelAsync();
                        args.Cancel = true;
                        return false;
                    }
                }
                else
                {
                    CancelAsync();
                    args.Cancel = true;
                    return false;
                }
            }
            else
            {
                CancelAsync();
                args.Cancel = true;
                return false;
            }

            //do cleaning for not communicated params
            uint countOfMissingGuids = 0;
            // Every parameter left in _staticBulk was sent in a successful batch but never came
            // back, so it gets its type's default as ActualValue while ConnectValue and
            // ConnectValid are left untouched.
            StringBuilder missingGuidsDetail = new StringBuilder();
            foreach (var notReadParameter in _staticBulk)
            {
                countOfMissingGuids++;
                float defaultValue = 0.0f;
                switch (notReadParameter.DataType)
                {
                    case ParameterDataType.Enum:
                        // Each type's default is converted to float so the single assignment below
                        // serves all three types.
                        defaultValue = (float)notReadParameter.AsType<EnumParameter>().EnumParamTypeRef.DefaultValue;
                        break;
                    case ParameterDataType.Int32:
                        defaultValue = notReadParameter.AsType<Int32Parameter>().Int32ParamTypeRef.DefaultValue;
                        break;
                    case ParameterDataType.Float:
                        defaultValue = notReadParameter.AsType<Float32Parameter>().Float32ParamTypeRef.DefaultValue;
                        break;
                }

                notReadParameter.ActualValue = defaultValue;
                missingGuidsDetail.AppendFormat("Parameter GUID {0} set to default value: {1} {2}", notReadParameter?.Guid.ToString(), defaultValue, Environment.NewLine);
            }

            if (countOfMissingGuids != 0)
            {
                // The warning carries only the count; the per-GUID list with the values applied
                // goes to the Debug level.
                ObvonoLogger.Log.Warn($"Missing {countOfMissingGuids} parameter GUIDs in system response - set logger minlevel to Debug for listing");
                ObvonoLogger.Log.Debug($"Missing {countOfMissingGuids} parameter GUIDs:{Environment.NewLine}{missingGuidsDetail}");
            }

            return true;
        }

        /// <summary>
        /// Queues each Int32, Float and Enum parameter of one block into the shared batch and reads
        /// the batch whenever it reaches 32 entries; String parameters are skipped, and a null
        /// dictionary counts as success with nothing queued.
        /// </summary>
        private bool InitFbParamValuesUsingBulk(Dictionary<uint, BaseParameter> padic,
            List<BaseParameter> todoBulk)
        {
            if (padic == null)
            {
                return true;
            }

            foreach (var abe in padic)
            {
                BaseParameter baseParameter = abe.Value;
                switch (baseParameter.DataType)
                {
                    case ParameterDataType.String:
                        break;
                    case ParameterDataType.Int32:
                    case ParameterDataType.Float:
                    case ParameterDataType.Enum:
                        todoBulk.Add(baseParameter);
                        if (todoBulk.Count >= MaxParameterPerBulkRead)
                        {
                            try
                            {
                                if (!DoBulkRead(todoBulk))
                                {
                                    return false;
                                }
                            }
                            catch (Exception exception)
                            {
                                ObvonoLogger.Log.Error(exception);
                                return false;
                            }
                        }

                        break;
                }

                // String parameters are counted too, so progress tracks every parameter visited,
                // not only those read.
                _paramCounter++;
                //set progress bar value
                if (_paramTotal > 1)
                {
                    // Integer arithmetic keeps progress at 99 or below; for example 50 of 200
                    // parameters gives 50 * 99 / 200 = 24.
                    Progress = _paramCounter * 99 / _paramTotal;
                }
            }

            return true;
        }

        private bool DoBulkRead(List<BaseParameter> todoBulk)
        {
            try
            {
                // GUIDs are passed in the order the parameters were queued.
                uint[] bulkGuids = new uint[todoBulk.Count];
                for (int i = 0; i < todoBulk.Count; i++)
                {
                    bulkGuids[i] = todoBulk[i].Guid;
                }

                try
                {
                    // Each batch gets its own poll, so an executor that stops answering between
                    // batches ends the run.
                    if (!Executor.Poll())
                    {
                        return false;
                    }
                }
                catch (Exception e)
                {
                    ObvonoLogger.Log.Error(e);
                    return false;
                }

                //read paramValue
                Executor.BulkGuids = bulkGuids;
                bool success = true;
                try
                {
                    success = Executor.ReadBulk();
                }
                catch (Exception e)
                {
                    ObvonoLogger.Log.Error(e);
                    success = false;
                }

                // A usable reply needs 8 bytes per requested parameter and ExtData at least
                // DataSize long; for a batch of 32 that means DataSize of 256 or more.
                if (success && Executor.DataSize != null && (Executor.DataSize >= (todoBulk.Count * 8)) && ((Executor.ExtData != null) && (Executor.ExtData.Length >= Executor.DataSize)))
                {
                    byte[] buffer = Executor.ExtData;
                    int offset = 0;
                    // The whole batch is marked pending first and each parameter is removed once
                    // its GUID is found, so what remains are requested parameters absent from the
                    // reply.
                    _staticBulk.AddRange(todoBulk);

                    for (int j = 0; j < todoBulk.Count; j++)
                    {
                        // Each record is a 4-byte GUID followed by a 4-byte value, decoded with
                        // BitConverter in the machine's byte order.
                        uint paramGuid = BitConverter.ToUInt32(buffer, offset);
                        offset += 4;
                        BaseParameter baseParameter = null;
                        // Records are matched by GUID rather than position, so the reply may list
                        // them in any order.
                        foreach (var parameter in todoBulk)
                        {
                            if (parameter.Guid == paramGuid)
                            {
                                baseParameter = parameter;
                                _staticBulk.Remove(parameter);
                                break;
                            }
                        }

                        if (baseParameter == null)
                        {
                            // An unknown GUID still occupies a full record, so its 4-byte value is
                            // skipped to stay aligned.
                            offset += 4;
                            _misst++;
                            continue;
                        }

                        switch (baseParameter.DataType)
                        {
                            case ParameterDataType.Int32:
                            {
                                Int32Parameter int32Parameter = baseParameter.AsType<Int32Parameter>();
                                int connectValue = BitConverter.ToInt32(buffer, offset);
                                // The decoded value becomes both ConnectValue and ActualValue and
                                // ConnectValid marks it as read; the Enum and Float cases do the
                                // same.
                                int32Parameter.ConnectValue = connectValue;
                                int32Parameter.ActualValue = connectValue;
                                int32Parameter.ConnectValid = true;
                                DataBlockInt32 dataBlock = new DataBlockInt32
                                {
                                    ActualValue = connectValue, Guid = baseParameter.Guid
                                };
                                ParameterValueDataBlock.DataBlockInt32Container.Add(dataBlock);
                            }
                                break;
                            case ParameterDataType.Enum:
                            {
                                EnumParameter enumParameter = baseParameter.AsType<EnumParameter>();
                                // Enum values are decoded as unsigned 32-bit integers, Int32
                                // values as signed ones.
                                uint connectValue = BitConverter.ToUInt32(buffer, offset);
                                enumParameter.ConnectValue = connectValue;
                                enumParameter.ActualValue = connectValue;
                                enumParameter.ConnectValid = true;

                                DataBlockEnum dataBlock = new DataBlockEnum
                                {
                                    ActualValue = connectValue, Guid = baseParameter.Guid
                                };
                                ParameterValueDataBlock.DataBlockEnumContainer.Add(dataBlock);
                            }
                                break;
                            case ParameterDataType.Float:
                            {
                                Float32Parameter float32Parameter = baseParameter.AsType<Float32Parameter>();
                                float connectValue = BitConverter.ToSingle(buffer, offset);
                                if (float32Parameter.Float32ParamTypeRef.TargetScale != 0.0 || float32Parameter.Float32ParamTypeRef.TargetScale == 1.0)
                                {
                                    connectValue *= (float)float32Parameter.Float32ParamTypeRef.TargetScale;
                                }

                                float32Parameter.ConnectValue = connectValue;
                                float32Parameter.ActualValue = connectValue;
                                float32Parameter.ConnectValid = true;

                                DataBlockFloat dataBlock = new DataBlockFloat
                                {
                                    ActualValue = connectValue, Guid = baseParameter.Guid
                                };
                                ParameterValueDataBlock.DataBlockFloatContainer.Add(dataBlock);
                            }
                                break;
                            default:
                                ObvonoLogger.Log.Warn("Base parameter data type not found!");
                                break;
                        }

                        // Moves past the 4-byte value to the next record's GUID.
                        offset += 4;
                    }

                }
                else
                {
                    // On an unusable reply none of the batch is added to _staticBulk, so these
                    // parameters are flagged ConnectValid false instead of receiving defaults, and
                    // the false result stops the whole bulk run.
                    foreach(BaseParameter baseParameter in todoBulk)
                        baseParameter.ConnectValid = false;
                    return false;
                }
            }
            catch (Exception e)
            {
                ObvonoLogger.Log.Error(e);
            }
            finally
            {
                // Clearing in finally empties the caller's list even after a failure, so the next
                // batch starts empty.
                todoBulk.Clear();
            }

            return true;
        }

        /// <summary>
        /// Polls the executor, then stores one read's raw bytes in DataBytes; once the poll
        /// succeeds it returns true even when the read produced no data.
        /// </summary>
        private bool ReadByteArrayValue()
        {
            Progress = 0;
            try
            {
                if (!Executor.Poll())
                {
                    return false;
                }
            }
            catch (Exception e)
            {
                ObvonoLogger.Log.Error(e);
                return false;
            }

            // No Guid is set here, unlike in PreloadGobexString, so the read uses whatever Guid
            // the executor already holds.
            DataBytes = PreloadGobexData();
            return true;
        }
        
        /// <summary>
        /// Polls once, then fills a new PreloadInfos from one string read per resource; a failed or
        /// empty read does not make the method fail.
        /// </summary>
        private bool PreLoadGobexInfos()
        {
            Progress = 0;
            try
            {
                if (!Executor.Poll())
                {
                    return false;
                }
            }
            catch (Exception e)
            {
                ObvonoLogger.Log.Error(e);
                return false;
            }

            // Each property comes from its own read, so one failed resource leaves only that
            // property null.
            PreloadInfos = new GobexPreloadInfos()
            {
                ParamMeta = PreloadGobexString((uint)GuidProgFile.PARAM_META),
                TxtPath = PreloadGobexString((uint)GuidProgFile.TXT_PATH),
                HlpPath = PreloadGobexString((uint)GuidProgFile.HLP_PATH),
                BaseMenutree = PreloadGobexString((uint)GuidProgFile.BASE_MENUTREE),
                SeatPresets = PreloadGobexString((uint)GuidProgFile.PRESETS_PATH),
                MonitorData = PreloadGobexString((uint)GuidProgFile.MONMETA),
                MonitorTree = PreloadGobexString((uint)GuidProgFile.MONTREE),
                SysFnct = PreloadGobexString((uint)GuidProgFile.SYSFNCT),
                ErrorData = PreloadGobexString((uint)GuidProgFile.ERRORHIST),
                DefaultParams = PreloadGobexString(0x81E20010),
                PhotoAlbumPath = PreloadGobexString(0x81E20013),
                XfwListPath = PreloadGobexString(0x81E20007)
            };
            return true;
        }

        /// <summary>
        /// Reads one object and returns it as text, or null when the read fails or throws, returns
        /// no data, returns more than 2048 bytes, or decodes to blank text.
        /// </summary>
        private string PreloadGobexString(uint guid)
        {
            Executor.Guid = guid;
            // Clearing ExtData first keeps bytes from an earlier read from being taken as this
            // read's reply.
            Executor.ExtData = null;
            bool success;
            byte[] replyBytes;
            try
            {
                success = Executor.Read();
                replyBytes = Executor.ExtData;
            }
            catch (Exception e)
            {
                ObvonoLogger.Log.Error(e);
                success = false;
                // An empty array fails the length check below, so an exception also ends in null.
                replyBytes = new byte[0];
            }

            if (!success || replyBytes == null || replyBytes.Length < 1 || replyBytes.Length > 2048)
            {
                return null;
            }

            var result = Encoding.UTF8.GetString(replyBytes);
            if (result.Length > 0)
            {
                // Trailing NUL padding is removed; for example the bytes of "abc" followed by two
                // zero bytes become "abc".
                result = result.TrimEnd((char) 0);
            }

            // Replies that are whitespace only, or only NULs, are treated as absent.
            if (string.IsNullOrWhiteSpace(result))
            {
                ObvonoLogger.Log.Trace("Information parameter is null!");
                return null;
            }

            return result;
        }

        /// <summary>
        /// Returns the executor's reply bytes, which are null when the read left no data, or an
        /// empty array if the read throws; ExtData is returned whatever Read reports.
        /// </summary>
        private byte[] PreloadGobexData()
        {
            Executor.ExtData = null;
            try
            {
                Executor.Read();
                return Executor.ExtData;
            }
            catch (Exception e)
            {
                ObvonoLogger.Log.Error(e);
                return new byte[0];
            }
        }
    }
}
