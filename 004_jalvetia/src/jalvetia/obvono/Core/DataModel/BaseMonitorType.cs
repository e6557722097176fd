/*
 * Monitor parameter type that extends BaseParameterType with the AllwaysRegistrable flag; its copy
 * constructor takes a source type, or null to keep defaults.
 */
namespace Jalvetia.Obvono.Core.DataModel
{
    public class BaseMonitorType : BaseParameterType
    {
        public BaseMonitorType(BaseMonitorType baseMonitorType) : base(baseMonitorType)
        {
            if (baseMonitorType != null)
            {
                AccessMode = baseMonitorType.AccessMode;
                BaseParentRef = baseMonitorType.BaseParentRef;
                FbtRef = baseMonitorType.FbtRef;
                ReadAccessGroup = baseMonitorType.ReadAccessGroup;
                WriteAccessGroup = baseMonitorType.WriteAccessGroup;
                // The base constructor has already copied the five fields above, so only this flag
                // is new here.
                AllwaysRegistrable = baseMonitorType.AllwaysRegistrable;
            }
        }

        public BaseMonitorType()
        {
        }

        public bool AllwaysRegistrable { get; set; }
    }
}
