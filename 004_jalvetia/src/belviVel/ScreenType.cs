namespace belviVel
{
    [global::ProtoBuf.ProtoContract(Name="ScreenType")]
    public enum ScreenType
    {
        
        /// <summary>
        /// Values follow the handset's entry types in X1EntryType (Button6, Remote, FunctionRemote);
        /// IRScreen carries them as a plain number in screenType.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name="Screen6Buttons", Value=20)]
        Screen6Buttons = 20,
        
        [global::ProtoBuf.ProtoEnum(Name="ScreenRemote", Value=21)]
        ScreenRemote = 21,
        
        [global::ProtoBuf.ProtoEnum(Name="ScreenFunctionRemote", Value=22)]
        ScreenFunctionRemote = 22,
    }
}
