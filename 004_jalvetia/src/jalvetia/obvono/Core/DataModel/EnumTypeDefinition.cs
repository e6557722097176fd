using System;
using System.Collections.Generic;
using System.Linq;
using jalvetia.x1meta;

using Jalvetia.Obvono.Core.Utilities.Logging;
using JetBrains.Annotations;
using Jalvetia.Obvono.Core.Logic;

namespace Jalvetia.Obvono.Core.DataModel
{
    /// <summary>
    /// represent's your EnumTypeDefinition
    /// </summary>
    public class EnumTypeDefinition : IDisposable
    {
        /// <summary>
        /// The actual language
        /// </summary>
        private string _actualLanguage;

        /// <summary>
        /// Set when the text container was taken from another definition.
        /// </summary>
        private bool _sharesTextContainer;

        internal SystemLanguageStorage TextContainer { get; set; }

        /// <summary>
        /// Starts every list empty, so the copy constructor and the filter methods can add to them
        /// without null checks.
        /// </summary>
        public EnumTypeDefinition()
        {
            EnumeratorValues = new List<UInt32>();
            DisplayNameGuids = new List<UInt32>();
            FilteredDisplayNameGuids = new List<UInt32>();
            FilteredEnumeratorValues = new List<UInt32>();
        }

        /// <summary>
        /// Copies into new lists, so changing this copy's lists never changes the source's lists.
        /// The text container is shared by reference, not copied.
        /// </summary>
        public EnumTypeDefinition(EnumTypeDefinition oldType) : this()
        {
            if (oldType != null)
            {
                EnumeratorValues.AddRange(oldType.EnumeratorValues);
                DisplayNameGuids.AddRange(oldType.DisplayNameGuids);
                EnumStyle = oldType.EnumStyle;
                TextContainer = oldType.TextContainer;
                _sharesTextContainer = true;

                // The filtered enumerator values are copied together with the filtered GUIDs.
                if (oldType.HasDisplayNameFilter)
                {
                    FilteredDisplayNameGuids.AddRange(oldType.FilteredDisplayNameGuids);
                    FilteredEnumeratorValues.AddRange(oldType.FilteredEnumeratorValues);
                }
            }
        }

        /// <summary>
        /// Gets a list with actual localized strings.
        /// </summary>
        /// <value>
        /// The act lang list.
        /// </value>
        public List<string> ActLangList
        {
            get
            {
                return DisplayNames.ToList();
            }           
        }

        /// <summary>
        /// Gets or sets the disp type GUID.
        /// </summary>
        /// <value>
        /// The disp type GUID.
        /// </value>
        public uint DispTypeGuid { get; set; }

        /// <summary>
        /// Gets or sets the style of the enum.
        /// </summary>
        /// <value>
        /// The style of the enum.
        /// </value>
        internal EnumStyle EnumStyle { get; set; }

        public virtual List<UInt32> EnumeratorValues { get; set; }

        public List<UInt32> DisplayNameGuids { get; set; }

        /// <summary>
        /// With a filter, this keeps the order of DisplayNameGuids but holds only the GUIDs that
        /// are also in the filter.
        /// </summary>
        public virtual string[] DisplayNames
        {
            get
            {
                // Example: guids {10, 20, 30} with filter {10, 30} give the names for 10 and 30,
                // in that order.
                List<uint> namesByStyle = this.HasDisplayNameFilter
                    ? this.DisplayNameGuids.Where(displayGuid => this.FilteredDisplayNameGuids.Contains(displayGuid)).ToList()
                    : this.DisplayNameGuids;

                return this.TranslateGuids(namesByStyle).ToArray();
            }
        }

        /// <summary>
        /// Gets the filtered display name guids.
        /// </summary>
        /// <value>
        /// The filtered display name guids.
        /// </value>
        public List<UInt32> FilteredDisplayNameGuids { get; }

        public List<UInt32> FilteredEnumeratorValues { get; }

        /// <summary>
        /// Built again on every read. Dictionary.Add throws if DisplayNameGuids holds the same GUID
        /// twice.
        /// </summary>
        [UsedImplicitly]
        public Dictionary<UInt32,UInt32> DisplayNameGuidToEnumeratorValue
        {
            get
            {
                var dictionary = new Dictionary<uint, uint>();
                foreach (var displayNameGuid in DisplayNameGuids)
                {
                    dictionary.Add(displayNameGuid,FindEnumeratorValueByGuid(displayNameGuid));
                }
                return dictionary;
            }
        }

        /// <summary>
        /// gets the subset of displayed strings selected by the filter tables
        /// </summary>
        /// <value>
        /// The filtered display names.
        /// </value>
        public string[] FilteredDisplayNames
        {
            get
            {
                // Returns null, not an empty array, when there is no filter, so callers must check
                // for null.
                return !HasDisplayNameFilter ? null : TranslateGuids(FilteredDisplayNameGuids).ToArray();
            }
        }

