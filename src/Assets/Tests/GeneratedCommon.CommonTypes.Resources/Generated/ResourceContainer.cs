/*
 * Defines a record that holds an update time, a root URL string and an array of ResourceLink
 * entries, and exposes it three ways. The static constructor registers field metadata with
 * TypeRepository so reflective code can reach fields by index 0 to 2 through Get and Set.
 * Serialize and Deserialize stream the same fields in that order through a Formatter or Parser.
 * The nested Shapes struct lets the generic Perf serializer create, read and write instances. The
 * index numbering in the registration, the accessors and the stream order must stay in step.
 */
using System;
using GeneratedCommon.CommonTypes.Resources.Perf;
using GeneratedCommon.Perf.Serialization;
using GeneratedCommon.Reflection;
using GeneratedCommon.Serialization;

namespace GeneratedCommon.CommonTypes.Resources
{
	public class ResourceContainer : IRecordAccessor, IRecordNumberAccessor, ISerializable
	{
		private DateTimeOffset _UpdateTime;
		private string _RootUrl;
		private ResourceLink[] _ResourceLinks;
	
		public DateTimeOffset UpdateTime
		{
			get { return _UpdateTime; }
			set { _UpdateTime = value; }
		}
		public string RootUrl
		{
			get { return _RootUrl; }
			set { _RootUrl = value; }
		}
		public ResourceLink[] ResourceLinks
		{
			get { return _ResourceLinks; }
			set { _ResourceLinks = value; }
		}
		
		public ResourceContainer()
		{
		}
	
		public ResourceContainer
		(
			DateTimeOffset updateTime = default(DateTimeOffset),
			string rootUrl = null,
			ResourceLink[] resourceLinks = null
		)
		{
			UpdateTime = updateTime;
			RootUrl = rootUrl;
			ResourceLinks = resourceLinks;
		}

		/// <summary>
		/// The runtime runs this once, on first access to the type, so the metadata exists in
		/// TypeRepository only after that. The last flag is false for all three fields, which
		/// matches GetNumber and SetNumber having no cases.
		/// </summary>
		static ResourceContainer()
		{
			TypeRepository.Register(typeof(ResourceContainer), new ComplexTypeInfo(
				typeof(ResourceContainer), 
				new RecordFieldInfo[]
				{
					new RecordFieldInfo(typeof(DateTimeOffset), "update_time", 0, false),
					new RecordFieldInfo(typeof(string), "root_url", 1, false),
					new RecordFieldInfo(typeof(ResourceLink[]), "resource_links", 2, false),
				}, 
				1019284264, 
				() => new ResourceContainer(),
				null)
			);
		}

		/// <summary>
		/// UpdateTime is returned boxed; any index outside 0 to 2 returns null, the same result as
		/// a null RootUrl or ResourceLinks.
		/// </summary>
		object IRecordAccessor.Get(int index)
		{
			switch(index)
			{
			case 0:
				return UpdateTime;
			case 1:
				return RootUrl;
			case 2:
				return ResourceLinks;
			default:
				return null;
			}
		}
		/// <summary>
		/// No field is numeric, so every index returns default(Number).
		/// </summary>
		Number IRecordNumberAccessor.GetNumber(int index)
		{
			switch (index)
			{
			}
			return default(Number);
		}
		/// <summary>
		/// Unknown indices are ignored. A wrongly typed value throws InvalidCastException, and a
		/// null value for index 0 throws because it cannot be unboxed to DateTimeOffset.
		/// </summary>
		void IRecordAccessor.Set(int index, object value)
		{
			switch(index)
			{
			case 0:
				UpdateTime = (DateTimeOffset)value;
				break;
			case 1:
				RootUrl = (string)value;
				break;
			case 2:
				ResourceLinks = (ResourceLink[])value;
				break;
			}
		}
		void IRecordNumberAccessor.SetNumber(int index, Number value)
		{
			switch (index)
			{
			}
		}
		/// <summary>
		/// This is always 0, and Shapes.CreateInstance ignores its discriminator in any case.
		/// </summary>
		int ISerializable.Discriminator
		{
			get
			{
				return 0;
			}
		}
		/// <summary>
		/// Fields are written in index order, and Deserialize must read them in that same order, so
		/// adding or reordering a field means changing both methods together.
		/// </summary>
		public virtual void Serialize(ref Formatter f, Indexes i = default(Indexes))
		{
			f.Write(ref _UpdateTime);
			f.Write(ref _RootUrl);
			f.Write(ref _ResourceLinks);
		}
		public virtual void Deserialize(ref Parser p, Indexes i = default(Indexes))
		{
			p.Read(ref _UpdateTime);
			p.Read(ref _RootUrl);
			p.Read(ref _ResourceLinks);
		}
		/// <summary>
		/// The struct is stateless, so default(Shapes) works as an instance; Activator returns it
		/// boxed as IActivator.
		/// </summary>
		public struct Shapes : SActivator<ResourceContainer>, SRead<ResourceContainer>, SWrite<ResourceContainer>, IActivator
		{
			public ResourceContainer CreateInstance(int discriminator) => new ResourceContainer();
			object IActivator.CreateInstance(int discriminator) => CreateInstance(discriminator);
			public void Write(ref Formatter f, ref ResourceContainer x, Indexes i = default(Indexes)) => f.WriteClass<ResourceContainer>(ref x, i);
			public bool Read(ref Parser p, ref ResourceContainer x, Indexes i = default(Indexes)) => p.ReadClass<ResourceContainer, ResourceContainer.Shapes>(ref x, i);
		}
		public static IActivator Activator
		{
			get { return default(Shapes); }
		}
	}
}
