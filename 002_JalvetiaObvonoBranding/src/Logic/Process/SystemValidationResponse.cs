/*
 * Outcomes of system validation, produced by BrandingModelBase.EvaluateResponse from two validity
 * flags.
 */
namespace Jalvetia.Obvono.Branding.Logic.Process
{
    public enum SystemValidationResponse
    {
        Success = 0,

        HwNotCompatible = 1,

        BrandNotValid = 2,

        SystemNotCompatible = 3
    }
}