        /// <summary>
        /// Checks the filter if enum display names are filtered.
        /// </summary>
        /// <value>
        ///   <c>true</c> if it has a filter for enum display names; otherwise, <c>false</c>.
        /// </value>
        public bool HasDisplayNameFilter
        {
            // A filter counts as set only when it holds at least one GUID. An empty filter means
            // "show everything".
            get
            {
                var filter = FilteredDisplayNameGuids;
                return filter != null && filter.Any();
            }
        }

        /// <summary>
        /// Adds the filtered display name guids.
        /// </summary>
        /// <param name="filteredDisplayNameGuids">The filtered display name guids.</param>
        public void AddFilteredDisplayNameGuids(IList<UInt32> filteredDisplayNameGuids)
        {
            // Replaces the filter, so calling this again does not add to the earlier selection.
            FilteredDisplayNameGuids.Clear();

            // Walks DisplayNameGuids, not the input, so the filter keeps the definition order and
            // drops GUIDs it does not know.
            foreach (var displayNameGuid in this.DisplayNameGuids)
            {
                if (filteredDisplayNameGuids.Contains(displayNameGuid))
                {
                    FilteredDisplayNameGuids.Add(displayNameGuid);
                }
            }

            // transfer display name of index 0 into filtered display name collection
            var index0DisplayName = DisplayNameGuids.FirstOrDefault();
            if (DisplayNameGuids.Any() && !FilteredDisplayNameGuids.Contains(index0DisplayName))
            {
                FilteredDisplayNameGuids.Insert(0, index0DisplayName);
            }

            // Adopt new enum filtered type value collection
            FilteredEnumeratorValues.Clear();
            // Builds FilteredEnumeratorValues with the same indexes as FilteredDisplayNameGuids,
            // so the index lookups line up.
            foreach (var displayGuid in FilteredDisplayNameGuids)
            {
                uint enumTypeValue;
                // Each use of the property builds a new dictionary, so this line builds it twice
                // for every GUID.
                if (DisplayNameGuidToEnumeratorValue.ContainsKey(displayGuid) && DisplayNameGuidToEnumeratorValue.TryGetValue(displayGuid, out enumTypeValue))
                {
                    FilteredEnumeratorValues.Add(enumTypeValue);
                }
            }
        }

        /// <summary>
        /// Determines whether [contains] [the specified guid].
        /// </summary>
        /// <param name="enumTypeValue">The type value to search.</param>
        /// <returns>
        ///   <c>true</c> if [contains] [the specified guid]; otherwise, <c>false</c>.
        /// </returns>
        public bool HasEnumType(UInt32 enumTypeValue)
        {
            // Checks the filtered values when a filter is set, otherwise all values. A null list
            // counts as "not found".
            var result = HasDisplayNameFilter
                ? FilteredEnumeratorValues?.Contains(enumTypeValue)
                : EnumeratorValues?.Contains(enumTypeValue);

            return result ?? false;
        }

        /// <summary>
        /// Finds the name of the display by enumerator type value.
        /// </summary>
        /// <param name="enumeratorTypeValue">The type value.</param>
        /// <returns></returns>
        public string FindDisplayNameByEnumType(UInt32 enumeratorTypeValue)
        {
            // Falls back to the first display name when the value is unknown or its index is out
            // of range.
            var displayName = DisplayNames?.FirstOrDefault();
            if (HasDisplayNameFilter && HasEnumType(enumeratorTypeValue))
            {
                var index = FilteredEnumeratorValues.IndexOf(enumeratorTypeValue);
                if (FilteredDisplayNames?.Length > index)
                {
                    displayName = FilteredDisplayNames.ElementAt(index);
                }
            }
            else if (!HasDisplayNameFilter && HasEnumType(enumeratorTypeValue))
            {
                var index = EnumeratorValues.IndexOf(enumeratorTypeValue);
                if (DisplayNames?.Length > index)
                {
                    displayName = DisplayNames.ElementAt(index);
                }
            }

            return displayName;
        }

        /// <summary>
        /// Finds the name of the display by index.
        /// </summary>
        /// <param name="valueIndex">Index of the value.</param>
        /// <returns></returns>
        public string FindDisplayNameByIndex(int valueIndex)
        {
            // An index that is out of range returns the first name, not null. The index is taken
            // against the filtered list when a filter is set.
            var displayName = DisplayNames?.FirstOrDefault();
            if (HasDisplayNameFilter)
            {
                if (FilteredDisplayNames?.Length > valueIndex)
                {
                    displayName = FilteredDisplayNames.ElementAt(valueIndex);
                }
            }
            if (!HasDisplayNameFilter)
            {
                if (DisplayNames?.Length > valueIndex)
                {
                    displayName = DisplayNames.ElementAt(valueIndex);
                }
            }

            return displayName;
        }

