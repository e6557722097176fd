/*
 * Gives derived model classes JSON round-tripping through Newtonsoft.Json: a static Deserialize
 * into a chosen subtype, and an instance Serialize of the object's runtime type.
 */
using Newtonsoft.Json;

namespace Jalvetia.Obvono.Cloud.Models
{
    public class BaseJson
    {
        public static T Deserialize<T>(string json) where T : BaseJson
        {
            return JsonConvert.DeserializeObject<T>(json);
        }

        public string Serialize()
        {
            return JsonConvert.SerializeObject(this);
        }
    }
}
