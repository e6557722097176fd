/*
 * Describes a disposable device link that writes a numeric parameter and gets a uint back, starts
 * parameter reads that return nothing, and lets callers add or remove a handler that receives a
 * BaseParameter.
 */
using System;

namespace Core.Logic.ProgrammerAccess
{
    public delegate void ReadParamDelegate(object sender, Jalvetia.Obvono.Core.DataModel.BaseParameter param);

    public interface IDeviceAccess : IDisposable
    {
        event EventHandler WrongResponse;

        uint SetParameterValue(uint parameter, uint parameterValue);

        /// <summary>
        ///     Read a device parameter asynchronously.
        /// </summary>
        /// <param name="parameter">The parameter.</param>
        void GetParameterValue(uint parameter);

        void SetReadParameterHandler(ReadParamDelegate handler);
        void RemoveReadParameterHandler(ReadParamDelegate handler);
    }
}
