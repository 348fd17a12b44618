/*
 * No member has value zero, so default(STGTY) matches no named entry.
 */
namespace velvaRix
{
   public enum STGTY : int
   {
      STGTY_STORAGE = 1,
      STGTY_STREAM = 2,
      STGTY_LOCKBYTES = 3,
      STGTY_PROPERTY = 4
   };
}
