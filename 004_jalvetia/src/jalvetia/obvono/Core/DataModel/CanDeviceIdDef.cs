namespace Jalvetia.Obvono.Core.DataModel
{
    /// <summary>
    /// CAN Device ID constants
    /// </summary>
    public enum CanDeviceIdDef
    {
        /// <summary>
        /// Advanced Actuator Module
        /// </summary>
        Advanced_Actuator_Module = 0x00,
    
        /// <summary>
        /// Attendant
        /// </summary>
        Attendant = 0x01,
    
        /// <summary>
        /// Advanced Display
        /// </summary>
        Advanced_Display = 0x02,
    
        /// <summary>
        /// Bms Module
        /// </summary>
        Bms_Module = 0x03,
    
        /// <summary>
        /// Display Module
        /// </summary>
        Display_Module = 0x04,
    
        /// <summary>
        /// Environmental Control Module
        /// </summary>
        Environmental_ControlModule = 0x05,
    
        /// <summary>
        /// Handcontrol
        /// </summary>
        Handcontrol = 0x06,
    
        /// <summary>
        /// Handcontrol Basic
        /// </summary>
        Handcontrol_Basic = 0x07,
    
        /// <summary>
        /// Light Actuator Module
        /// </summary>
        Light_Actuator_Module = 0x08,
    
        /// <summary>
        /// Lighting Module
        /// </summary>
        Lighting_Module = 0x09,
    
        /// <summary>
        /// Powerbase
        /// </summary>
        Powerbase = 0x0A,
    
        /// <summary>
        /// Servo Light Module
        /// </summary>
        Servo_Light_Module = 0x0B,
    
        /// <summary>
        /// Stand Alone Joystick
        /// </summary>
        Stand_Alone_Joystick = 0x0C,
    
        /// <summary>
        /// Specialty Control Input Module
        /// </summary>
        Specialty_Control_Input_Module = 0x0D,
    
        /// <summary>
        /// SipPuff Module
        /// </summary>
        Sip_Puff_Module = 0x0E,
    
        /// <summary>
        /// Programmer
        /// </summary>
        Programmer = 0x0F,
    
        /// <summary>
        /// Logical Master
        /// </summary>
        Logical_Master = 0x10,
    
        /// <summary>
        /// Local
        /// </summary>
        Local = 0x11
    }
}
