/*
 * Contract for a lock check that reports its outcome as a LockStatus, taking an optional release
 * date that defaults to null.
 */
namespace Briraria.Lock
{
  public interface ILock
  {
    LockStatus VerifyLock(string releaseDate = null);
  }
}
