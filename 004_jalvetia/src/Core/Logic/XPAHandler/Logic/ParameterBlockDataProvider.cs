/*
 * Turns parameter-value and patch containers into protobuf-net byte arrays and back, and updates
 * entries in the typed data-block lists by guid. Each Refresh method sets the new value and raises
 * HasChanged on every entry whose Guid matches, so a list holding the same guid twice has both
 * entries updated. A null list is ignored, and a guid absent from the list changes nothing.
 */
using System.Linq;
using System.Collections.Generic;
using System.IO;
using Core.Logic.XPAHandler.Data;
using ProtoBuf;
namespace Core.Logic.XPAHandler.Logic
{

    public static class ParameterBlockDataProvider
    {

        public static byte[] ParameterValueDataToStream(ParameterValueDataContainer parameterValueDataContainer)
        {
            // ToArray returns only the bytes written, not the stream's whole internal buffer, so
            // the result is exactly the serialized message.
            MemoryStream ms = new MemoryStream();
            Serializer.Serialize(ms, parameterValueDataContainer);
            return ms.ToArray();
        }

        public static byte[] PatchParameterValueDataToStream(PatchParameterValueDataContainer patchParameterValueDataContainer)
        {
            MemoryStream ms = new MemoryStream();
            Serializer.Serialize(ms, patchParameterValueDataContainer);
            return ms.ToArray();
        }

        public static ParameterValueDataContainer
            ParameterValueDataFromStream(byte[] parameterValueDataStream)
        {
            // The stream reads the whole array from position zero, so the array must hold one
            // complete message; a null array makes the MemoryStream constructor throw
            // ArgumentNullException.
            MemoryStream ms = new MemoryStream(parameterValueDataStream);
            return Serializer.Deserialize<ParameterValueDataContainer>(ms);
        }

        public static PatchParameterValueDataContainer
            PatchParameterValueDataFromStream(byte[] patchParameterValueDataStream)
        {
            MemoryStream ms = new MemoryStream(patchParameterValueDataStream);
            return Serializer.Deserialize<PatchParameterValueDataContainer>(ms);
        }


        public static void DataBlockEnumRefresh(List<DataBlockEnum> dataBlockEnumContainer, uint guid, uint newValue)
        {
            if (dataBlockEnumContainer == null)
                return;
            foreach (DataBlockEnum item in
                dataBlockEnumContainer.Where(item => item.Guid == guid))
            {
                // HasChanged is raised together with the value, so the entry is marked as modified
                // even when newValue equals the old value.
                item.ActualValue = newValue;
                item.HasChanged = true;
            }
        }

        public static void DataBlockInt32Refresh(List<DataBlockInt32> dataBlockInt32Container, uint guid, int newValue)
        {
            if (dataBlockInt32Container == null)
                return;
            foreach (DataBlockInt32 item in
                dataBlockInt32Container.Where(item => item.Guid == guid))
            {
                item.ActualValue = newValue;
                item.HasChanged = true;
            }
        }

        public static void DataBlockFloatRefresh(List<DataBlockFloat> dataBlockFloatContainer, uint guid, float newValue)
        {
            if (dataBlockFloatContainer == null)
                return;
            foreach (DataBlockFloat item in
                dataBlockFloatContainer.Where(item => item.Guid == guid))
            {
                item.ActualValue = newValue;
                item.HasChanged = true;
            }
        }

        /// <summary>
        /// String values travel here as raw bytes; ParameterValueHandler encodes and decodes them
        /// as UTF-8.
        /// </summary>
        public static void DataBlockStringRefresh(List<DataBlockString> dataBlockStringContainer, uint guid, byte[] newValue)
        {
            if (dataBlockStringContainer == null)
                return;
            foreach (DataBlockString item in
                dataBlockStringContainer.Where(item => item.Guid == guid))
            {
                item.ActualValue = newValue;
                item.HasChanged = true;
            }
        }
    }
}
