/*
 * Holds two string constants naming the company and the product.
 */
namespace Jalvetia.Obvono.Resource.Variables
{
    static public class ResourceEnvironment
    {
        public const string CompanyName = "Jalvetia Instruments";
        public const string ProductName = "ECONW";
    }
}
