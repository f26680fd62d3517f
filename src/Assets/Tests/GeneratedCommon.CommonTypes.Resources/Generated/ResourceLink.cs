/*
 * Defines a record for one resource entry: version, hash, URL and content length, plus a
 * ContentType derived from the URL. It follows the same pattern as ResourceContainer, which holds
 * these entries in its ResourceLinks array. The static constructor registers field metadata with
 * TypeRepository, and Get/Set reach fields by index 0 to 3. GetNumber/SetNumber expose only
 * content_length, and Serialize/Deserialize stream the fields in index order.
 */
using System;
using System.IO;
using GeneratedCommon.Perf.Serialization;
using GeneratedCommon.Reflection;
using GeneratedCommon.Serialization;

namespace GeneratedCommon.CommonTypes.Resources
{
	public class ResourceLink : IResourceInfo, IRecordAccessor, IRecordNumberAccessor, ISerializable
	{ 
		/// <summary>
		/// Path.GetExtension keeps the leading dot and the original case, so "a/b.png" gives
		/// image/png, while "a/b.PNG" or "a/b.jpg" matches nothing and returns null. A null Url
		/// also returns null. Three extensions map to the generic octet-stream type.
		/// </summary>
		public string ContentType
		{
			get
			{
				switch(Path.GetExtension(Url))
				{
				case ".unity3d":
					return "application/vnd.unity";
				case ".png":
					return "image/png";
				case ".jpeg":
					return "image/jpeg";
				case ".gif":
					return "image/gif";
				case ".usm":
				case ".acb":
				case ".mp4":
					return "application/octet-stream";
				}
				return null;
			}
		}
		private string _Version;
		private string _Hash;
		private string _Url;
		private int _ContentLength;
	
		public string Version
		{
			get { return _Version; }
			set { _Version = value; }
		}
		public string Hash
		{
			get { return _Hash; }
			set { _Hash = value; }
		}
		public string Url
		{
			get { return _Url; }
			set { _Url = value; }
		}
		public int ContentLength
		{
			get { return _ContentLength; }
			set { _ContentLength = value; }
		}
		
		public ResourceLink()
		{
		}
	
		public ResourceLink
		(
			string version = default(string),
			string hash = default(string),
			string url = default(string),
			int contentLength = default(int)
		)
		{
			Version = version;
			Hash = hash;
			Url = url;
			ContentLength = contentLength;
		}

		/// <summary>
		/// Only content_length is flagged true, which matches the index 3 cases in GetNumber and
		/// SetNumber.
		/// </summary>
		static ResourceLink()
		{
			TypeRepository.Register(typeof(ResourceLink), new ComplexTypeInfo(
				typeof(ResourceLink), 
				new RecordFieldInfo[]
				{
					new RecordFieldInfo(typeof(string), "version", 0, false),
					new RecordFieldInfo(typeof(string), "hash", 1, false),
					new RecordFieldInfo(typeof(string), "url", 2, false),
					new RecordFieldInfo(typeof(int), "content_length", 3, true),
				}, 
				50517211, 
				() => new ResourceLink(),
				null)
			);
		}

		/// <summary>
		/// ContentLength is returned as a boxed int; indices outside 0 to 3 return null.
		/// </summary>
		object IRecordAccessor.Get(int index)
		{
			switch(index)
			{
			case 0:
				return Version;
			case 1:
				return Hash;
			case 2:
				return Url;
			case 3:
				return ContentLength;
			default:
				return null;
			}
		}
		/// <summary>
		/// Returning ContentLength relies on an implicit conversion from int to Number; every other
		/// index gives default(Number).
		/// </summary>
		Number IRecordNumberAccessor.GetNumber(int index)
		{
			switch (index)
			{
			case 3:
				return ContentLength;
			}
			return default(Number);
		}
		/// <summary>
		/// Case 3 unboxes, so value must be exactly a boxed int; a boxed long or a null throws.
		/// </summary>
		void IRecordAccessor.Set(int index, object value)
		{
			switch(index)
			{
			case 0:
				Version = (string)value;
				break;
			case 1:
				Hash = (string)value;
				break;
			case 2:
				Url = (string)value;
				break;
			case 3:
				ContentLength = (int)value;
				break;
			}
		}
		/// <summary>
		/// This narrows through the explicit Number-to-int conversion, so what an out-of-range
		/// Number does depends on that conversion.
		/// </summary>
		void IRecordNumberAccessor.SetNumber(int index, Number value)
		{
			switch (index)
			{
			case 3:
				ContentLength = (int)value;
				break;
			}
		}
		int ISerializable.Discriminator
		{
			get
			{
				return 0;
			}
		}
		/// <summary>
		/// The stream order is version, hash, url, content_length, and Deserialize reads in the
		/// same order; the one int comes last.
		/// </summary>
		public virtual void Serialize(ref Formatter f, Indexes i = default(Indexes))
		{
			f.Write(ref _Version);
			f.Write(ref _Hash);
			f.Write(ref _Url);
			f.Write(ref _ContentLength);
		}
		public virtual void Deserialize(ref Parser p, Indexes i = default(Indexes))
		{
			p.Read(ref _Version);
			p.Read(ref _Hash);
			p.Read(ref _Url);
			p.Read(ref _ContentLength);
		}
		/// <summary>
		/// The struct is stateless like ResourceContainer.Shapes; CreateInstance always returns a
		/// new empty ResourceLink, whatever the discriminator.
		/// </summary>
		public struct Shapes : SActivator<ResourceLink>, SRead<ResourceLink>, SWrite<ResourceLink>, IActivator
		{
			public ResourceLink CreateInstance(int discriminator) => new ResourceLink();
			object IActivator.CreateInstance(int discriminator) => CreateInstance(discriminator);
			public void Write(ref Formatter f, ref ResourceLink x, Indexes i = default(Indexes)) => f.WriteClass<ResourceLink>(ref x, i);
			public bool Read(ref Parser p, ref ResourceLink x, Indexes i = default(Indexes)) => p.ReadClass<ResourceLink, ResourceLink.Shapes>(ref x, i);
		}
		public static IActivator Activator
		{
			get { return default(Shapes); }
		}
	}
}
