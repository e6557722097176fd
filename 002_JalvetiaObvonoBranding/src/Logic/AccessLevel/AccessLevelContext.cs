using System;
using System.Collections.Generic;
using Jalvetia.Edes.Output;
using Jalvetia.Obvono.Core.DataModel;
using Jalvetia.Obvono.Core.Extensions.Parameter;

namespace Jalvetia.Obvono.Branding.Logic.AccessLevel
{
    /// <summary>
    /// The program's access-level model (BrandingFactory.CreateAccessLevelModel), which a sign-in fills
    /// with the user's level per brand, and the brand of the connected system. A parameter may be read
    /// or written when the user's level for that brand reaches the parameter's read or write access
    /// level; a brand the model holds no level for (nobody signed in) has the level EE_AL_USER.
    /// </summary>
    public static class AccessLevelContext
    {
        public static AccessLevelModel Model { get; set; } = BrandingFactory.CreateAccessLevelModel();

        public static uint SystemBrandId { get; set; }

        public static EAccessLevel UserAccessLevel =>
            Model.BrandedAccessLevel.AccessLevel.TryGetValue(SystemBrandId, out EAccessLevel level) ? level : EAccessLevel.EE_AL_USER;

        /// <summary>
        /// Takes the signed-in user's level per brand (as the current and the maximal level) in place
        /// of the levels before.
        /// </summary>
        public static void SetUserAccessLevels(IEnumerable<KeyValuePair<uint, EAccessLevel>> levels)
        {
            Model.BrandedAccessLevel.AccessLevel.Clear();
            Model.BrandedAccessLevel.AccessLevelMaximal.Clear();
            foreach (KeyValuePair<uint, EAccessLevel> level in levels)
            {
                Model.BrandedAccessLevel.AccessLevel[level.Key] = level.Value;
                Model.BrandedAccessLevel.AccessLevelMaximal[level.Key] = level.Value;
            }
        }

        public static bool MayRead(BaseParameter parameter) => parameter.GetReadAccessLevel() <= UserAccessLevel;

        public static bool MayWrite(BaseParameter parameter) => parameter.GetWriteAccessLevel() <= UserAccessLevel;

        public static void CheckRead(BaseParameter parameter)
        {
            if (!MayRead(parameter)) throw new UnauthorizedAccessException(Refusal(parameter, "read", parameter.GetReadAccessLevel()));
        }

        public static void CheckWrite(BaseParameter parameter)
        {
            if (!MayWrite(parameter)) throw new UnauthorizedAccessException(Refusal(parameter, "write", parameter.GetWriteAccessLevel()));
        }

        public static string Refusal(BaseParameter parameter, string access, EAccessLevel needed)
        {
            return string.Format("0x{0:X8} {1}: {2} access needs {3}; the access level for brand {4} is {5}.",
                parameter.Guid, parameter.ActLangDisplayName, access, needed, SystemBrandId, UserAccessLevel);
        }
    }
}
