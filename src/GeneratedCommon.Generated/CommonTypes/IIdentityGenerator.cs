/*
 * Contracts that produce new identities, either untyped or of a generic type.
 */
using WelneLio.Inventories;

namespace GeneratedCommon.CommonTypes
{
  public interface IIdentityGenerator
  {
    Identity Generate();
  }

  public interface IIdentityGenerator<T>
  {
    T Generate();
  }
}
