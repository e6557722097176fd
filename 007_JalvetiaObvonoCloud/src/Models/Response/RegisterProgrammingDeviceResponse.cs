/*
 * Device registration response that adds nothing to the common status and message.
 */
namespace Jalvetia.Obvono.Cloud.Models.Response
{
    public class RegisterProgrammingDeviceResponse : BaseResponse
    {

    }
}
