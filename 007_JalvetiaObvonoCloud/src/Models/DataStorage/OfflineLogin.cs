/*
 * Plain holder of a user ID and PIN that implements IOfflineLogin.
 */
using Jalvetia.Obvono.Cloud.DataTypes;

namespace Jalvetia.Obvono.Cloud.Models.DataStorage
{
    public class OfflineLogin : IOfflineLogin
    {
        public int Id { get; set; }
        public string Pin { get; set; }
    }
}
