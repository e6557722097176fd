using System;


namespace Jalvetia.Edes.Output
{
/// <summary>
/// Defines the mapping between devices and nodeIds.
/// </summary>
public enum DeviceMapping : uint
{
	/// <summary> Node ID for Base-Main. Reserved NodeId. This Device can only be a master.  </summary>
	NODE_ID_NETWORK_MASTER = 1 ,
	/// <summary> Alias for <see cref="Jalvetia.Edes.Output.DeviceMapping.NODE_ID_NETWORK_MASTER"> </see>.  </summary>
	NODE_ID_POWER_BASE = 1 ,
	/// <summary> Reserved as the Logical Network Master. This device can only be a master.  </summary>
	NODE_ID_LOGICAL_MASTER = 2 ,
	/// <summary> Node ID for Hand Control.  </summary>
	NODE_ID_HAND_CONTROL_AS_SLAVE = 10 ,
	/// <summary> Node ID for MCM.  </summary>
	NODE_ID_ADVANCED_DISPLAY_AS_SLAVE = 11 ,
	/// <summary> Node ID for Dual Joystick.  </summary>
	NODE_ID_STANDALONE_JOYSTICK = 4 ,
	/// <summary> Node ID for Single Joystick Input Module.  </summary>
	NODE_ID_ATTENDANT_CONTROL = 8 ,
	/// <summary> Node ID for Single Joystick with Actuators Module.  </summary>
	NODE_ID_SPECIALTY_CONTROL_INPUT_MODULE = 5 ,
	/// <summary> Node ID for Sip And Puff Module.  </summary>
	NODE_ID_SIP_AND_PUFF_MODULE = 6 ,
	/// <summary> Node ID for Environmental Control Module.  </summary>
	NODE_ID_ENVIRONMENT_CONTROL_MODULE = 7 ,
	/// <summary> Node ID for Actuator Module.  </summary>
	NODE_ID_ACTUATOR_MODULE = 3 ,
	/// <summary> Node ID for New ecu with led lights.  </summary>
	NODE_ID_LIGHT_ACTUATOR_MODULE = 9 ,
	/// <summary> Node ID for Enhanced switch module.  </summary>
	NODE_ID_ENHANCED_SWITCH_MODULE = 12 ,
	/// <summary> Node ID for Elevation Module.  </summary>
	NODE_ID_SERVO_ORAND_LIGHT_MODULE = 13 ,
	/// <summary> Node ID for TPSA Module.  </summary>
	NODE_ID_TPSA_MODULE_1 = 14 ,
	/// <summary> Node ID for TPSA Module.  </summary>
	NODE_ID_TPSA_MODULE_2 = 15 ,
	/// <summary> Node ID for TPSA Module.  </summary>
	NODE_ID_TPSA_MODULE_3 = 16 ,
	/// <summary> Node ID for TPSA Module.  </summary>
	NODE_ID_TPSA_MODULE_4 = 19 ,
	/// <summary> Node ID for TPSA Module.  </summary>
	NODE_ID_TPSA_MODULE_5 = 20 ,
	/// <summary> Node ID for BACK-UP Power-Base.  </summary>
	NODE_ID_POWER_BASE_AS_SLAVE = 17 ,
	/// <summary> Node ID for Environmental Control Module 2.  </summary>
	NODE_ID_ENVIRONMENT_CONTROL_MODULE_2 = 18 ,
	/// <summary> Temp Passive Node definitions. Know conflict with the NODE_ID definitions above for the passive nodes 1..5  </summary>
	NODE_ID_PASSIVE_NODE_1_HACK = 23 ,
	/// <summary>   <see cref="Jalvetia.Edes.Output.DeviceMapping.NODE_ID_PASSIVE_NODE_1_HACK"> </see>.  </summary>
	NODE_ID_PASSIVE_NODE_2_HACK = 24 ,
	/// <summary>   <see cref="Jalvetia.Edes.Output.DeviceMapping.NODE_ID_PASSIVE_NODE_1_HACK"> </see>.  </summary>
	NODE_ID_PASSIVE_NODE_3_HACK = 25 ,
	/// <summary>   <see cref="Jalvetia.Edes.Output.DeviceMapping.NODE_ID_PASSIVE_NODE_1_HACK"> </see>.  </summary>
	NODE_ID_PASSIVE_NODE_4_HACK = 26 ,
	/// <summary>   <see cref="Jalvetia.Edes.Output.DeviceMapping.NODE_ID_PASSIVE_NODE_1_HACK"> </see>.  </summary>
	NODE_ID_PASSIVE_NODE_5_HACK = 27 ,
	/// <summary> Node ID for Passive Device Charging.  </summary>
	NODE_ID_CHARGING_DEVICE = 28 ,
	/// <summary> Node ID for Passive Device BMS / Battery Pack.  </summary>
	NODE_ID_BATTERY_PACK = 29 ,
	/// <summary> Node ID for Left Caster Wheel Sensor for Ex1.  </summary>
	NODE_ID_CASTER_WHEEL_SENSOR_LEFT_QX1 = 30 ,
	/// <summary> Node ID for Right Caster Wheel Sensor for Ex1.  </summary>
	NODE_ID_CASTER_WHEEL_SENSOR_RIGHT_QX1 = 31 ,
	/// <summary> Alias for Right Caster Wheel Sensor for Ex1 <see cref="Jalvetia.Edes.Output.DeviceMapping.NODE_ID_CASTER_WHEEL_SENSOR_RIGHT_QX1"> </see>  </summary>
	NODE_ID_MAX_FOR_EX1_ACTIVE_NODES = 31 ,
	/// <summary> Node ID for Generic Passive Node.  </summary>
	NODE_ID_PASSIVE_NODE_1 = 33 ,
	/// <summary> Node ID for Generic Passive Node.  </summary>
	NODE_ID_PASSIVE_NODE_2 = 34 ,
	/// <summary> Node ID for Generic Passive Node.  </summary>
	NODE_ID_PASSIVE_NODE_3 = 35 ,
	/// <summary> Node ID for Generic Passive Node.  </summary>
	NODE_ID_PASSIVE_NODE_4 = 36 ,
	/// <summary> Node ID for Generic Passive Node.  </summary>
	NODE_ID_PASSIVE_NODE_5 = 37 ,
	/// <summary> Node ID for Generic Passive Node.  </summary>
	NODE_ID_PASSIVE_NODE_6 = 38 ,
	/// <summary> Node ID for Generic Passive Node.  </summary>
	NODE_ID_PASSIVE_NODE_7 = 39 ,
	/// <summary> Node ID for Generic Passive Node.  </summary>
	NODE_ID_PASSIVE_NODE_8 = 40 ,
	/// <summary> Node ID for Generic Passive Node.  </summary>
	NODE_ID_PASSIVE_NODE_9 = 41 ,
	/// <summary> Node ID for Generic Passive Node.  </summary>
	NODE_ID_PASSIVE_NODE_10 = 42 ,
	/// <summary> Node ID for Generic Passive Node.  </summary>
	NODE_ID_PASSIVE_NODE_11 = 43 ,
	/// <summary> Node ID for Generic Passive Node.  </summary>
	NODE_ID_PASSIVE_NODE_12 = 44 ,
	/// <summary> Node ID for Programming Device.  </summary>
	NODE_ID_PROGRAMMING_DEVICE = 49 ,
	/// <summary> Node ID for Ex1 Start Manager.  </summary>
	NODE_ID_START_MANAGER = 16 ,
	/// <summary> Node ID for data scope.  </summary>
	NODE_ID_DATA_SCOPE = 50 ,
	/// <summary> Max Node ID (To be used internally only and not transmitted over the CAN bus).  </summary>
	NODE_ID_MAX = 127 ,
	/// <summary> INVALID Node ID. Can be used to signify Invalid NodeId (To be used internally only and not transmitted over the CAN bus).  </summary>
	NODE_ID_INVALID = 255 ,
	/// <summary> Max. Number of the Slave devices.  </summary>
	MAX_NUM_DEVICE = 32
}
}
