/*
 * Produces display text for change-log entries. GetActionName maps each ActionType to a fixed
 * English phrase. The parameter name and value helpers return an empty string for every input, so
 * any entry built from them has blank name and value text.
 */
using Jalvetia.Obvono.Core.DataModel;
using System;
using System.Collections.Generic;

namespace Jalvetia.Obvono.Core.Comm.RemoteAccess.Server
{
    class ChangeLogHelper
    {
        internal static string GetActionName(ActionType action)
        {
            switch(action)
            {
                case ActionType.binDataWritten:
                    return "Configuration changed";
                // paramChanged, bulkParamChanged, empty and any value not listed here all map to
                // an empty string, so callers cannot tell these cases apart by their text.
                case ActionType.bulkParamChanged:
                    return "";
                case ActionType.byteArrayWritten:
                    return "Byte array changed";
                case ActionType.empty:
                    return "";
                case ActionType.fileDeleted:
                    return "File deleted";
                case ActionType.fileWritten:
                    return "File written";
                case ActionType.DirDeleted:
                    return "Directory deleted";
                case ActionType.DirectoryCheck:
                    return "Check if directory exist";
                case ActionType.DirectoryMake:
                    return "Create directory";
                case ActionType.FileCheck:
                    return "Check if file exist";
                case ActionType.paramChanged:
                    return "";
                case ActionType.irWritten:
                    return "IR Configuration changed";
                case ActionType.mioWritten:
                    return "MIO Configuration changed";
                case ActionType.seatChanged:
                    return "Seat Configuration changed";
                case ActionType.seatPresetWritten:
                    return "Seat Preset written";
                case ActionType.photoalbumWritten:
                    return "Photoalbum written";
                default:
                    return "";
            }
        }

        /// <summary>
        /// Returns an empty string regardless of the parameter or tree model passed.
        /// </summary>
        internal static string GetParameterName(BaseParameter baseParameter, List<MenuModelNode> treeModel)
        {

            return "";
        }
        internal static string GetParameterValue(BaseParameter baseParameter, object val)
        {
            return "";
        }
    }
}
