/*
 * Read-only description of one resource: its location, version, hash, length and type.
 */
namespace GeneratedCommon.CommonTypes.Resources
{
	public interface IResourceInfo
	{
		string Url { get; }
		string Version { get; }
		string Hash { get; }
		int ContentLength { get; }
		string ContentType { get; }
	}
}
