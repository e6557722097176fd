// Stands in for RestSharp.Serializers.NewtonsoftJson, which is not served for RestSharp 106: the
// UseNewtonsoftJson extension that makes a RestClient read and write JSON with Newtonsoft.Json.
namespace RestSharp.Serializers.NewtonsoftJson
{
    public static class RestClientExtensions
    {
        public static IRestClient UseNewtonsoftJson(this IRestClient client)
        {
            return client.UseSerializer(() => new JsonNetSerializer());
        }
    }
}
