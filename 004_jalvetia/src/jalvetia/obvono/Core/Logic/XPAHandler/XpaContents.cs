/*
 * Holds the parts of an XPA content set as nullable properties: header blocks, topology devices,
 * parameter, patch and monitor value containers, streams keyed by uint, exceptions, a version
 * string and text storage. It has no logic, and any property may be null.
 */
using System.Collections.Generic;
using System.IO;
using Core.Logic.XPAHandler.Data;
using Core.Logic.XPAHandler.Logic;

namespace Jalvetia.Obvono.Core.Logic.XpaHandler;

public class XpaContents
{
    public XpaHeaderDataBlock? XpaHeaderDataBlock { get; set; }

    public XpaFactoryDefaultsHeaderDataBlock? XpaFactoryHeaderDataBlock { get; set; }

    public DataModel.X1TopoDevice?[]? NetTopoDevs { get; set; }

    public ParameterValueDataContainer? ParameterValueDataContainer { get; set; }

    public PatchParameterValueDataContainer? PatchParameterValueDataContainer { get; set; }

    /// <summary>
    /// Monitor values use the same container type as parameter values.
    /// </summary>
    public ParameterValueDataContainer? MonitorValueDataContainer { get; set; }

    public Dictionary<uint, MemoryStream>? ByteArrays { get; set; }

    public List<jalvetia.ex1.logicalMaster.errorHandling.Exception>? Exceptions { get; set; }

    public string? Version { get; set; }
    public DataModel.SystemLanguageStorage? TextContainer { get; set; }
}