        /// <summary>
        /// Finds the type value of the GUID.
        /// </summary>
        /// <param name="guid">The GUID.</param>
        /// <returns></returns>
        public UInt32 FindEnumeratorValueByGuid(uint guid)
        {
            // Returns 0 when the GUID is unknown or has no matching value, so 0 cannot be told
            // apart from a real enumerator value of 0.
            UInt32 typeValue = 0;
            if (DisplayNameGuids?.Contains(guid) ?? false)
            {
                var typeIndex = DisplayNameGuids.IndexOf(guid);
                if (EnumeratorValues.Count > typeIndex)
                {
                    typeValue = EnumeratorValues.ElementAt(typeIndex); 
                }
                else
                {
                    ObvonoLogger.Log.Warn($"EnumeratorValues count {EnumeratorValues.Count} less than GUID index: {typeIndex}");
                }
            }
            else
            {
                ObvonoLogger.Log.Warn($"DisplayNameGuids NOT contains filtered GUID: {guid}");
            }

            return typeValue;
        }

        /// <summary>
        /// Finds the type value of the enumerator at the given index.
        /// </summary>
        /// <param name="index">The index.</param>
        /// <returns></returns>
        public UInt32 FindEnumeratorValueByIndex(int index)
        {
            // Returns 0 and logs a warning when the index is out of range for the active list.
            uint typeValue = 0;
            if (HasDisplayNameFilter && FilteredEnumeratorValues.Count > index)
            {
                typeValue =FilteredEnumeratorValues.ElementAt(index);
            } 
            else if(!HasDisplayNameFilter && EnumeratorValues.Count > index)
            {
                typeValue = EnumeratorValues.ElementAt(index);
            }
            else
            {
                ObvonoLogger.Log.Warn($"Enumerator type value cannot be found by index: {index}");
            }

            return typeValue;
        }

        /// <summary>
        /// Finds the type value of the enumerator.
        /// </summary>
        /// <param name="enumeratorTypeValue">The type value.</param>
        /// <returns></returns>
        public int FindIndexByEnumeratorValue(uint enumeratorTypeValue)
        {
            // Returns 0 for an unknown value, which is also the index of the first entry.
            var index = 0;
            if (HasEnumType(enumeratorTypeValue))
            {
                index = HasDisplayNameFilter
                    ? FilteredEnumeratorValues.IndexOf(enumeratorTypeValue)
                    : EnumeratorValues.IndexOf(enumeratorTypeValue);
            }
            else
            {
                ObvonoLogger.Log.Warn($"Enumerator type value cannot be found by index: {enumeratorTypeValue}");
            }

            return index;
        }

        /// <summary>
        /// Translates the GUIDs.
        /// </summary>
        /// <param name="guids">The GUIDS.</param>
        /// <returns></returns>
        private List<string> TranslateGuids(IReadOnlyCollection<uint> guids)
        {
            List<string> localizedStrings = new List<string>();
            if (guids != null && guids.Any())
            {
                // Names are built only when the stored language code is empty or differs from
                // CurrentLanguage. Otherwise the result is an empty list.
                if (string.IsNullOrEmpty(_actualLanguage) || !_actualLanguage.Equals(ProtoApplicationContext.CurrentLanguage))
                {
                    // Stores the language code, but the check above compares it with
                    // CurrentLanguage itself. If the two differ, the names are built again on
                    // every call.
                    _actualLanguage =
                        ProtoApplicationContext.GetLanguageCode(
                            ProtoApplicationContext.CurrentLanguage);
                    foreach (var guid in guids)
                    {
                        string stringGuid = null;
                        if (TextContainer != null)
                        {
                            stringGuid = TextContainer.GetTextFromDictionary(guid);
                        }
                        if (string.IsNullOrEmpty(stringGuid))
                        {
                            // Fallback text with the type name and the GUID as 8 hex digits, e.g.
                            // GUID 255 gives "EnumTypeDefinition?_G:0x000000ff".
                            stringGuid =
                                $"{GetType().Name}?_G:0x{guid:x8}";
                        }
                        localizedStrings.Add(stringGuid);
                    }
                }
            }
            return localizedStrings;
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            // ActLangList returns a new list each time, so clearing it has no effect on the stored
            // names.
            ActLangList.Clear();
            if (!_sharesTextContainer)
            {
                TextContainer?.ClearAllTextDictonaries();
            }
        }
    }
}
