namespace Jalvetia.Obvono.Core.DataModel.FeatureVisibility
{
    /// <summary>
    /// Numeric keys identify features in visibility configuration, so each value must stay fixed
    /// and unique.
    /// </summary>
    public enum FeatureType
    {
        /// <summary>
        /// Zero marks an undefined feature, so a missing or default value never enables anything.
        /// </summary>
        featureIsNotDefined = 0,
        connectCAN = 1,
        connectBT = 2,
        xpaFiles = 3,
        xpaExport = 4,
        remoteConnect = 5,
        remoteDisplay = 6,
        /// <summary>
        /// Names mix upper and lower case; match them exactly where keys are looked up by name.
        /// </summary>
        MenuBackAngleDefinition = 7,
        paramShowAll = 8,
        paramSetDefault = 9,
        mioL1 = 10,
        mioL2Esm = 11,
        mioL2Mio = 12,
        photoAlbum = 13,
        infrared = 14,
        errorLog = 15,
        monitoringL1 = 16,
        monitoringL2Logging = 17,
        batteryL1 = 18,
        batteryL2Reset = 19,
        accessLogL1 = 20,
        accessLogL2Group = 21,
        accessLogL2ResolveNames = 22,
        accessLogL2User = 23,
        changeLogL2User = 24,
        updateFirmware = 25,
        updateSeatPresets = 26,
        patching = 27,
        cloning = 28,
        systemConfigL1 = 29,
        systemConfigL2Edit = 30,
        settingsBackAngle = 31,
        /// <summary>
        /// L1, L2 and L3 in names mark levels of detail for the same area.
        /// </summary>
        systemClock = 32,
        seatL1 = 33,
        seatPresets = 34,
        seatPresetsDelete = 35,
        seatL2Actuators = 36,
        seatL3ActuatorsAdd = 37,
        seatL3ActuatorsDelete = 38,
        seatL3ActuatorsEditType = 39,
        seatL3ActuatorsEditCutout = 40,
        seatL3ActuatorsEditPolarity = 41,
        seatL3ActuatorsEditShorten = 42,
        seatL3ActuatorsEditFeedback = 43,
        seatL3ActuatorsEditNoEndSwitch = 44,
        seatL2Functions = 45,
        seatL3FunctionsEdit = 46,
        seatL3FunctionsUiOptions = 47,
        seatL2Combined = 48,
        seatL3CombinedAdd = 49,
        seatL3CombinedDelete = 50,
        seatL3CombinedEditType = 51,
        seatL3CombinedEdit = 52,
        seatL3CombinedUi = 53,
        seatL3CombinedEditFunctions = 54,
        seatL3CombinedEditFunctionsSpeed = 55,
        seatL3CombinedEditFunctionsDirection = 56,
        seatL2Menu = 57,
        seatL2Restrictions = 58,
        seatL2FallbackRestrictions = 59,
        seatL3RestrictionsTypeSeatAdd = 60,
        seatL3RestrictionsTypeSeatDelete = 61,
        seatL3RestrictionsTypeSeatEdit = 62,
        seatL3RestrictionsTypeDriveEdit = 63,
        seatL3RestrictionsTypeDriveIncidations = 64,
        seatL3RestrictionsTypeActuatorEdit = 65,
        seatL3RestrictionsTypeMemoryEdit = 66,
        seatL2Inclination = 67,
        seatL2ActuatorMovementRestrictions = 68,
        seatL2DriveSpeedRestrictions = 69,
        seatL2FallbackInclination = 70,
        seatL2Mapping = 71,
        seatL3MappingDelete = 72,
        seatL3MappingAdd = 73,
        seatL3MappingEdit = 74,
        seatL3MappingActuators = 75,
        seatL3MappingEndswitches = 76,
        seatL3MappingMountingEdit = 77,
        seatSave = 78,
        seatPresetsL2CompatibleSettings = 79,
        seatPresetsL2AllSettings = 80,
        /// <summary>
        /// Values after 80 were appended; add new features at the end with the next free number
        /// rather than inserting.
        /// </summary>
        accessLevelService = 81,
        xpaLanguages = 82,
        connectionTypeCAN = 83,
        seatRestrictionsTypeStartILevelReduction = 84,
        seatRestrictionsTypeStartAnteriorProfile = 85,
        seatRestrictionsTypeIgnoreInILevelProfile = 86,
        SeatMemoryFunctionIdTypeGen = 87,
        SeatMemoryFunctionIdTypeQx1 = 88,
        SeatDriveRestrictionAccelLimit = 89,
        SeatDriveRestrictionDeccelLimit = 90,
        SeatDriveCondition = 91,
        SeatUnreliableAngleCondition = 92,
        SeatMemoryPosition = 93,
        SeatStartILevel = 94,
        SeatIgnoreInILevel = 95,
        SeatMemorySeatingRestriction = 96,
        SeatMemorySeatingRestrictionType = 97,
        MenuBrandingInfo = 98,
        CloudLogin = 99,
        MyEvvodorLogin = 100,
        /// <summary>
        /// Highest value in use; a new feature takes 102.
        /// </summary>
        connectWithoutLogin = 101
    }
}
