// Stands in for the outside Common package, which can't be had here: only what src/ uses.
using System;

namespace GALREVAN.Framework.Common.Constants
{
    public static class UserConstants
    {
        public static readonly Guid AdministratorId = new Guid("00000000-0000-0000-0000-000000000001");
    }
}
