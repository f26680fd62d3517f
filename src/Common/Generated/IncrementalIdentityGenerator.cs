/*
 * Hands out ascending Ids from a start id. Interlocked.Increment gives each concurrent caller on
 * the same instance a distinct value, but a copy of this struct keeps its own counter.
 */
namespace GeneratedCommon.CommonTypes
{
	public struct IncrementalIdentityGenerator<T> : IIdentityGenerator, IIdentityGenerator<Id<T>>
	{
		private int _id;

		public IncrementalIdentityGenerator(Id<T> startId)
		{
			// Stores one below the start, so the first Generate returns startId: start 5 gives 5,
			// then 6. A default instance yields 1 first.
			_id = startId.Value - 1;
		}
		
		WelneLio.Inventories.Identity IIdentityGenerator.Generate()
		{
			return Generate().ToIdentity();
		}

		public Id<T> Generate()
		{
			return (Id<T>)System.Threading.Interlocked.Increment(ref _id);
		}
	}
}
