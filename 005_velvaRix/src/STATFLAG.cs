/*
 * Declares three explicitly numbered uint values, zero being the default entry.
 */
namespace velvaRix
{
    public enum STATFLAG : uint
    {
      STATFLAG_DEFAULT = 0,
      STATFLAG_NONAME = 1,
      STATFLAG_NOOPEN = 2
    };
}
