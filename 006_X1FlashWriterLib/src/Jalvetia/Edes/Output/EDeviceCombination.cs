namespace Jalvetia.Edes.Output {
    
    
    /// <summary>
    /// The different available COCs
    /// </summary>
    public enum EDeviceCombination : uint {
        
        /// <summary>
        /// Undefined state
        /// </summary>
        EE_DEVICE_COMBINATION_UNDEFINED = 0,
        
        /// <summary>
        /// Pushbutton - HCQ - AAM COC
        /// </summary>
        EE_DEVICE_COMBINATION_PB_HCQ_AAM = 1,
        
        /// <summary>
        /// Pushbutton - HCQ - AC - AAM COC
        /// </summary>
        EE_DEVICE_COMBINATION_PB_HCQ_AC_AAM = 2,
        
        /// <summary>
        /// Pushbutton - HCQ - SCIM - AAM COC
        /// </summary>
        EE_DEVICE_COMBINATION_PB_HCQ_SCIM_AAM = 3,
        
        /// <summary>
        /// Pushbutton - HCQ - SCIM - AC - AAM COC
        /// </summary>
        EE_DEVICE_COMBINATION_PB_HCQ_SCIM_AC_AAM = 4,
        
        /// <summary>
        /// Pushbutton - ADQ - AAM COC
        /// </summary>
        EE_DEVICE_COMBINATION_PB_ADQ_AAM = 5,
        
        /// <summary>
        /// Pushbutton - ADQ - AC - AAM COC
        /// </summary>
        EE_DEVICE_COMBINATION_PB_ADQ_AC_AAM = 6,
        
        /// <summary>
        /// Pushbutton - ADQ - SAJ - AAM COC
        /// </summary>
        EE_DEVICE_COMBINATION_PB_ADQ_SAJ_AAM = 7,
        
        /// <summary>
        /// Pushbutton - ADQ - SAJ - AC - AAM COC
        /// </summary>
        EE_DEVICE_COMBINATION_PB_ADQ_SAJ_AC_AAM = 8,
    }
}
