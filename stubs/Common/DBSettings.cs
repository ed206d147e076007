// Stands in for the outside Common package, which can't be had here: only what src/ uses.
namespace GALREVAN.Framework.Common.Configs
{
    public class DBSettings
    {
        public string DbType { get; set; }
    }
}
